/*
 * Fires bursts of pooled bullets from ShootingPoint while the Boss1 instance can fight and the
 * linked part is alive. Each burst is maxBullet shots spaced shootingSpeed apart, followed by a
 * ShootingPeriod pause.
 */
using UnityEngine;

public class Boss1Shooting : MonoBehaviour 
{
    public BossPart Bp;
    public string BulletName;
    public GameObject ShootingPoint;
    public float shootingSpeed;
    public int maxBullet;
    public int MaxBulletP;
    public float ShootingPeriod;
    public float timer;
    public boss1 B;
	void Start () 
    {
        timer = shootingSpeed;
        MaxBulletP = maxBullet;
        B = GameObject.Find("Boss1(Clone)").GetComponent<boss1>();
	}
	void Update () 
    {
        if (B.CanFight)
        {
            if (Bp.Live > 0 && Time.timeScale > 0.9f)
            {
                // With maxBullet 3, shootingSpeed 0.2 and period 2, shots come at 0.2, 0.4 and
                // 0.6, the burst refills at 0.8, and the next shot comes at 2.8.
                if (timer <= 0)
                {
                    if (MaxBulletP > 0)
                    {
                        SmartPool.Spawn(BulletName).transform.position = ShootingPoint.transform.position;
                        timer = shootingSpeed;
                        MaxBulletP -= 1;
                    }
                    else if (MaxBulletP <= 0)
                    {
                        timer = ShootingPeriod;
                        MaxBulletP = maxBullet;
                    }
                }
            }
        }
        // The timer stops counting below zero and while the game is paused or slowed.
        if (Time.timeScale == 1 && timer >= 0)
        {
            timer = timer - Time.deltaTime;
        }
	}
}
