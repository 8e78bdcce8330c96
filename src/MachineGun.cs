/*
 * Fires bursts of pooled bullets. It waits three seconds, fires maxBullet shots spaced
 * shootingSpeed apart, then pauses ShootingPeriod before refilling the burst.
 */
using UnityEngine;

public class MachineGun : MonoBehaviour {

	public string BulletName;
	public GameObject ShootingPoint;
	
	public float shootingSpeed;
	
	public int maxBullet;
	public int MaxBulletP;
	
	public float ShootingPeriod;
	
	public float timer;

	
	void Start () {
		timer = 3f;
		MaxBulletP = maxBullet;
	}
	
	void Update () {
		
		
		if(Time.timeScale == 1){
			if(timer <= 0){
				if(MaxBulletP>0){
					SmartPool.Spawn(BulletName).transform.position = ShootingPoint.transform.position;
				
					timer = shootingSpeed;
					MaxBulletP --;
				
				}else
					if(MaxBulletP <=0){
						timer = ShootingPeriod;
						MaxBulletP = maxBullet;
					}	
			}
		}
		
		if (Time.timeScale == 1){
			if(timer >= 0){
			timer -= Time.deltaTime;
			}
		}
	}
	
	
}
