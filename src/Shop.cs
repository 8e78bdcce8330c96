/*
 * Runs the pre-game shop, which sells one gun upgrade and five fire-rate steps for coins. Start
 * reads the saved gun type, fire rate and level, and hides GM's tap screen. Update refreshes the
 * texts and Coins from PlayerPrefs each frame. OnGUI draws buttons while GM.StartScreen is false.
 * START leaves the shop, and each purchase subtracts its price from Coins and GM.score and stores
 * the results.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
	
	public GUIText CoinsText;
	public GameObject ShopGUI;

	/// <summary>
	/// Starts true so START is shown on the first visit; pressing START sets it false.
	/// </summary>
	bool InShop = true;
	public GUIText FireRateNumbers;
	public GUIText FireRatePrise;
	public int Coins;
	public int GunType;
	public float FireRate;
	public int FireRateLevel;
	public GameMangaer GM;
	public GUISkin ButtonSkin;
	// Use this for initialization
	void Start () 
	{
		GM.StartScreen = false;
		GunType = PlayerPrefs.GetInt ("GunType");
		FireRate = PlayerPrefs.GetFloat ("FireRate");
		FireRateLevel = PlayerPrefs.GetInt ("FireRateLevel");
		GM.TapScreen.SetActive (false);
		// Only the stored value is seeded, so a new player's display reads "1 SECOND" while the
		// FireRate field stays 0 until a purchase.
		if(FireRate == 0)
		{
			PlayerPrefs.SetFloat ("FireRate",1.0f);
		}
	}

	void Update () 
	{
		CoinsText.text = "COINS:" + PlayerPrefs.GetInt ("CoinsScore").ToString ();
		FireRateNumbers.text = PlayerPrefs.GetFloat ("FireRate").ToString () + " SECOND";
		// OnGUI spends this value, so prices are checked against the saved total as of the latest
		// frame.
		Coins = PlayerPrefs.GetInt ("CoinsScore");
	}
	void OnGUI()
	{
		GUI.skin = ButtonSkin;
		if(GM.StartScreen == false)
		{
			// START is drawn while InShop is true, or when timeScale equals 0.9.
			if(Time.timeScale == 0.9f || InShop == true)
			{
				if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 - 25, 100, 50), "START")) {
					InShop = false;
					ShopGUI.SetActive(false);
					GM.StartScreen = true;
					GM.BGmenu.SetActive (false);
				}
			}

			// GUI.Button is evaluated first, so the button is always drawn. The 50-coin purchase
			// applies only on a click with enough coins while GunType is 0, so it happens at most
			// once.
			if (GUI.Button (new Rect(200, 10, 50, 50), "+")&& Coins >= 50 && GunType == 0) 
			{
				PlayerPrefs.SetInt("GunType",1);
				GunType = 1;
				Coins -=50;
				GM.score -=50;
				PlayerPrefs.SetInt ("CoinsScore",Coins);
			}
			if (GUI.Button (new Rect(200, 60, 50, 50), "+")) 
			{
				// Level N from 0 to 4 costs 5 × (N + 1) coins and moves the rate 1.0 → 0.8 → 0.6 →
				// 0.5 → 0.4 → 0.3 seconds. For example, level 2 with 15 coins pays 15, stores 0.5
				// and level 3, and labels the next step "(20)". At level 5, or without enough
				// coins, a click changes nothing.
				if(FireRateLevel == 0)
				{
					if(Coins >= 5)
					{
					Coins -=5;
					GM.score -=5;
					FireRate = 0.8f;
					FireRatePrise.text = "Fire Rate  (10)" ;
					FireRateLevel = 1;
					PlayerPrefs.SetInt ("FireRateLevel",FireRateLevel);
					PlayerPrefs.SetFloat ("FireRate",0.8f);
					PlayerPrefs.SetInt ("CoinsScore",Coins);
					}
				}
					else if(FireRateLevel == 1)
				{
					if(Coins >= 10)
					{
					Coins -=10;
					GM.score -=10;
					FireRate = 0.6f;
					FireRatePrise.text = "Fire Rate  (15)" ;
					FireRateLevel = 2;
					PlayerPrefs.SetInt ("FireRateLevel",FireRateLevel);
					PlayerPrefs.SetFloat ("FireRate",0.6f);
					PlayerPrefs.SetInt ("CoinsScore",Coins);
					}
				}else if(FireRateLevel == 2)
				{
					if(Coins >= 15)
					{
					Coins -=15;
					GM.score -=15;
					FireRate = 0.5f;
					FireRatePrise.text = "Fire Rate  (20)" ;
					FireRateLevel = 3;
					PlayerPrefs.SetInt ("FireRateLevel",FireRateLevel);
					PlayerPrefs.SetFloat ("FireRate",0.5f);
					PlayerPrefs.SetInt ("CoinsScore",Coins);
					}
				}
				else if(FireRateLevel == 3)
				{
					if(Coins >= 20)
					{
					Coins -=20;
					GM.score -=20;
					FireRatePrise.text = "Fire Rate  (25)";
					FireRate = 0.4f;
					FireRateLevel = 4;
					PlayerPrefs.SetInt ("FireRateLevel",FireRateLevel);
					PlayerPrefs.SetFloat ("FireRate",0.4f);
					PlayerPrefs.SetInt ("CoinsScore",Coins);
					}
				}
				else if(FireRateLevel == 4)
				{
					if(Coins >= 25)
					{
					Coins -=25;
					GM.score -=25;
					FireRate = 0.3f;
					FireRatePrise.text = "Fire Rate MAX" ;
					FireRateLevel = 5;
					PlayerPrefs.SetInt ("FireRateLevel",FireRateLevel);
					PlayerPrefs.SetFloat ("FireRate",0.3f);
					PlayerPrefs.SetInt ("CoinsScore",Coins);
					}
				}
			}
		}
	}
}
