/*
 * Fires three pooled bullets at once from an enemy on a fixed interval, with no range check
 * against the player. Start sets the interval to a random 4 to 8 seconds, or to bossSpeed for a
 * boss gun. Update fires when the timer reaches zero while the time scale is above 0.9. The
 * countdown runs only at exactly 1, so pausing holds it.
 */
using UnityEngine;

public class EnemyShootGun : MonoBehaviour
{

    public GameObject ShootingPoint;
    public string BulletName;
    public string BulletNameU;
    public string BulletNameD;
    public float MaxShootingSpeedRange;
    public float MinShootingSpeedRange;
    public int laser;
    public bool bossGun;
    public float bossSpeed;
    public float ShootingSpeed = 1f;
    private float timer = 1f;

    void Start()
    {
        if (!bossGun)
        {
            ShootingSpeed = Random.Range(4f, 8f);
        }
        else if (bossGun)
        {
            ShootingSpeed = bossSpeed;
        }
        timer = ShootingSpeed;
    }

    void Update()
    {
        
        if (Time.timeScale > 0.9f && timer <= 0f)
        {
            if (laser == 0)
            {
                SmartPool.Spawn(BulletName).transform.position = ShootingPoint.transform.position;
                // The two side bullets spawn 0.3 units above and below the shooting point; the
                // main one spawns on it.
                SmartPool.Spawn(BulletNameU).transform.position = new Vector3(ShootingPoint.transform.position.x, ShootingPoint.transform.position.y+0.3f, ShootingPoint.transform.position.z);
                SmartPool.Spawn(BulletNameD).transform.position = new Vector3(ShootingPoint.transform.position.x, ShootingPoint.transform.position.y-0.3f, ShootingPoint.transform.position.z);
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
