/*
 * Runs one play session. It loads saved progress and upgrades from PlayerPrefs, moves the player's
 * plane up and down, and tracks distance to the boss. It also drives the HUD and power-up timers
 * and saves coins on death. Time.timeScale doubles as the pause signal: Update sets it to 0.8
 * while Paused and to 1 otherwise, and speed, movement, distance and timers advance only at the
 * running value. SpawnEnemy is steered through its CanSpawn, PrepareForBoss and CanSpawnBoss flags
 * as the boss nears, and NextStage turns normal spawning back on. Start must run first, since it
 * fills the lives, level and durations that the per-frame methods read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameMangaer : MonoBehaviour
{
    public SpawnEnemy SE;
    public ShopNewUI Shop;
    public bool InShop;
    public TouchManager TM;
    public GameObject NewShopObj;
    public GameObject MovingObject;
    public GameObject Plain1;
    public GameObject Plain2;
    public GameObject Plain3;
    public GameObject Plain4;
    public GameObject Plain5;
    /// <summary>
    /// Only index 1 is read in this class, as the MegaBomb spawn point.
    /// </summary>
    public GameObject[] Plain;
    public GameObject MegaBomb;
    public GameObject PlainAnim;
    public GameObject[] PlainsAnim;
    /// <summary>
    /// The saved PlainType, used to choose which PlainsAnim entry is shown during the intro.
    /// </summary>
    public int PlainNum;
    public bool CanStart;
    public int MegaBombCount;
    public int MegaBombMaxCount;
    public bool MegaBombDelay;
    public Text MegaBomnNumText;
    public GameObject TapScreen;
    public GameObject BGmenu;
    public GameObject PauseMenu;
    public GameObject GameButtons;
    /// <summary>
    /// Energy reads ten entries. Bars 0 to 4 show remaining lives, and bars 5 to 9 mark lives lost
    /// below the maximum.
    /// </summary>
    public GameObject[] EnergyBars;
    public ParticleSystem Stars1;
    public ParticleSystem Stars2;
    public ParticleSystem Stars3;
    public int Continue;
    public int PlaneLives;
    public int PlaneMaxLives;
    /// <summary>
    /// The saved coin total; Coins holds this run's pickups, and DeathScreen stores their sum.
    /// </summary>
    public int score;
    public int Coins;
    public int CurrentLevel;
    public GameObject CurrentLevelStartAnim;
    public Text CurentLevelText;
    public GameObject Danger;
    public Text DangerText;
    public int kills;
    public Text CoinsScoreText;
    public Text DistanceText;
    public Slider ShieldTimeICO;
    public GameObject ShieldSlider;
    public GameObject ShieldICO;
    public Slider MagnetTimeICO;
    public GameObject MagnetSlider;
    public GameObject MagnetICO;
    public int DoubleCoins;
    public bool moveUp;
    public bool StartScreen;
    public float FrontSpeed;
    public float SpeedAfterDead;
    public bool AfterDead;
    /// <summary>
    /// Vertical velocity in world units per fixed step; positive moves up.
    /// </summary>
    public float Speed;
    public float SpeedMultiply;
    public float MaxSpeed;
    public bool StopEngine;
    public bool BossFight;
    public bool Dead;
    public bool MagnetOn;
    public bool MagnetUse;
    public float mtimer;
    public float mTime;
    public GameObject Shield;
    public bool ShieldUse;
    public bool ShieldOn;
    public float ShTime;
    public float ShTimer;
    /// <summary>
    /// Starts true so play stays at the paused time scale until the start tap clears it.
    /// </summary>
    public bool Paused = true;
    public float DistanceToBoss;
    public float distance;
    public float DistanceRecord;
    public GUISkin ButtonSkin;
    /// <summary>
    /// Once set, FixedUpdate keeps the boss warning hidden, and this class never clears the flag.
    /// </summary>
    private bool PlayerDead;

    void Start()
    {
        if (!InShop)
        {
            Shop.CoinsText.enabled = false;
        }
        else if (InShop)
        {
            Shop.CoinsText.enabled = true;
        }
        // GetInt returns 0 for a missing key, so a first launch is saved and played as level 1.
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        if (CurrentLevel==0)
        {
            PlayerPrefs.SetInt("CurrentLevel",1);
            CurrentLevel = 1;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameButtons.SetActive(false);
        Danger.SetActive(false);
        StopEngine = false;        
        MovingObject.SetActive(false);
        CanStart = false;
        PlainNum = PlayerPrefs.GetInt("PlainType");
        Shield.SetActive(false);
        ShieldSlider.SetActive(false);
        ShieldICO.SetActive(false);
        MagnetSlider.SetActive(false);
        MagnetICO.SetActive(false);
        Continue = PlayerPrefs.GetInt("Cont");
        mTime = PlayerPrefs.GetFloat("MagnetTime");
        // A stored 0, as on a first launch, falls back to a 5-second magnet; the shield duration
        // below works the same way.
        if (mTime == 0f)
        {
            mTime = 5f;
        }
        ShTime = PlayerPrefs.GetFloat("ShieldTime");
        if (ShTime == 0f)
        {
            ShTime = 5f;
        }
        // The default of 1 is written back, so the read below and any later read of the key see
        // it.
        if (PlayerPrefs.GetInt("MegaBombMaxCount") == 0)
        {
            PlayerPrefs.SetInt("MegaBombMaxCount",1);
        }
        MegaBombMaxCount = PlayerPrefs.GetInt("MegaBombMaxCount");
        MegaBombCount = PlayerPrefs.GetInt("MegaBombCount");
        NewShopObj.SetActive(false);
        DistanceRecord = PlayerPrefs.GetFloat("DistanceRecord");
        // SetScene fills PlaneLives and PlaneMaxLives, which Energy reads from the first Update
        // onward.
        SetScene();
        StartAnimPlain();
        CurentLevelText.text = "STAGE " + CurrentLevel;
        // The int overload excludes the upper bound, so the boss point falls at 500 to 699 units
        // of distance.
        DistanceToBoss = Random.Range(500,700);
        score = PlayerPrefs.GetInt("CoinsScore");
        DoubleCoins = PlayerPrefs.GetInt("DoubleCoins");
    }

    /// <summary>
    /// Runs at the fixed step, so plane speed and movement are per physics tick rather than per
    /// frame.
    /// </summary>
    void FixedUpdate()
    {
        CalculateSpeed();
        MovingPlain();
        MegaBomnNumText.text = "X" + MegaBombCount;
        // The gap goes negative once the boss point is passed, so this test stays true afterward.
        // The next check then hides the warning again in the same call. With DistanceToBoss at
        // 600, the warning shows from a distance of 570 and hides at 600.
        if ((DistanceToBoss - distance) <= 30 && !PlayerDead)
        {
            Danger.SetActive(true);
            SE.CanSpawn = false;
            SE.PrepareForBoss = true;
        }
        if (distance >= DistanceToBoss)
        {
            Danger.SetActive(false);
        }
        if (PlayerDead)
        {
            Danger.SetActive(false);
        }
    }

    void Update()
    {
        // CoinScore runs before the time scale is set below, so it sees the value left by the
        // previous frame.
        EnemyFight();
        Energy();
        CoinScore();
        if (Paused)
        {
            // At 0.8, scaled time still moves, so waits and animations continue. The speed,
            // movement and gun code treat any scale not above 0.9 as paused.
            Time.timeScale = 0.8f;
        }
		else if (!Paused)
		{
		    Time.timeScale = 1f;
		}
		// The exact check for 1 freezes power-up timers while paused.
		if (MagnetOn && Time.timeScale == 1)
		{
		    MagnetSystem();
		}
        if (ShieldOn && Time.timeScale == 1)
        {
            ShieldSystem();
        }
        // After a revive, MaxSpeed is held at SpeedAfterDead until the player first pushes up.
        // That push restores a cap of 6 and ends the revive state.
        if (AfterDead)
        {
            if (!moveUp)
            {
                MaxSpeed = SpeedAfterDead;
            }
            if (moveUp)
            {
                MaxSpeed = 6;
                AfterDead = false;
            }
        }
    }

    /// <summary>
    /// Adds this run's coins to the stored total, saves the bombs left, then pauses. With Paused
    /// set, the next Update drops the time scale to 0.8, which stops movement and distance.
    /// </summary>
    public void DeathScreen()
    {
        PlayerDead = true;
        PlayerPrefs.SetInt("CoinsScore", score + Coins);
        PlayerPrefs.SetInt("MegaBombCount", MegaBombCount);
        Shop.CoinsText.enabled = true;
        Paused = true;
        GameButtons.SetActive(false);
        Stars1.particleSystem.Pause();
        Stars2.particleSystem.Pause();
        Stars3.particleSystem.Pause();
        NewShopObj.SetActive(true);
        Shop.DeadMenuScreen();
    }

    /// <summary>
    /// PlainType 0 to 4 selects one of the five plane objects and its MaxLivesG1 to G5 key. Any
    /// other value leaves the objects and PlaneMaxLives as they were.
    /// </summary>
    public void SetScene()
    {
        if (PlayerPrefs.GetInt("PlainType")==0)
        {
            Plain1.SetActive(true);
            Plain2.SetActive(false);
            Plain3.SetActive(false);
            Plain4.SetActive(false);
            Plain5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlainType") == 1)
        {
            Plain1.SetActive(false);
            Plain2.SetActive(true);
            Plain3.SetActive(false);
            Plain4.SetActive(false);
            Plain5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlainType") == 2)
        {
            Plain1.SetActive(false);
            Plain2.SetActive(false);
            Plain3.SetActive(true);
            Plain4.SetActive(false);
            Plain5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlainType") == 3)
        {
            Plain1.SetActive(false);
            Plain2.SetActive(false);
            Plain3.SetActive(false);
            Plain4.SetActive(true);
            Plain5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlainType") == 4)
        {
            Plain1.SetActive(false);
            Plain2.SetActive(false);
            Plain3.SetActive(false);
            Plain4.SetActive(false);
            Plain5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("PlainType") == 0)
        {
            PlaneMaxLives = PlayerPrefs.GetInt("MaxLivesG1");
        }
        else if (PlayerPrefs.GetInt("PlainType") == 1)
        {
            PlaneMaxLives = PlayerPrefs.GetInt("MaxLivesG2");
        }
        else if (PlayerPrefs.GetInt("PlainType") == 2)
        {
            PlaneMaxLives = PlayerPrefs.GetInt("MaxLivesG3");
        }
        else if (PlayerPrefs.GetInt("PlainType") == 3)
        {
            PlaneMaxLives = PlayerPrefs.GetInt("MaxLivesG4");
        }
        else if (PlayerPrefs.GetInt("PlainType") == 4)
        {
            PlaneMaxLives = PlayerPrefs.GetInt("MaxLivesG5");
        }
        // An unset lives upgrade reads as 0 and is played as one life; a negative value changes
        // neither field.
        if (PlaneMaxLives == 0)
        {
            PlaneMaxLives = 1;
            PlaneLives = 1;
        }
        else if (PlaneMaxLives > 0)
        {
            PlaneLives = PlaneMaxLives;
        }
    }

    public void ContinueGame()
    {
        // Refills lives only; Dead, Paused and the HUD are left for other code.
        PlaneLives = PlaneMaxLives;
    }

    /// <summary>
    /// Speed changes by SpeedMultiply each fixed step toward MaxSpeed going up, or toward -MaxSpeed
    /// going down. The cap is applied before the step is added. With MaxSpeed 0.2 and SpeedMultiply
    /// 0.05, speed climbs to 0.25, is cut to 0.2 on the next step, and rises to 0.25 again.
    /// </summary>
    void CalculateSpeed()
    {
        if (!Dead)
        {
            if (Time.timeScale > 0.9f)
            {
                if (moveUp)
                {
                    if (Speed > MaxSpeed)
                    {
                        Speed = MaxSpeed;
                    }
                    Speed += SpeedMultiply;
                }
                if (!moveUp)
                {
                    if (Speed < MaxSpeed * -1)
                    {
                        Speed = MaxSpeed * -1;
                    }
                    Speed -= SpeedMultiply;
                }
            }
        }
    }

    void MovingPlain()
    {
        if (!Dead)
        {
            if (Time.timeScale > 0.9f)
            {
                // Speed is added straight to the position each fixed step with no deltaTime, so it
                // is in units per tick.
                MovingObject.transform.position += Vector3.up * Speed;
            }
        }
        // Keeps the plane between -4.5 and 4.7; the rebuilt position has a z of 0.
        if (MovingObject.transform.position.y >= 4.7f)
        {
            MovingObject.transform.position = new Vector3(MovingObject.transform.position.x, 4.7f);
            // At the top edge, letting go resets speed to zero so the plane falls from rest. At
            // the bottom edge, pushing up does the same.
            if (!moveUp)
            {
                Speed = 0f;
            }
        }
        else if (MovingObject.transform.position.y <= -4.5f)
        {
            MovingObject.transform.position = new Vector3(MovingObject.transform.position.x, -4.5f);
            if (moveUp)
            {
                Speed = 0f;
            }
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so at the paused scale of 0.8 the 0.3-second wait lasts
    /// 0.375 real seconds before scene index 1 loads.
    /// </summary>
    IEnumerator MainMenuLoading()
    {
        Shop.LoadingPop.SetActive(true);
        Shop.LoadingPop.animation.Play();
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel(1);
    }
    public void MainMenuLoad()
    {
        StartCoroutine(MainMenuLoading());
    }
    /// <summary>
    /// Toggles between the pause menu and play. Update reapplies the time scale from Paused every
    /// frame, so the timeScale writes here hold only until then.
    /// </summary>
    public void Pause()
    {
        if (!Paused)
        {
            GameButtons.SetActive(false);
            StopEngine = true;
            Time.timeScale = 0.8f;
            Paused = true;
            PauseMenu.SetActive(true);
            PauseMenu.animation.Play("PausePOP");
            Stars1.particleSystem.Pause();
            Stars2.particleSystem.Pause();
            Stars3.particleSystem.Pause();
        }
        else if (Paused)
        {
            GameButtons.SetActive(true);
            StopEngine = false;
            Time.timeScale = 1f;
            Paused = false;
            PauseMenu.animation.Play("PausePOU");
            Stars1.particleSystem.Play();
            Stars2.particleSystem.Play();
            Stars3.particleSystem.Play();
        }
    }
    /// <summary>
    /// Distance grows by FrontSpeed × 15 per second of game time. It stops during the boss fight
    /// and whenever the time scale is not 1. With FrontSpeed 2 that is 30 units a second, so a boss
    /// point at 600 is reached in about 20 seconds.
    /// </summary>
    void CoinScore()
    {
        CoinsScoreText.text = "COINS:" + Coins.ToString();
        if (Time.timeScale == 1 && !BossFight)
        {
            distance += FrontSpeed*Time.deltaTime*15;
        }
        DistanceText.text = "DISTANCE:" + Mathf.Round(distance).ToString();
    }
    /// <summary>
    /// The blank 1000×500 button centred on screen is the tap-to-start area. It appears only after
    /// PlainStart sets CanStart, and a tap unpauses the game by clearing Paused.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = ButtonSkin;
        if (StartScreen&&CanStart&&Paused)
        {
            TapScreen.SetActive(true);
            if (GUI.Button(new Rect((Screen.width / 2 - 500), (Screen.height / 2 - 250), 1000, 500), " "))
            {
                GameButtons.SetActive(true);
                Paused = false;
                BGmenu.SetActive(false);
                TapScreen.SetActive(false);
                StartScreen = false;
                Stars1.particleSystem.Play();
                Stars2.particleSystem.Play();
                Stars3.particleSystem.Play();
            }
        }
    }

    /// <summary>
    /// The first block lights the first PlaneMaxLives bars among 0 to 4. The PlaneLives block after
    /// it then lights bars 0 to PlaneLives−1 and marks bars 5+PlaneLives through 4+PlaneMaxLives as
    /// lost. For example, 4 of 5 lives lights 0–3 and 9, and 2 of 4 lights 0, 1, 7 and 8.
    /// </summary>
    void Energy()
    {
        if (PlaneMaxLives==1)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(false);
            EnergyBars[2].SetActive(false);
            EnergyBars[3].SetActive(false);
            EnergyBars[4].SetActive(false);
        }
        else if (PlaneMaxLives == 2)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(true);
            EnergyBars[2].SetActive(false);
            EnergyBars[3].SetActive(false);
            EnergyBars[4].SetActive(false);
        }
        else if (PlaneMaxLives == 3)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(true);
            EnergyBars[2].SetActive(true);
            EnergyBars[3].SetActive(false);
            EnergyBars[4].SetActive(false);
        }
        else if (PlaneMaxLives == 4)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(true);
            EnergyBars[2].SetActive(true);
            EnergyBars[3].SetActive(true);
            EnergyBars[4].SetActive(false);
        }
        else if (PlaneMaxLives == 5)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(true);
            EnergyBars[2].SetActive(true);
            EnergyBars[3].SetActive(true);
            EnergyBars[4].SetActive(true);
        }
        // Every branch from here on reads index 9, so EnergyBars needs ten entries. A pairing not
        // listed, such as 4 lives with a maximum of 3, keeps the first block's bars and leaves
        // bars 5 to 9 as they were.
        if (PlaneLives == 5)
        {
            EnergyBars[0].SetActive(true);
            EnergyBars[1].SetActive(true);
            EnergyBars[2].SetActive(true);
            EnergyBars[3].SetActive(true);
            EnergyBars[4].SetActive(true);
            EnergyBars[5].SetActive(false);
            EnergyBars[6].SetActive(false);
            EnergyBars[7].SetActive(false);
            EnergyBars[8].SetActive(false);
            EnergyBars[9].SetActive(false);
        }
        else if (PlaneLives == 4)
        {
            if (PlaneMaxLives == 5)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(true);
                EnergyBars[3].SetActive(true);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(true);
            }
            else if (PlaneMaxLives == 4)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(true);
                EnergyBars[3].SetActive(true);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
        }
        else if (PlaneLives == 3)
        {
            if (PlaneMaxLives == 5)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(true);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(true);
            }
            else if (PlaneMaxLives == 4)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(true);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 3)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(true);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
        }
        else if (PlaneLives == 2)
        {
            if (PlaneMaxLives == 5)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(true);
            }
            else if (PlaneMaxLives == 4)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 3)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 2)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(true);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
        }
        else if (PlaneLives == 1)
        {
            if (PlaneMaxLives == 5)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(false);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(true);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(true);
            }
            else if (PlaneMaxLives == 4)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(false);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(true);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(true);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 3)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(false);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(true);
                EnergyBars[7].SetActive(true);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 2)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(false);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(true);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
            else if (PlaneMaxLives == 1)
            {
                EnergyBars[0].SetActive(true);
                EnergyBars[1].SetActive(false);
                EnergyBars[2].SetActive(false);
                EnergyBars[3].SetActive(false);
                EnergyBars[4].SetActive(false);
                EnergyBars[5].SetActive(false);
                EnergyBars[6].SetActive(false);
                EnergyBars[7].SetActive(false);
                EnergyBars[8].SetActive(false);
                EnergyBars[9].SetActive(false);
            }
        }
        else if (PlaneLives == 0||PlaneLives<=0)
        {
            EnergyBars[0].SetActive(false);
            EnergyBars[1].SetActive(false);
            EnergyBars[2].SetActive(false);
            EnergyBars[3].SetActive(false);
            EnergyBars[4].SetActive(false);
            EnergyBars[5].SetActive(false);
            EnergyBars[6].SetActive(false);
            EnergyBars[7].SetActive(false);
            EnergyBars[8].SetActive(false);
            EnergyBars[9].SetActive(false);
        }
    }

    /// <summary>
    /// Triggers the boss once when distance reaches the boss point. BossFight blocks a repeat and
    /// also stops CoinScore from adding distance.
    /// </summary>
    void EnemyFight()
    {
        if (distance >= DistanceToBoss && !BossFight)
        {
            SE.CanSpawn = false;
            SE.CanSpawnBoss = true;    
            BossFight = true;
        }
    }

    /// <summary>
    /// Three seconds of scaled time between bombs.
    /// </summary>
    IEnumerator MBDelay()
    {
        yield return new WaitForSeconds(3f);
        MegaBombDelay = false;
    }
    /// <summary>
    /// Spawns the bomb at Plain[1]'s position, uses one charge and starts the cooldown. A call
    /// during the cooldown, or with a count of zero, does nothing.
    /// </summary>
    public void MegaBombLaunch()
    {
        if (MegaBombCount != 0 && !MegaBombDelay)
        {
            Instantiate(MegaBomb, Plain[1].transform.position, Quaternion.identity);            
            MegaBombCount--;
            MegaBombDelay = true;
            StartCoroutine(MBDelay());
        }
    }
    /// <summary>
    /// Called every running frame while MagnetOn is set. The first call shows the timer and loads
    /// the full saved duration, and later calls count it down. At zero it hides the timer and
    /// clears both flags, so setting MagnetOn again starts a fresh full duration.
    /// </summary>
    void MagnetSystem()
    {
        if (!MagnetUse)
        {
            MagnetSlider.SetActive(true);
            MagnetICO.SetActive(true);            
            MagnetTimeICO.maxValue = mTime;
            mtimer = mTime;
            MagnetUse = true;
        }
        if (MagnetUse)
        {
            mtimer-=Time.deltaTime;
            MagnetTimeICO.value = mtimer;
        }
        if (mtimer <= 0)
        {
            MagnetSlider.SetActive(false);
            MagnetICO.SetActive(false);
            MagnetUse = false;
            MagnetOn = false;
        }
    }
    /// <summary>
    /// Follows the same lifecycle as MagnetSystem, and also shows the Shield object while the time
    /// lasts.
    /// </summary>
    void ShieldSystem()
    {
        if (!ShieldUse)
        {
            ShieldSlider.SetActive(true);
            ShieldICO.SetActive(true);
            ShTimer = ShTime;
            ShieldTimeICO.maxValue = ShTime;
            Shield.SetActive(true);
            ShieldUse = true;
        }
        if (ShieldUse)
        {
            ShTimer -= Time.deltaTime;
            ShieldTimeICO.value = ShTimer;
        }
        if (ShTimer <= 0)
        {
            ShieldSlider.SetActive(false);
            ShieldICO.SetActive(false);
            ShieldUse = false;
            ShieldOn = false;
            Shield.SetActive(false);
        }
    }

    /// <summary>
    /// After the 1.9-second intro, hides the stage banner and intro plane, then shows the moving
    /// plane. It also enables TM.GameCol and sets CanStart so OnGUI offers the start tap.
    /// </summary>
    IEnumerator PlainStart()
    {
        yield return new WaitForSeconds(1.9f);
        CurrentLevelStartAnim.SetActive(false);
        MovingObject.SetActive(true);
        PlainAnim.SetActive(false);
        TM.GameCol.SetActive(true);
        CanStart = true;
    }

    /// <summary>
    /// Shows the stage banner for 1.8 seconds and waits 1.2 more. It then clears PrepareForBoss and
    /// re-enables CanSpawn, undoing what FixedUpdate set as the boss neared.
    /// </summary>
    public IEnumerator NextStage()
    {
        CurentLevelText.text = "STAGE " + CurrentLevel;
        CurrentLevelStartAnim.SetActive(true);
        CurrentLevelStartAnim.GetComponent<Animator>().Play("StageOpen");
        yield return new WaitForSeconds(1.8f);
        CurrentLevelStartAnim.SetActive(false);
        yield return new WaitForSeconds(1.2f);
        SE.PrepareForBoss = false;
        SE.CanSpawn = true;
    }

    /// <summary>
    /// Disables TM.GameCol and plays the intro, showing only the PlainsAnim entry at index
    /// PlainNum. If PlainNum is out of range, every entry is hidden. PlainStart switches the
    /// collider back on once its wait ends.
    /// </summary>
    void StartAnimPlain()
    {
        TM.GameCol.SetActive(false);
        CurrentLevelStartAnim.GetComponent<Animator>().Play("StageOpen");
        PlainAnim.animation.Play("StartPlainAnimation");
        for (int i = 0; i < PlainsAnim.Length;i++)
        {
            if (i==PlainNum)
            {
                PlainsAnim[PlainNum].SetActive(true);      
            }
            else if (i!=PlainNum)
            {
                PlainsAnim[i].SetActive(false);      
            }
            StartCoroutine(PlainStart());
        }
    }

    /// <summary>
    /// Jumps the run to 50 units short of the boss point. The warning appears 20 units later, once
    /// the gap is 30 or less.
    /// </summary>
    public void Boss()
    {
        distance = DistanceToBoss -50;
    }
}
