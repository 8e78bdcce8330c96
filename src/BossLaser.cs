/*
 * Cycles a laser object on the Boss1 instance: off for shootingPeriod, then on for shootingTime,
 * repeating while the linked part lives. The laser is forced off once the part dies.
 */
using UnityEngine;

public class BossLaser : MonoBehaviour 
{
    public BossPart Bp;
    public GameObject Laser;
    public float shootingPeriod;
    public float shootingTime;
    public float timer;
    public float timer2;
    public boss1 B;
	void Start () 
    {
        B = GameObject.Find("Boss1(Clone)").GetComponent<boss1>();
        Laser.SetActive(false);
        timer = shootingPeriod;
        timer2 = shootingTime;
	}
	void Update () 
    {
        if (B.CanFight)
        {
            if (Bp.Live > 0 && Time.timeScale > 0.9f)
            {
                // With period 3 and time 1, the laser turns on after 3 s and off 1 s later, and
                // then the wait restarts.
                if (timer <= 0)
                {
                    Laser.SetActive(true);
                    timer2 -= Time.deltaTime;
                }
                if (timer2 <= 0)
                {
                    Laser.SetActive(false);
                    timer = shootingPeriod;
                    timer2 = shootingTime;
                }
                if(timer > 0)
                {
                    timer -= Time.deltaTime;
                }
            }
            // Kept outside the time-scale check so the laser goes off even while the game is
            // paused.
            if (Bp.Live <= 0)
            {
                Laser.SetActive(false);
            }
        }
	}
}
