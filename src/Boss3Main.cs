/*
 * Runs a boss that slides in from the right, unlocks more guns as its parts are destroyed, and on
 * death pays coins and advances the level. Boss3Part objects decrement BossParts, and Update
 * reacts to the remaining count every frame at normal time scale. StartNewLevel runs only once,
 * guarded by dead.
 */
using UnityEngine;
using System.Collections;

public class Boss3Main : MonoBehaviour 
{
    /// <summary>
    /// Number of live parts: 4 enables the second gun, 2 the third, 1 drops the shield and 0 kills
    /// the boss.
    /// </summary>
    public int BossParts;
    public GameObject BossShield;
    public GameMangaer GM;
    public GameObject[] Guns;
    /// <summary>
    /// Colour flags choose the payout; each set flag adds its amount, and the amounts double when
    /// GM.DoubleCoins is 1.
    /// </summary>
    public bool green;
    public bool yellow;
    public bool red;
    public bool violet;
    public bool blue;
    public AudioClip ExplSound;
    private bool dead;
	void Start () 
    {
        GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
        Guns[0].SetActive(false);
        Guns[1].SetActive(false);
        Guns[2].SetActive(false);
	}
    /// <summary>
    /// Pays out, waits 2 s, saves the next level, rolls the next boss distance 500 to 700 beyond
    /// GM.distance and restarts the stages, then destroys the boss 3 s later.
    /// </summary>
    IEnumerator StartNewLevel()
    {
        audio.PlayOneShot(ExplSound);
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
        }
        else if (GM.DoubleCoins == 1)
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
        // Started on GM so that NextStage keeps running after this object is destroyed.
        GM.StartCoroutine(GM.NextStage());
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
	void Update () 
    {
        if (Time.timeScale == 1)
        {
            // Moves left at 2 units per second until x falls below 5, then keeps the first gun on.
            if(transform.position.x >= 5)
            {
                transform.Translate(Vector3.left * Time.deltaTime * 2);
            }
            else if(transform.position.x <= 5)
            {
                Guns[0].SetActive(true);
            }
            // Counts of 3, or above 4, change nothing here; guns that are already enabled stay
            // active.
            if (BossParts == 1)
            {
                BossShield.SetActive(false);
            }
            else if (BossParts == 0)
            {
                Guns[0].SetActive(false);
                Guns[1].SetActive(false);
                Guns[2].SetActive(false);
                transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
                transform.Translate(Vector3.left * Time.deltaTime *1.5f);
                if (dead == false)
                {
                    StartCoroutine(StartNewLevel());
                    dead = true;
                }
            }
            else if(BossParts == 4)
            {
                Guns[1].SetActive(true);
            }
            else if (BossParts == 2)
            {
                Guns[2].SetActive(true);
            }
        }
	}
}
