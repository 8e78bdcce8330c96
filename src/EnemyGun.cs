/*
 * Fires pooled bullets from an enemy on a timer, but only while the enemy is no more than eight
 * units ahead of the object tagged "Plain". Start sets the interval to a random 4 to 8 seconds, or
 * to bossSpeed for a boss gun. Update fires when the timer is at or below zero and the time scale
 * is above 0.9. It counts down only at a time scale of exactly 1, the unpaused value.
 */
using UnityEngine;

public class EnemyGun : MonoBehaviour {

    public GameObject ShootingPoint;
    public string BulletName;
    public float MaxShootingSpeedRange;
    public float MinShootingSpeedRange;
    public int laser;
    public bool CanShoot;
    public float pos;
    public bool BossGun;
    public float bossSpeed;
    public float ShootingSpeed = 1f;
    private float timer = 1f;
    public GameObject Plain;

    void Start()
    {
        Plain = GameObject.FindWithTag("Plain");
        CanShoot = true;
        if (!BossGun)
        {
            ShootingSpeed = Random.Range(4f, 8f);
        }
        else if (BossGun)
        {
            ShootingSpeed = bossSpeed;
        }
        timer = ShootingSpeed;
    }

    void Update()
    {
        pos = transform.position.x;
        // The gap is measured on x only. A gap of exactly 8 takes this first branch, so the gun
        // may still shoot.
        if (pos - Plain.transform.position.x<=8f)
        {
            CanShoot = true;
        }
        else if (pos - Plain.transform.position.x >= 8f)
        {
            CanShoot = false;
        }
        // A timer that fell below zero while out of range stays there, so the gun fires as soon as
        // it comes back in range.
        if (Time.timeScale>0.9f && timer <= 0f && CanShoot)
        {
            if (laser == 0)
            {
                SmartPool.Spawn(BulletName).transform.position = ShootingPoint.transform.position;
                timer = ShootingSpeed;
            }
            else if (laser == 1)
            {
                timer = ShootingSpeed;
            }
        }
        else if (Time.timeScale == 1 && timer >= 0f)
        {
            timer -= Time.deltaTime;
        }


    }
}
