/*
 * Runs a boss that slides in and fights with guns. Every LazerTime seconds it raises its shield,
 * silences its guns and fires one of several laser patterns for six seconds. Its life is held by a
 * separate BossLazerPart, whose Lives decide when the second gun joins and which zeroes Lives here
 * to kill the boss. Update also freezes animations whenever the time scale is not 1. On death the
 * boss explodes, pays coins by colour flag and advances to the next stage once, guarded by dead.
 */
using UnityEngine;
using System.Collections;

public class BossLazer : MonoBehaviour 
{
    /// <summary>
    /// Set to 0 by BossLazerPart; only the death check reads it.
    /// </summary>
    public float Lives;
    public GameMangaer GM;
    public ParticleSystem[] expl;
    public GameObject[] Guns;
    private bool dead;
    /// <summary>
    /// Seconds of gun fighting between laser phases, counted by timer.
    /// </summary>
    public float LazerTime;
    public float LazerAnimTime;
    public float liveperc;
    /// <summary>
    /// Life threshold below which the second gun joins: 60 percent of the part's starting Lives.
    /// </summary>
    public float onG2;
    public GameObject[] Lazers;
    public GameObject Shield;
    /// <summary>
    /// Index of the pattern the next laser phase will light.
    /// </summary>
    public int LazerSet;
    /// <summary>
    /// Parent of the laser objects, hidden until the first laser phase.
    /// </summary>
    public GameObject set;
    public BossLazerPart BLP;
    public float timer;
    /// <summary>
    /// True from the frame a laser phase starts until it ends, so the pattern is set up only once
    /// per phase.
    /// </summary>
    public bool lazerson;
    /// <summary>
    /// Seconds the current laser phase has run; the phase ends at 6.
    /// </summary>
    public float StartLazersTimer;
    private float StartLazersTime = 2;
    public bool green;
    public bool yellow;
    public bool red;
    public bool violet;
    public bool blue;
    public AudioClip ExplSound;
    public AudioClip LazerCharge;
	void Start () 
    {
        GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
        set.SetActive(false);
        LazerSet = Random.Range(0, 9);
        // The explosion effects stay paused until StartNewLevel plays them.
        expl[0].particleSystem.Pause();
        expl[1].particleSystem.Pause();
        expl[2].particleSystem.Pause();
        // The guns stay off until the boss reaches x 5 and its part weakens.
        Guns[0].SetActive(false);
        Guns[1].SetActive(false);
        // Lives of 500 give liveperc 5 and onG2 300, so the second gun appears below 300.
        liveperc = BLP.Lives / 100;
        onG2 = liveperc * 60;
        // The shield starts up and drops when the boss reaches its position.
        Shield.SetActive(true);
	}
    /// <summary>
    /// Plays the effects and pays coins; for example red alone gives 700, or 1400 with DoubleCoins
    /// 1, and set flags add up. Then it waits 2 s, saves the next level, rolls the next boss
    /// distance 500 to 700 beyond GM.distance, restarts the stages and destroys the boss 3 s later.
    /// </summary>
    IEnumerator StartNewLevel()
    {
        audio.PlayOneShot(ExplSound);
        Shield.SetActive(false);
        expl[0].particleSystem.Play();
        expl[1].particleSystem.Play();
        expl[2].particleSystem.Play();
        if (GM.DoubleCoins == 0)
        {
            if (green == true)
            {
                GM.Coins = GM.Coins + 300;
            }
            if (yellow == true)
            {
                GM.Coins = GM.Coins + 500;
            }
            if (red == true)
            {
                GM.Coins = GM.Coins + 700;
            }
            if (violet == true)
            {
                GM.Coins = GM.Coins + 900;
            }
            if (blue == true)
            {
                GM.Coins = GM.Coins + 1200;
            }
        }else if(GM.DoubleCoins == 1)
        {
            if (green == true)
            {
                GM.Coins = GM.Coins + 600;
            }
            if (yellow == true)
            {
                GM.Coins = GM.Coins + 1000;
            }
            if (red == true)
            {
                GM.Coins = GM.Coins + 1400;
            }
            if (violet == true)
            {
                GM.Coins = GM.Coins + 1800;
            }
            if (blue == true)
            {
                GM.Coins = GM.Coins + 2400;
            }
        }
        yield return new WaitForSeconds(2);
        GM.CurrentLevel = GM.CurrentLevel + 1;
        PlayerPrefs.SetInt("CurrentLevel", GM.CurrentLevel);
        GM.DistanceToBoss = Random.Range(GM.distance + 500, GM.distance + 700);
        GM.BossFight = false;
        // Run on GM so the stage sequence outlives this object.
        GM.StartCoroutine(GM.NextStage());
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
	void Update () 
    {
        // Setting animation speed to zero keeps the laser animations from running during pause or
        // slow motion.
        if (Time.timeScale != 1)
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 0.0F;
            }
        }
        else if (Time.timeScale == 1)
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 1.0F;
            }
        }
        if (Time.timeScale == 1)
        {
            // timer advances only at normal speed, so pauses delay the next laser phase.
            timer += Time.deltaTime;
            // Checked every frame, so the second gun appears as soon as the part falls below onG2.
            if (BLP.Lives < onG2)
            {
                Guns[1].SetActive(true);
            }
            // Slides left at 2 units per second; from x 5 on, the first gun fires and the shield
            // drops.
            if (transform.position.x >= 5)
            {
                transform.Translate(Vector3.left * Time.deltaTime * 2);
            }
            else if (transform.position.x <= 5)
            {
                Guns[0].SetActive(true);
                Shield.SetActive(false);
            }
            // Once dead, the boss drifts down and to the left, and StartNewLevel starts only on
            // the first such frame.
            if (Lives <= 0)
            {
                Guns[0].SetActive(false);
                Guns[1].SetActive(false);
                transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
                transform.Translate(Vector3.left * Time.deltaTime * 1.5f);
                if (dead == false)
                {
                    StartCoroutine(StartNewLevel());
                    dead = true;
                }

            }
            // Runs after the gun and shield code above, so during a laser phase its shield-on and
            // guns-off settings win every frame.
            if (timer >= LazerTime && dead == false)
            {
                Shield.SetActive(true);
                Guns[0].SetActive(false);
                Guns[1].SetActive(false);
                // Everything below runs once per phase: the animation, the charge sound and the
                // chosen pattern of the nine lasers.
                if (lazerson == false)
                {
                    set.SetActive(true);
                    animation.Play("BossLazerSet1");
                    audio.PlayOneShot(LazerCharge);
                    if (LazerSet == 0)
                    {
                        Lazers[0].SetActive(false);
                        Lazers[1].SetActive(false);
                        Lazers[2].SetActive(false);
                        Lazers[3].SetActive(true);
                        Lazers[4].SetActive(true);
                        Lazers[5].SetActive(true);
                        Lazers[6].SetActive(false);
                        Lazers[7].SetActive(false);
                        Lazers[8].SetActive(false);

                    }
                    if (LazerSet == 1)
                    {
                        Lazers[0].SetActive(true);
                        Lazers[1].SetActive(true);
                        Lazers[2].SetActive(false);
                        Lazers[3].SetActive(false);
                        Lazers[4].SetActive(false);
                        Lazers[5].SetActive(false);
                        Lazers[6].SetActive(false);
                        Lazers[7].SetActive(true);
                        Lazers[8].SetActive(true);
                    }
                    if (LazerSet == 2)
                    {
                        Lazers[0].SetActive(true);
                        Lazers[1].SetActive(true);
                        Lazers[2].SetActive(true);
                        Lazers[3].SetActive(true);
                        Lazers[4].SetActive(true);
                        Lazers[5].SetActive(false);
                        Lazers[6].SetActive(false);
                        Lazers[7].SetActive(false);
                        Lazers[8].SetActive(false);
                    }
                    if (LazerSet == 3)
                    {
                        Lazers[0].SetActive(false);
                        Lazers[1].SetActive(false);
                        Lazers[2].SetActive(false);
                        Lazers[3].SetActive(false);
                        Lazers[4].SetActive(true);
                        Lazers[5].SetActive(true);
                        Lazers[6].SetActive(true);
                        Lazers[7].SetActive(true);
                        Lazers[8].SetActive(true);

                    }
                    if (LazerSet == 4)
                    {
                        Lazers[0].SetActive(true);
                        Lazers[1].SetActive(false);
                        Lazers[2].SetActive(false);
                        Lazers[3].SetActive(false);
                        Lazers[4].SetActive(true);
                        Lazers[5].SetActive(false);
                        Lazers[6].SetActive(false);
                        Lazers[7].SetActive(false);
                        Lazers[8].SetActive(true);
                    }
                    if (LazerSet == 5)
                    {
                        // Each pass clears one laser and relights the pattern, so after the loop
                        // only those five lasers remain on.
                        for (int x = 0; x < Lazers.Length; x++)
                        {
                            Lazers[x].SetActive(false);
                            Lazers[0].SetActive(true);
                            Lazers[1].SetActive(true);
                            Lazers[4].SetActive(true);
                            Lazers[7].SetActive(true);
                            Lazers[8].SetActive(true);
                        }
                    }
                    if (LazerSet == 6)
                    {
                        for (int x = 0; x < Lazers.Length; x++)
                        {
                            Lazers[x].SetActive(false);
                            Lazers[0].SetActive(true);
                            Lazers[1].SetActive(true);
                            Lazers[2].SetActive(true);
                            Lazers[7].SetActive(true);
                            Lazers[8].SetActive(true);
                        }
                    }
                    if (LazerSet == 7)
                    {
                        for (int x = 0; x < Lazers.Length; x++)
                        {
                            Lazers[x].SetActive(false);
                            Lazers[0].SetActive(true);
                            Lazers[1].SetActive(true);
                            Lazers[6].SetActive(true);
                            Lazers[7].SetActive(true);
                            Lazers[8].SetActive(true);
                        }
                    }
                    if (LazerSet == 8)
                    {
                        for (int x = 0; x < Lazers.Length; x++)
                        {
                            Lazers[x].SetActive(false);
                            Lazers[2].SetActive(true);
                            Lazers[3].SetActive(true);
                            Lazers[4].SetActive(true);
                            Lazers[5].SetActive(true);
                            Lazers[6].SetActive(true);
                        }
                    }
                    lazerson = true;
                }
            }
            // The phase clock stops on death, so the ending branch never turns the guns back on.
            if (lazerson == true && dead != true)
            {
                StartLazersTimer += Time.deltaTime;
            }
            // With LazerTime 10, lasers start 10 s after the last phase ended and hold for 6 s,
            // then timer resets so the gun phase runs another 10 s.
            if (StartLazersTimer >= 6 && dead == false && lazerson == true)
            {
                animation.Play("BossLazerSet1Out");
                StartLazersTimer = 0;
                timer = 0;
                // The pattern for the next phase is drawn now.
                LazerSet = Random.Range(0, 9);
                Guns[0].SetActive(true);
                // The second gun returns only if the part is already below the 60 percent
                // threshold.
                if (BLP.Lives < onG2)
                {
                    Guns[1].SetActive(true);
                }
                Shield.SetActive(false);
                lazerson = false;
            }
        }
	}
}
