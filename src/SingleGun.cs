/*
 * Fires a pooled bullet from ShootingPoint every ShootingSpeed seconds, using the fire rate saved
 * for this gun; a saved 0 falls back to 0.5 seconds.
 */
using UnityEngine;

public class SingleGun : MonoBehaviour {

	public string GunName;
	public string BulletName;
	public GameObject ShootingPoint;
	public float ShootingSpeed=1;
	public float timer = 1;
	private int laser;

	void Start () 
	{
		ShootingSpeed = PlayerPrefs.GetFloat("FireRate"+GunName);

		if(ShootingSpeed==0)
		{

			ShootingSpeed=0.5f;
		}

		laser=PlayerPrefs.GetInt("LaserType");
	}


	void Update () 
	{
		if(Time.timeScale>0.9f && timer<=0)
		{
			// With LaserType 1 the timer still resets, but no bullet spawns.
			if(laser==0)
			{
				SmartPool.Spawn(BulletName).transform.position = ShootingPoint.transform.position;
				timer=ShootingSpeed;
			}

			else if(laser==1)
			{
				timer=ShootingSpeed;
			}

		}	
		else if(Time.timeScale==1 && timer>=0)
		{
			timer-=Time.deltaTime;
		}
	}





}
