/*
 * Runs a coin shop and the end-of-run results screen, and keeps its progress in PlayerPrefs. Awake
 * seeds any missing prices and upgrade values, then loads the per-upgrade level counters.
 * FixedUpdate then redraws the price labels, the level-bar sprites and the plane buy/equip buttons
 * from those stored values on every physics step. Each public purchase method checks the Coins
 * mirror against a stored price and writes back the new balance, the next upgrade value and the
 * next price. It also raises a level counter that the bars read. DeadMenuScreen fills the result
 * texts and starts a coroutine that reveals them one at a time and then saves new records.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour whose public fields are set in the Inspector. Nearly every method reads or
/// writes PlayerPrefs keys directly instead of keeping its own state, so the stored keys are the
/// source of truth and most fields are mirrors refreshed from them.
/// </summary>
public class ShopNewUI : MonoBehaviour {
	/// <summary>
	/// Holds the follow-up price tables. Each upgrade method writes the entry for the step just
	/// bought as the next stored price.
	/// </summary>
	public Price Price;
	/// <summary>
	/// Receives a SetPlainInMM call after every equip or plane purchase that changes the stored
	/// PlainType.
	/// </summary>
	public PlainsInMainMenu PIMM;
	/// <summary>
	/// Activated one second after the end-screen records are saved, at the end of
	/// EndScreenAnimation.
	/// </summary>
	public GameObject ADShow;
	/// <summary>
	/// Activated by LoadGameLevel just before the save and the delayed level load.
	/// </summary>
	public GameObject ADS;

	/// <summary>
	/// Rewritten every frame in Update with the stored CoinsScore, so it reflects a purchase on the
	/// frame after the purchase writes the new balance.
	/// </summary>
	public GUIText CoinsText;

	/// <summary>
	/// Hidden in Start and shown again with its animation by LoadingScreenAndLevel while the next
	/// level is pending.
	/// </summary>
	public GameObject LoadingPop;

	public GameObject Shop;
	/// <summary>
	/// Hidden together with ShopButtonsGUI by StartGame when its condition holds.
	/// </summary>
	public GameObject ShopObj;

	public GameObject ShopButtonsGUI;
	/// <summary>
	/// Shown in Start only when ItsGameLevel is true, and hidden otherwise.
	/// </summary>
	public GameObject PauseButton;

	/// <summary>
	/// Hidden in Start and shown by DeadMenuScreen.
	/// </summary>
	public GameObject EndScreen;


	/// <summary>
	/// These five plane arrays are indexed by plane number minus one (0 for the first plane up to 4
	/// for the fifth). FixedUpdate toggles them from the PlainType and PlainN keys. The first plane
	/// has no ownership key, so index 0 of BuyButtons, UpdateButtons, UpdateOFF and PlanePrice is
	/// never touched.
	/// </summary>
	public GameObject[] BuyButtons;
	public GameObject[] UpdateButtons;
	public GameObject[] EquipButtons;
	public GameObject[] Equiped;
	public GameObject[] UpdateOFF;
	public GameObject[] PlanePrice;
	
	/// <summary>
	/// Expects seven entries, revealed in this order: coins, distance, distance record, kills, kill
	/// record, new-distance badge, new-kills badge. Each entry needs a legacy Animation component
	/// with a clip named as in EndScreenAnimation.
	/// </summary>
	public GameObject[] EndAnimationObjects;
	/// <summary>
	/// Three lock overlays. FixedUpdate hides them once CurrentLevel reaches 10, 30 and 50, which
	/// are the same thresholds BuyPlain3, BuyPlain4 and BuyPlain5 require.
	/// </summary>
	public GameObject[] AfterLevel;

	public Sprite[] LineSprites; //0 Line, 1 Line1, 2 Line2, 3 Line3, 4 Line4, 5 Line5, 6 Line6

	/// <summary>
	/// Swapped onto ReviveSpriteOK by Start and ContBuy depending on whether the Cont key is 1 or
	/// 0.
	/// </summary>
	public Sprite OKsprite;
	public Sprite NotOKsprite;
	public GameObject ReviveSpriteOK;

	/// <summary>
	/// Indexed by plane number 1 to 5, so slot 0 is never used. PowerUpdateLines gives each entry
	/// the LineSprites image that matches the upgrade level count of that plane.
	/// </summary>
	public GameObject[] GunPowerLine;
	public GameObject[] FireRateLine;
	public GameObject[] EnergyLine;
	public GameObject MegaBombLine;
	public GameObject MagnetLine;
	public GameObject ShieldLine;
	public GameObject MegaCoinLine;
	
	/// <summary>
	/// Upgrade level counters, from 0 to 6, for the shared upgrades. They are loaded from the
	/// ...Update keys in LinesNum, raised by the matching purchase methods, and used as LineSprites
	/// indices.
	/// </summary>
	public int MegaCoinNum;
	public int ShieldNum;
	public int MagnetNum;
	public int MegaBombNum;
	/// <summary>
	/// Per-plane level counters indexed 1 to 5, so each array needs at least six slots. Fire-rate
	/// and gun-power levels reach 6. Energy levels reach 1 for plane 1 and up to 4 for plane 5.
	/// </summary>
	public int[] EnergyNum;
	public int[] FireRateNum;
	public int[] PowerLineNum;

	/// <summary>
	/// PriceUpdate walks this array by index and reads key GunPowerPriceG plus that index. Its
	/// length therefore sets how many slots are filled for all three per-plane text arrays, and
	/// FireRatePriceText and EnergyPriceText must be at least as long.
	/// </summary>
	public Text[] GunPowerPriceText;
	/// <summary>
	/// First-purchase prices set in the Inspector. SetPrice copies entries 1 to 5 into the
	/// GunPowerPriceG1..G5 keys only when those keys still read 0, so changing these values does
	/// not affect a save that already has prices.
	/// </summary>
	public int[] GunPowerPrice;
	
	public Text[] FireRatePriceText;
	public int[] FireRatePrice;
	
	public Text[] EnergyPriceText;
	public int[] EnergyPrice;

	public Text MagnetPriceText;
	public int MagnetPrice;

	public Text ShieldPriceText;
	public int ShieldPrice;

	public Text MegaCoinPriceText;
	public int MegaCoinPrice;

	public Text MegaBombPriceText;
	public int MegaBombPrice;

	public Text EarnedCoins;
	public Text Kills;
	public Text Distance;

	public Text KillsRecord;
	public Text DistanceRecord;

	public GameObject NewHighKills;
	public GameObject NewHighDistance;

	/// <summary>
	/// A mirror of the stored CoinsScore, refreshed every frame in Update. Purchase methods
	/// subtract from it and then write it back as CoinsScore, so the two agree again on the next
	/// frame.
	/// </summary>
	public int Coins;
	/// <summary>
	/// Loaded from the GunType key only in the menu branch of Start. In a game level it stays at
	/// its Inspector value unless BuyGun2 sets it.
	/// </summary>
	public int GunType;

	/// <summary>
	/// Current fire-rate value and step count for each plane. They are read from PlayerPrefs in
	/// Awake and updated in memory by the BuyFireRateGunN methods, which pick their branch by the
	/// level field.
	/// </summary>
	public float FireRateG1;
	public int FireRateLevelG1;
	public float FireRateG2;
	public int FireRateLevelG2;
	public float FireRateG3;
	public int FireRateLevelG3;
	public float FireRateG4;
	public int FireRateLevelG4;
	public float FireRateG5;
	public int FireRateLevelG5;

	/// <summary>
	/// Its score field is reduced by most purchases. Start and DeadMenuScreen also read and toggle
	/// its menu objects and run stats.
	/// </summary>
	public GameMangaer GM;
	public bool InShop;
	/// <summary>
	/// Chooses the setup in Start: true for a gameplay scene, false for the menu scene.
	/// </summary>
	public bool ItsGameLevel;
	
	/// <summary>
	/// Set in DeadMenuScreen before the records are overwritten, and read by EndScreenAnimation to
	/// decide whether to show the new-record badges.
	/// </summary>
	public bool HighKills;
	public bool HighScore;

	/// <summary>
	/// Guards the reveal sequence so that a second run of EndScreenAnimation skips straight to
	/// saving the records.
	/// </summary>
	public bool AnimationEnded;
	/// <summary>
	/// Guards DeadMenuScreen so the flags, the hidden badges and the coroutine are set up only once
	/// per scene.
	/// </summary>
	public bool AnimationStarted;
	
	/// <summary>
	/// Seeds defaults before any Start or FixedUpdate runs. Prices are seeded first and the bar
	/// counters loaded next, so the first FixedUpdate has values to draw. A missing key reads as 0
	/// from PlayerPrefs, so 0 is used here to mean "not yet set".
	/// </summary>
	void Awake() {

		SetPrice();
		LinesNum ();
	
		// The fields take the stored values as they are. On a fresh save they read 0, and the
		// defaults written below go only to PlayerPrefs, so the fields hold 0 until the next Awake
		// or a purchase sets them.
		FireRateG1 = PlayerPrefs.GetFloat("FireRateG1");
		FireRateLevelG1 = PlayerPrefs.GetInt("FireRateLevelG1");
		FireRateG2 = PlayerPrefs.GetFloat("FireRateG2");
		FireRateLevelG2 = PlayerPrefs.GetInt("FireRateLevelG2");
		FireRateG3 = PlayerPrefs.GetFloat("FireRateG3");
		FireRateLevelG3 = PlayerPrefs.GetInt("FireRateLevelG3");
		FireRateG4 = PlayerPrefs.GetFloat("FireRateG4");
		FireRateLevelG4 = PlayerPrefs.GetInt("FireRateLevelG4");
		FireRateG5 = PlayerPrefs.GetFloat("FireRateG5");
		FireRateLevelG5 = PlayerPrefs.GetInt("FireRateLevelG5");

		// Base damage per plane is seeded only when the key is still 0. The BuyGunPowerN methods
		// compare against these exact starting values (0.25, 1.25, 2.5, 3.75 and 5.0) to find
		// their first step.
		if (PlayerPrefs.GetFloat("GunPowerG1") == 0)
			
		{
			
			PlayerPrefs.SetFloat("GunPowerG1", 0.25f);
			
		}
		if (PlayerPrefs.GetFloat("GunPowerG2") == 0)
			{
				PlayerPrefs.SetFloat ("GunPowerG2", 1.25f);
		}
		if (PlayerPrefs.GetFloat("GunPowerG3") == 0)
		{
			PlayerPrefs.SetFloat ("GunPowerG3", 2.5f);
		}
		if (PlayerPrefs.GetFloat("GunPowerG4") == 0)
		{
			PlayerPrefs.SetFloat ("GunPowerG4", 3.75f);
		}
		if (PlayerPrefs.GetFloat("GunPowerG5") == 0)
		{
			PlayerPrefs.SetFloat ("GunPowerG5", 5.0f);
		}
		// 5 is the starting value MegaCoinUpdate looks for in its first branch. Without this seed
		// a fresh save would match none of its branches.
		if (PlayerPrefs.GetInt("MegaCoinValue") == 0){
			PlayerPrefs.SetInt("MegaCoinValue", 5);
		}
		// Seeds the base fire rate for each plane: 0.5 for planes 1 to 3 and 0.45 for planes 4 and
		// 5. This is one step above each plane's first purchased value in BuyFireRateGunN.
		if (FireRateG1 == 0)
		{
			PlayerPrefs.SetFloat("FireRateG1", 0.5f);
		}
		if (FireRateG2 == 0)
		{
			PlayerPrefs.SetFloat("FireRateG2", 0.5f);
		}
		if (FireRateG3 == 0)
		{
			PlayerPrefs.SetFloat("FireRateG3", 0.5f);
		}
		if (FireRateG4 == 0)
		{
			PlayerPrefs.SetFloat("FireRateG4", 0.45f);
		}
		if (FireRateG5 == 0)
		{
			PlayerPrefs.SetFloat("FireRateG5", 0.45f);
		}
	}
	/// <summary>
	/// Resets the record flags, hides the loading popup and the end screen, sets the revive
	/// indicator, and then configures either the gameplay or the menu scene from ItsGameLevel.
	/// </summary>
	void Start () {
		HighKills = false;
		HighScore = false;
		LoadingPop.SetActive (false);
		// A Cont value other than 0 or 1 matches neither branch and leaves whatever sprite the
		// renderer already has.
		if (PlayerPrefs.GetInt ("Cont") == 1) {
			ReviveSpriteOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
		}
		else if (PlayerPrefs.GetInt ("Cont") == 0) {
			ReviveSpriteOK.GetComponent<SpriteRenderer>().sprite = NotOKsprite;
		}
		EndScreen.SetActive (false);
		// In a gameplay scene the pause button is shown, the shop buttons are hidden, and GM's
		// StartScreen flag is set with its menu background hidden.
		if (ItsGameLevel) {
			PauseButton.SetActive(true);
			ShopButtonsGUI.SetActive(false);
			GM.StartScreen = true;

			GM.BGmenu.SetActive(false);
		}
		else if (!ItsGameLevel) {
			// In the menu scene the pause button is hidden, the stored gun type is loaded, and
			// GM's tap prompt is hidden with its menu background shown.
			PauseButton.SetActive(false);
			GM.StartScreen = false;
			GunType = PlayerPrefs.GetInt ("GunType");
			GM.TapScreen.SetActive (false);
			GM.BGmenu.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// PlayerPrefs is read every frame, so the label and the Coins field pick up any balance
		// written by the purchase methods or elsewhere.
		CoinsText.text = "COINS: " + PlayerPrefs.GetInt ("CoinsScore");
		Coins = PlayerPrefs.GetInt ("CoinsScore");
	}
	/// <summary>
	/// Redraws the whole shop from PlayerPrefs on every physics step. Prices come first, then the
	/// level bars, the lock overlays, and finally the plane buy/equip state. The plane blocks run
	/// in order 1 to 5, and a later block can overwrite the equip buttons set by an earlier one.
	/// For example, when PlainType is 0 and Plain2 is 0, the block for plane 2 hides
	/// EquipButtons[1] again after the block for plane 1.
	/// </summary>
	void FixedUpdate() {
		PriceUpdate ();
		PowerUpdateLines ();

		// Each overlay is only ever hidden here. A save with CurrentLevel 35 hides AfterLevel[0]
		// and [1] and leaves [2] as it was.
		if (PlayerPrefs.GetInt("CurrentLevel") >= 10) {
			AfterLevel[0].SetActive(false);
		}
		if (PlayerPrefs.GetInt("CurrentLevel") >= 30) {
			AfterLevel[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("CurrentLevel") >= 50) {
			AfterLevel[2].SetActive(false);
		}
		// With the first plane equipped, its equip button is hidden and its Equiped marker shown.
		// Each other plane's equip button follows its ownership key, 1 showing it and 0 hiding it.
		if (PlayerPrefs.GetInt("PlainType") == 0) {
			EquipButtons[0].SetActive(false);
			if (PlayerPrefs.GetInt("Plain2") == 1){
				EquipButtons[1].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Plain2") == 0){
				EquipButtons[1].SetActive(false);
			}
			if (PlayerPrefs.GetInt("Plain3") == 1){
				EquipButtons[2].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Plain3") == 0){
				EquipButtons[2].SetActive(false);
			}
			if (PlayerPrefs.GetInt("Plain4") == 1){
				EquipButtons[3].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Plain4") == 0){
				EquipButtons[3].SetActive(false);
			}
			if (PlayerPrefs.GetInt("Plain5") == 1){
				EquipButtons[4].SetActive(true);
			}
			else if (PlayerPrefs.GetInt("Plain5") == 0){
				EquipButtons[4].SetActive(false);
			}
			Equiped[0].SetActive(true);
			Equiped[1].SetActive(false);
			Equiped[2].SetActive(false);
			Equiped[3].SetActive(false);
			Equiped[4].SetActive(false);
		}
		//PLAIN2 VOPROSIKI
		if (PlayerPrefs.GetInt("Plain2") == 0) {
			// An unowned plane shows its buy button and the locked upgrade cover, and hides its
			// equip and upgrade buttons.
			BuyButtons[1].SetActive(true);
			EquipButtons[1].SetActive(false);
			UpdateButtons[1].SetActive(false);
			UpdateOFF[1].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Plain2") == 1) {
			// An owned plane hides its buy button and price tag and enables its upgrade button.
			BuyButtons[1].SetActive(false);
			UpdateButtons[1].SetActive(true);
			UpdateOFF[1].SetActive(false);
			PlanePrice[1].SetActive(false);
			// With this plane equipped, its own equip button is hidden. Plane 1's equip button is
			// shown because plane 1 needs no purchase, the others follow their ownership keys, and
			// only this plane's Equiped marker is lit.
			if (PlayerPrefs.GetInt("PlainType") == 1){
				EquipButtons[1].SetActive(false);
				EquipButtons[0].SetActive(true);
				if (PlayerPrefs.GetInt("Plain3") == 1){
					EquipButtons[2].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain3") == 0){
					EquipButtons[2].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain4") == 1){
					EquipButtons[3].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain4") == 0){
					EquipButtons[3].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain5") == 1){
					EquipButtons[4].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain5") == 0){
					EquipButtons[4].SetActive(false);
				}
				Equiped[0].SetActive(false);
				Equiped[1].SetActive(true);
				Equiped[2].SetActive(false);
				Equiped[3].SetActive(false);
				Equiped[4].SetActive(false);
			}
		}
		//PLAIN3 VOPROSIKI
		if (PlayerPrefs.GetInt("Plain3") == 0) {
			// Same unowned layout as plane 2, using slot 2 of each array.
			BuyButtons[2].SetActive(true);
			EquipButtons[2].SetActive(false);
			UpdateButtons[2].SetActive(false);
			UpdateOFF[2].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Plain3") == 1) {
			BuyButtons[2].SetActive(false);
			UpdateButtons[2].SetActive(true);
			UpdateOFF[2].SetActive(false);
			PlanePrice[2].SetActive(false);
			// Equipped case for the third plane. EquipButtons[2] is hidden and Equiped[2] is the
			// only marker shown.
			if (PlayerPrefs.GetInt("PlainType") == 2){
				EquipButtons[0].SetActive(true);
				if (PlayerPrefs.GetInt("Plain2") == 1){
					EquipButtons[1].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain2") == 0){
					EquipButtons[1].SetActive(false);
				}
				EquipButtons[2].SetActive(false);
				if (PlayerPrefs.GetInt("Plain4") == 1){
					EquipButtons[3].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain4") == 0){
					EquipButtons[3].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain5") == 1){
					EquipButtons[4].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain5") == 0){
					EquipButtons[4].SetActive(false);
				}
				Equiped[0].SetActive(false);
				Equiped[1].SetActive(false);
				Equiped[2].SetActive(true);
				Equiped[3].SetActive(false);
				Equiped[4].SetActive(false);
			}
		}
		//PLAIN4 VOPROSIKI
		if (PlayerPrefs.GetInt("Plain4") == 0) {
			// Same unowned layout, using slot 3 for the fourth plane.
			BuyButtons[3].SetActive(true);
			EquipButtons[3].SetActive(false);
			UpdateButtons[3].SetActive(false);
			UpdateOFF[3].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Plain4") == 1) {
			BuyButtons[3].SetActive(false);
			UpdateButtons[3].SetActive(true);
			UpdateOFF[3].SetActive(false);
			PlanePrice[3].SetActive(false);
			// Equipped case for the fourth plane. EquipButtons[3] is hidden and Equiped[3] is the
			// only marker shown.
			if (PlayerPrefs.GetInt("PlainType") == 3){
				EquipButtons[0].SetActive(true);
				if (PlayerPrefs.GetInt("Plain2") == 1){
					EquipButtons[1].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain2") == 0){
					EquipButtons[1].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain3") == 1){
					EquipButtons[2].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain3") == 0){
					EquipButtons[2].SetActive(false);
				}
				EquipButtons[3].SetActive(false);
				if (PlayerPrefs.GetInt("Plain5") == 1){
					EquipButtons[4].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain5") == 0){
					EquipButtons[4].SetActive(false);
				}
				Equiped[0].SetActive(false);
				Equiped[1].SetActive(false);
				Equiped[2].SetActive(false);
				Equiped[3].SetActive(true);
				Equiped[4].SetActive(false);
			}
		}
		//PLAIN5 VOPROSIKI
		if (PlayerPrefs.GetInt("Plain5") == 0) {
			// Same unowned layout, using slot 4 for the fifth plane.
			BuyButtons[4].SetActive(true);
			EquipButtons[4].SetActive(false);
			UpdateButtons[4].SetActive(false);
			UpdateOFF[4].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("Plain5") == 1) {
			BuyButtons[4].SetActive(false);
			UpdateButtons[4].SetActive(true);
			UpdateOFF[4].SetActive(false);
			PlanePrice[4].SetActive(false);
			// Equipped case for the fifth plane. EquipButtons[4] is hidden and Equiped[4] is the
			// only marker shown.
			if (PlayerPrefs.GetInt("PlainType") == 4){
				EquipButtons[0].SetActive(true);
				if (PlayerPrefs.GetInt("Plain2") == 1){
					EquipButtons[1].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain2") == 0){
					EquipButtons[1].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain3") == 1){
					EquipButtons[2].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain3") == 0){
					EquipButtons[2].SetActive(false);
				}
				if (PlayerPrefs.GetInt("Plain4") == 1){
					EquipButtons[3].SetActive(true);
				}
				else if (PlayerPrefs.GetInt("Plain4") == 0){
					EquipButtons[3].SetActive(false);
				}
				EquipButtons[4].SetActive(false);
				Equiped[0].SetActive(false);
				Equiped[1].SetActive(false);
				Equiped[2].SetActive(false);
				Equiped[3].SetActive(false);
				Equiped[4].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Fills the end-of-run texts from GM's coins, kills and distance. The "Best" labels show the
	/// larger of the stored record and the current run. The stored records are not updated here but
	/// at the end of EndScreenAnimation, so the comparisons below still see the previous records.
	/// </summary>
	public void DeadMenuScreen() {
		EarnedCoins.text = "Earned Coins: " + GM.Coins;
		Kills.text = "Kills: " + GM.kills;

		// Example: with 12 kills and a stored KillRecord of 9, the first test fails and the label
		// shows "Best: 12".
		if (GM.kills <= PlayerPrefs.GetInt ("KillRecord")) {
			KillsRecord.text = "Best: " + PlayerPrefs.GetInt("KillRecord");
		}
		else if (GM.kills > PlayerPrefs.GetInt ("KillRecord")) {
			KillsRecord.text = "Best: " + GM.kills;
		}

		// Mathf.Round returns a float, so a distance of 153.6 is shown as "Distance: 154".
		Distance.text = "Distance: " + Mathf.Round(GM.distance);

		if (GM.distance <= PlayerPrefs.GetFloat("DistanceRecord")) {
			DistanceRecord.text = "Best: " + Mathf.Round(PlayerPrefs.GetFloat("DistanceRecord"));
		}
		else if (GM.distance > PlayerPrefs.GetFloat ("DistanceRecord")) {
			DistanceRecord.text = "Best: " + Mathf.Round(GM.distance);
		}

			// The screen is shown on every call, but the setup inside the AnimationStarted guard
			// runs only once.
			EndScreen.SetActive(true);
		GM.BGmenu.SetActive(true);
		// The new-record flags must be set before the coroutine starts. Once it has run, the
		// records equal the current run and the strict greater-than tests would fail.
		if (!AnimationStarted){
			if (GM.kills > PlayerPrefs.GetInt ("KillRecord")) {
				HighKills = true;
			}
			if (GM.distance > PlayerPrefs.GetFloat ("DistanceRecord")) {
				HighScore = true;
			}
			// All seven reveal objects are hidden first so that EndScreenAnimation can turn them
			// on one by one.
			EndAnimationObjects [0].SetActive (false);
			EndAnimationObjects [1].SetActive (false);
			EndAnimationObjects [2].SetActive (false);
			EndAnimationObjects [3].SetActive (false);
			EndAnimationObjects [4].SetActive (false);
			EndAnimationObjects [5].SetActive (false);
			EndAnimationObjects [6].SetActive (false);
			StartCoroutine (EndScreenAnimation ());
			AnimationStarted = true;
		}
	}
	/// <summary>
	/// Shows the loading popup, plays its default animation, waits 0.3 seconds so that it is
	/// visible, and then loads the scene at build index 2.
	/// </summary>
	IEnumerator LoadingScreenAndLevel() {
		LoadingPop.SetActive (true);
		LoadingPop.animation.Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel (2);
	}
	/// <summary>
	/// Reveals the result rows after an initial wait of 0.2 seconds and then 0.1 seconds between
	/// each row. The five base rows finish at 0.7 seconds, and each new-record badge adds 0.1
	/// seconds. The records are then saved, and ADShow appears one second later, so about 1.9
	/// seconds in when both badges show.
	/// </summary>
	IEnumerator EndScreenAnimation() {
		if (!AnimationEnded){
			// Each row is activated before its clip is played, because an inactive object's
			// Animation component does not play.
			yield return new WaitForSeconds(0.2f);
			EndAnimationObjects [0].SetActive (true);
			EndAnimationObjects [0].animation.Play ("Coins");
			yield return new WaitForSeconds(0.1f);
			EndAnimationObjects [1].SetActive (true);
			EndAnimationObjects [1].animation.Play ("Distance");
			yield return new WaitForSeconds(0.1f);
			EndAnimationObjects [2].SetActive (true);
			EndAnimationObjects [2].animation.Play ("DistanceRecord");
			yield return new WaitForSeconds(0.1f);
			EndAnimationObjects [3].SetActive (true);
			EndAnimationObjects [3].animation.Play ("Kills");
			yield return new WaitForSeconds(0.1f);
			EndAnimationObjects [4].SetActive (true);
			EndAnimationObjects [4].animation.Play ("KillRecord");
			yield return new WaitForSeconds(0.1f);
			// The badges show only when DeadMenuScreen found a strictly higher distance or kill
			// count than the stored record.
			if (HighScore){
				EndAnimationObjects [5].SetActive (true);
				EndAnimationObjects [5].animation.Play ("HighDistance");
				yield return new WaitForSeconds(0.1f);
			}
			if (HighKills){
				EndAnimationObjects [6].SetActive (true);
				EndAnimationObjects [6].animation.Play ("HighKills");
				yield return new WaitForSeconds(0.1f);
			}
			AnimationEnded = true;
		}
		// The records are written only now, after the reveal, and only when the current run is
		// strictly higher. A tie leaves the stored record unchanged.
		if (PlayerPrefs.GetFloat ("DistanceRecord") < GM.distance) {
			PlayerPrefs.SetFloat ("DistanceRecord", GM.distance);
		}
		if (PlayerPrefs.GetInt ("KillRecord") < GM.kills) {
			PlayerPrefs.SetInt ("KillRecord", GM.kills);
		}
		// Waits one second after saving before ADShow is turned on.
		yield return new WaitForSeconds(1f);
		ADShow.SetActive (true);
	}

	/// <summary>
	/// Activates ADS, saves PlayerPrefs, and then starts the delayed load. Saving first means the
	/// purchases made in the shop reach disk before the scene changes.
	/// </summary>
	public void LoadGameLevel(){
		ADS.SetActive (true);
		PlayerPrefs.Save ();
		StartCoroutine (LoadingScreenAndLevel ());
	}

	/// <summary>
	/// Hides the shop only when the time scale is exactly 0.9 or InShop is set. Otherwise the call
	/// does nothing.
	/// </summary>
	public void StartGame() {
		if (Time.timeScale == 0.9f || InShop) {
			ShopButtonsGUI.SetActive(false);
			ShopObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Equips the first plane whenever another plane is equipped. There is no ownership check
	/// because the first plane is never bought.
	/// </summary>
	public void SetPlain1() {
		if (PlayerPrefs.GetInt ("PlainType") > 0) {
			PlayerPrefs.SetInt("PlainType", 0);
			// Each equip method sets a per-plane MegaBombMaxCount before handing off to PIMM: 1
			// for planes 1 and 2, 2 for planes 3 and 4, and 3 for plane 5.
			PlayerPrefs.SetInt("MegaBombMaxCount", 1);
			PIMM.SetPlainInMM ();
		}
	}
	/// <summary>
	/// Equips a plane only if it is owned (PlainN is 1) and not already equipped, so repeated taps
	/// do not call PIMM again. SetPlain3 to SetPlain5 follow the same pattern with type values 2 to
	/// 4.
	/// </summary>
	public void SetPlain2() {
		if (PlayerPrefs.GetInt ("PlainType") != 1 && PlayerPrefs.GetInt ("Plain2") == 1) {
			PlayerPrefs.SetInt("PlainType", 1);
			PlayerPrefs.SetInt("MegaBombMaxCount", 1);
			PIMM.SetPlainInMM ();
		}
	}
	public void SetPlain3() {
		if (PlayerPrefs.GetInt ("PlainType") != 2 && PlayerPrefs.GetInt ("Plain3") == 1) {
			PlayerPrefs.SetInt("PlainType", 2);
			PlayerPrefs.SetInt("MegaBombMaxCount", 2);
			PIMM.SetPlainInMM ();
		}
	}
	public void SetPlain4() {
		if (PlayerPrefs.GetInt ("PlainType") != 3 && PlayerPrefs.GetInt ("Plain4") == 1) {
			PlayerPrefs.SetInt("PlainType", 3);
			PlayerPrefs.SetInt("MegaBombMaxCount", 2);
			PIMM.SetPlainInMM ();
		}
	}
	public void SetPlain5() {
		if (PlayerPrefs.GetInt ("PlainType") != 4 && PlayerPrefs.GetInt ("Plain5") == 1) {
			PlayerPrefs.SetInt("PlainType", 4);
			PlayerPrefs.SetInt("MegaBombMaxCount", 3);
			PIMM.SetPlainInMM ();
		}
	}

	/// <summary>
	/// A plane purchase charges a fixed price, marks the plane owned and equips it at once. It does
	/// this only when the plane is not yet owned and the balance covers the price. BuyPlain2 costs
	/// 6000 coins and has no level requirement.
	/// </summary>
	public void BuyPlain2() {
		if (Coins >= 6000 && PlayerPrefs.GetInt("Plain2") == 0) {
			Coins -= 6000;
			PlayerPrefs.SetInt ("Plain2", 1);
			PlayerPrefs.SetInt("CoinsScore", Coins);
			PlayerPrefs.SetInt ("PlainType", 1);
			PlayerPrefs.SetInt("MegaBombMaxCount", 1);
			PIMM.SetPlainInMM ();
		}
	}

	/// <summary>
	/// Costs 14000 coins and requires CurrentLevel of at least 10. That is the same threshold at
	/// which FixedUpdate hides AfterLevel[0].
	/// </summary>
	public void BuyPlain3() {
		if (Coins >= 14000 && PlayerPrefs.GetInt("Plain3") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 10) {
			Coins -= 14000;
			PlayerPrefs.SetInt ("Plain3", 1);
			PlayerPrefs.SetInt("CoinsScore", Coins);
			PlayerPrefs.SetInt ("PlainType", 2);
			PlayerPrefs.SetInt("MegaBombMaxCount", 2);
			PIMM.SetPlainInMM ();
		}
	}

	/// <summary>
	/// Costs 32000 coins and requires CurrentLevel of at least 30, matching AfterLevel[1].
	/// </summary>
	public void BuyPlain4() {
		if (Coins >= 32000 && PlayerPrefs.GetInt("Plain4") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 30) {
			Coins -= 32000;
			PlayerPrefs.SetInt ("Plain4", 1);
			PlayerPrefs.SetInt("CoinsScore", Coins);
			PlayerPrefs.SetInt ("PlainType", 3);
			PlayerPrefs.SetInt("MegaBombMaxCount", 2);
			PIMM.SetPlainInMM ();
		}
	}

	/// <summary>
	/// Costs 62000 coins and requires CurrentLevel of at least 50, matching AfterLevel[2].
	/// </summary>
	public void BuyPlain5() {
		if (Coins >= 62000 && PlayerPrefs.GetInt("Plain5") == 0 && PlayerPrefs.GetInt("CurrentLevel") >= 50) {
			Coins -= 62000;
			PlayerPrefs.SetInt ("Plain5", 1);
			PlayerPrefs.SetInt("CoinsScore", Coins);
			PlayerPrefs.SetInt ("PlainType", 4);
			PlayerPrefs.SetInt("MegaBombMaxCount", 3);
			PIMM.SetPlainInMM ();
		}
	}
	
	/// <summary>
	/// A one-time switch of LaserType from 0 to 1 for 1 coin. Once LaserType is 1 the guard fails
	/// and nothing further is charged.
	/// </summary>
	public void DoubleMissle() {
		if (Coins >= 1 && PlayerPrefs.GetInt("LaserType") == 0) {
			Coins -= 1;
			PlayerPrefs.SetInt("LaserType", 1);
			PlayerPrefs.SetInt("CoinsScore", Coins);
		}
	}
	
	/// <summary>
	/// Sets the gun type from 0 to 1 for 1 coin, both in PlayerPrefs and in the GunType field, so a
	/// second call in the same scene fails the guard. Unlike DoubleMissle, it also lowers GM's
	/// score.
	/// </summary>
	public void BuyGun2() {
		if (Coins >= 1 && GunType == 0) {
			PlayerPrefs.SetInt("GunType", 1);
			Coins -= 1;
			GM.score -= 1;
			PlayerPrefs.SetInt("CoinsScore", Coins);
			GunType = 1;
		}
	}
	
	/// <summary>
	/// Six-step fire-rate upgrade for plane 1, chosen by FireRateLevelG1. Each step lowers the rate
	/// by 0.05, from 0.45 down to 0.2. It also records the level, raises the bar counter, and
	/// stores the next step's price. At level 6 no branch matches, so further calls do nothing.
	/// </summary>
	public void BuyFireRateGun1 () {
		if (FireRateLevelG1 == 0) {
			// The price is the one stored by the previous step, or by SetPrice before the first
			// purchase. It is compared against the Coins mirror, not against GM's score.
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				// The field and the stored value are set together, so this object and later scenes
				// see the same rate without reloading.
				FireRateG1 = 0.45f;
				FireRateLevelG1 = 1;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.45f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 1);
				FireRateNum [1] = 1;
				// After the k-th purchase the stored price becomes entry k-1 of the plane's table.
				// Example: at level 2 the purchase pays the price written by step 2, and writes
				// FireRatePricePlane1[2] as the cost of step 4.
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [0]);
				Debug.Log (PlayerPrefs.GetInt ("FireRatePriceG1"));
				// Only this first step logs the new price and calls PlayerPrefs.Save. The other
				// steps leave saving to later calls such as the one in LoadGameLevel.
				PlayerPrefs.Save();
			}
		}
		else if (FireRateLevelG1 == 1) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				FireRateG1 = 0.4f;
				FireRateLevelG1 = 2;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.4f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 2);
				FireRateNum [1] = 2;
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [1]);
			}
		}
		else if (FireRateLevelG1 == 2) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				FireRateG1 = 0.35f;
				FireRateLevelG1 = 3;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.35f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 3);
				FireRateNum [1] = 3;
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [2]);
			}
		}
		else if (FireRateLevelG1 == 3) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				FireRateG1 = 0.3f;
				FireRateLevelG1 = 4;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.3f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 4);
				FireRateNum [1] = 4;
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [3]);
			}
		}
		else if (FireRateLevelG1 == 4) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				FireRateG1 = 0.25f;
				FireRateLevelG1 = 5;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.25f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 5);
				FireRateNum [1] = 5;
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [4]);
			}
		}
		else if (FireRateLevelG1 == 5) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG1")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG1");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG1");
				FireRateG1 = 0.2f;
				FireRateLevelG1 = 6;
				PlayerPrefs.SetInt("FireRateLevelG1", FireRateLevelG1);
				PlayerPrefs.SetFloat ("FireRateG1", 0.2f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG1", 6);
				FireRateNum [1] = 6;
				PlayerPrefs.SetInt ("FireRatePriceG1", Price.FireRatePricePlane1 [5]);
			}
		}
	}
	
	/// <summary>
	/// Same six-step scheme as plane 1, using the G2 keys, FireRateNum[2] and FireRatePricePlane2.
	/// The rate goes 0.45, 0.4, 0.35, 0.3, 0.25, 0.2.
	/// </summary>
	public void BuyFireRateGun2 () {
		if (FireRateLevelG2 == 0) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.45f;
				FireRateLevelG2 = 1;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.45f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 1);
				FireRateNum [2] = 1;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [0]);
			}
		}
		else if (FireRateLevelG2 == 1) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.4f;
				FireRateLevelG2 = 2;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.4f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 2);
				FireRateNum [2] = 2;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [1]);
			}
		}
		else if (FireRateLevelG2 == 2) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.35f;
				FireRateLevelG2 = 3;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.35f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 3);
				FireRateNum [2] = 3;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [2]);
			}
		}
		else if (FireRateLevelG2 == 3) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.3f;
				FireRateLevelG2 = 4;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.3f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 4);
				FireRateNum [2] = 4;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [3]);
			}
		}
		else if (FireRateLevelG2 == 4) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.25f;
				FireRateLevelG2 = 5;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.25f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 5);
				FireRateNum [2] = 5;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [4]);
			}
		}
		else if (FireRateLevelG2 == 5) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG2")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG2");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG2");
				FireRateG2 = 0.2f;
				FireRateLevelG2 = 6;
				PlayerPrefs.SetInt("FireRateLevelG2", FireRateLevelG2);
				PlayerPrefs.SetFloat ("FireRateG2", 0.2f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG2", 6);
				FireRateNum [2] = 6;
				PlayerPrefs.SetInt ("FireRatePriceG2", Price.FireRatePricePlane2 [5]);
			}
		}
	}
	
	/// <summary>
	/// Same six-step scheme for plane 3, using the G3 keys and FireRatePricePlane3, with the rate
	/// going from 0.45 down to 0.2.
	/// </summary>
	public void BuyFireRateGun3 () {
		if (FireRateLevelG3 == 0) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.45f;
				FireRateLevelG3 = 1;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.45f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 1);
				FireRateNum [3] = 1;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [0]);
			}
		}
		else if (FireRateLevelG3 == 1) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.4f;
				FireRateLevelG3 = 2;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.4f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 2);
				FireRateNum [3] = 2;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [1]);
			}
		}
		else if (FireRateLevelG3 == 2) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.35f;
				FireRateLevelG3 = 3;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.35f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 3);
				FireRateNum [3] = 3;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [2]);
			}
		}
		else if (FireRateLevelG3 == 3) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.3f;
				FireRateLevelG3 = 4;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.3f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 4);
				FireRateNum [3] = 4;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [3]);
			}
		}
		else if (FireRateLevelG3 == 4) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.25f;
				FireRateLevelG3 = 5;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.25f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 5);
				FireRateNum [3] = 5;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [4]);
			}
		}
		else if (FireRateLevelG3 == 5) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG3")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG3");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG3");
				FireRateG3 = 0.2f;
				FireRateLevelG3 = 6;
				PlayerPrefs.SetInt("FireRateLevelG3", FireRateLevelG3);
				PlayerPrefs.SetFloat ("FireRateG3", 0.2f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG3", 6);
				FireRateNum [3] = 6;
				PlayerPrefs.SetInt ("FireRatePriceG3", Price.FireRatePricePlane3 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 4 starts from the seeded 0.45 and goes one step lower than planes 1 to 3: 0.4, 0.35,
	/// 0.3, 0.25, 0.2, 0.15. The rest follows the same key and price pattern.
	/// </summary>
	public void BuyFireRateGun4 () {
		if (FireRateLevelG4 == 0) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.4f;
				FireRateLevelG4 = 1;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.4f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 1);
				FireRateNum [4] = 1;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [0]);
			}
		}
		else if (FireRateLevelG4 == 1) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.35f;
				FireRateLevelG4 = 2;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.35f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 2);
				FireRateNum [4] = 2;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [1]);
			}
		}
		else if (FireRateLevelG4 == 2) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.3f;
				FireRateLevelG4 = 3;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.3f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 3);
				FireRateNum [4] = 3;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [2]);
			}
		}
		else if (FireRateLevelG4 == 3) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.25f;
				FireRateLevelG4 = 4;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.25f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 4);
				FireRateNum [4] = 4;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [3]);
			}
		}
		else if (FireRateLevelG4 == 4) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.2f;
				FireRateLevelG4 = 5;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.2f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 5);
				FireRateNum [4] = 5;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [4]);
			}
		}
		else if (FireRateLevelG4 == 5) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG4")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG4");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG4");
				FireRateG4 = 0.15f;
				FireRateLevelG4 = 6;
				PlayerPrefs.SetInt("FireRateLevelG4", FireRateLevelG4);
				PlayerPrefs.SetFloat ("FireRateG4", 0.15f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG4", 6);
				FireRateNum [4] = 6;
				PlayerPrefs.SetInt ("FireRatePriceG4", Price.FireRatePricePlane4 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 5 uses the same 0.4 to 0.15 ladder as plane 4, with the G5 keys and
	/// FireRatePricePlane5.
	/// </summary>
	public void BuyFireRateGun5 () {
		if (FireRateLevelG5 == 0) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.4f;
				FireRateLevelG5 = 1;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.4f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 1);
				FireRateNum [5] = 1;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [0]);
			}
		}
		else if (FireRateLevelG5 == 1) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.35f;
				FireRateLevelG5 = 2;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.35f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 2);
				FireRateNum [5] = 2;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [1]);
			}
		}
		else if (FireRateLevelG5 == 2) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.3f;
				FireRateLevelG5 = 3;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.3f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 3);
				FireRateNum [5] = 3;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [2]);
			}
		}
		else if (FireRateLevelG5 == 3) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.25f;
				FireRateLevelG5 = 4;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.25f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 4);
				FireRateNum [5] = 4;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [3]);
			}
		}
		else if (FireRateLevelG5 == 4) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.2f;
				FireRateLevelG5 = 5;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.2f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 5);
				FireRateNum [5] = 5;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [4]);
			}
		}
		else if (FireRateLevelG5 == 5) {
			if (Coins >= PlayerPrefs.GetInt ("FireRatePriceG5")) {
				Coins -= PlayerPrefs.GetInt ("FireRatePriceG5");
				GM.score -= PlayerPrefs.GetInt ("FireRatePriceG5");
				FireRateG5 = 0.15f;
				FireRateLevelG5 = 6;
				PlayerPrefs.SetInt("FireRateLevelG5", FireRateLevelG5);
				PlayerPrefs.SetFloat ("FireRateG5", 0.15f);
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("FireRateLineG5", 6);
				FireRateNum [5] = 6;
				PlayerPrefs.SetInt ("FireRatePriceG5", Price.FireRatePricePlane5 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 1 has a single energy step, from 0 to 2 maximum lives. Once MaxLivesG1 is 2, no branch
	/// matches.
	/// </summary>
	public void EnergyG1 () {
		if (PlayerPrefs.GetInt ("MaxLivesG1") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG1");
				// The new maximum is also applied to GM's current lives, which refills them to
				// that maximum. GM's score is lowered by a fixed 10, not by the price paid.
				GM.PlaneMaxLives = 2;
				GM.PlaneLives = 2;
				GM.score -= 10;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG1", 2);
				PlayerPrefs.SetInt ("EnergyG1", 1);
				EnergyNum [1] = 1;
				PlayerPrefs.SetInt ("EnergyPriceG1", Price.EnergyPricePlane1 [0]);
			}
		}
	}
	 
	/// <summary>
	/// Plane 2 has two steps, raising MaxLivesG2 from 0 to 2 and then to 3. The EnergyG2 counter
	/// goes 1 then 2 for the bar, and prices come from EnergyPricePlane2[0] and [1].
	/// </summary>
	public void EnergyG2 () {
		if (PlayerPrefs.GetInt ("MaxLivesG2") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG2");
				GM.PlaneMaxLives = 2;
				GM.PlaneLives = 2;
				GM.score -= 10;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG2", 2);
				PlayerPrefs.SetInt ("EnergyG2", 1);
				EnergyNum [2] = 1;
				PlayerPrefs.SetInt ("EnergyPriceG2", Price.EnergyPricePlane2 [0]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG2") == 2) {
			// The second step is chosen when the stored maximum is 2. GM's score drops by a fixed
			// 20 here instead of 10.
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG2");
				GM.PlaneMaxLives = 3;
				GM.PlaneLives = 3;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG2", 3);
				PlayerPrefs.SetInt ("EnergyG2", 2);
				EnergyNum [2] = 2;
				PlayerPrefs.SetInt ("EnergyPriceG2", Price.EnergyPricePlane2 [1]);
			}
		}
	}
	
	/// <summary>
	/// Plane 3 follows the same two-step energy ladder as plane 2 (0, 2, 3), using the G3 keys and
	/// EnergyPricePlane3.
	/// </summary>
	public void EnergyG3 () {
		if (PlayerPrefs.GetInt ("MaxLivesG3") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG3");
				GM.PlaneMaxLives = 2;
				GM.PlaneLives = 2;
				GM.score -= 10;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG3", 2);
				PlayerPrefs.SetInt ("EnergyG3", 1);
				EnergyNum [3] = 1;
				PlayerPrefs.SetInt ("EnergyPriceG3", Price.EnergyPricePlane3 [0]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG3") == 2) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG3");
				GM.PlaneMaxLives = 3;
				GM.PlaneLives = 3;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG3", 3);
				PlayerPrefs.SetInt ("EnergyG3", 2);
				EnergyNum [3] = 2;
				PlayerPrefs.SetInt ("EnergyPriceG3", Price.EnergyPricePlane3 [1]);
			}
		}
	}
	
	/// <summary>
	/// Plane 4 adds a third step, from 3 to 4 lives, so EnergyG4 and EnergyNum[4] reach 3. The
	/// third price comes from EnergyPricePlane4[2].
	/// </summary>
	public void EnergyG4 () {
		if (PlayerPrefs.GetInt ("MaxLivesG4") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG4");
				GM.PlaneMaxLives = 2;
				GM.PlaneLives = 2;
				GM.score -= 10;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG4", 2);
				PlayerPrefs.SetInt ("EnergyG4", 1);
				EnergyNum [4] = 1;
				PlayerPrefs.SetInt ("EnergyPriceG4", Price.EnergyPricePlane4 [0]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG4") == 2) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG4");
				GM.PlaneMaxLives = 3;
				GM.PlaneLives = 3;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG4", 3);
				PlayerPrefs.SetInt ("EnergyG4", 2);
				EnergyNum [4] = 2;
				PlayerPrefs.SetInt ("EnergyPriceG4", Price.EnergyPricePlane4 [1]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG4") == 3) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG4");
				GM.PlaneMaxLives = 4;
				GM.PlaneLives = 4;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG4", 4);
				PlayerPrefs.SetInt ("EnergyG4", 3);
				EnergyNum [4] = 3;
				PlayerPrefs.SetInt ("EnergyPriceG4", Price.EnergyPricePlane4 [2]);
			}
		}
	}
	
	/// <summary>
	/// Plane 5 has four steps (0, 2, 3, 4, 5 lives), which is the longest energy ladder.
	/// EnergyNum[5] reaches 4 and the prices run through EnergyPricePlane5[0] to [3].
	/// </summary>
	public void EnergyG5 () {
		if (PlayerPrefs.GetInt ("MaxLivesG5") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG5");
				GM.PlaneMaxLives = 2;
				GM.PlaneLives = 2;
				GM.score -= 10;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG5", 2);
				PlayerPrefs.SetInt ("EnergyG5", 1);
				EnergyNum [5] = 1;
				PlayerPrefs.SetInt ("EnergyPriceG5", Price.EnergyPricePlane5 [0]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG5") == 2) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG5");
				GM.PlaneMaxLives = 3;
				GM.PlaneLives = 3;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG5", 3);
				PlayerPrefs.SetInt ("EnergyG5", 2);
				EnergyNum [5] = 2;
				PlayerPrefs.SetInt ("EnergyPriceG5", Price.EnergyPricePlane5 [1]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG5") == 3) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG5");
				GM.PlaneMaxLives = 4;
				GM.PlaneLives = 4;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG5", 4);
				PlayerPrefs.SetInt ("EnergyG5", 3);
				EnergyNum [5] = 3;
				PlayerPrefs.SetInt ("EnergyPriceG5", Price.EnergyPricePlane5 [2]);
			}
		}
		else if (PlayerPrefs.GetInt ("MaxLivesG5") == 4) {
			if (Coins >= PlayerPrefs.GetInt ("EnergyPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("EnergyPriceG5");
				GM.PlaneMaxLives = 5;
				GM.PlaneLives = 5;
				GM.score -= 20;
				PlayerPrefs.SetInt("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MaxLivesG5", 5);
				PlayerPrefs.SetInt ("EnergyG5", 4);
				EnergyNum [5] = 4;
				PlayerPrefs.SetInt ("EnergyPriceG5", Price.EnergyPricePlane5 [3]);
			}
		}
	}
	
	/// <summary>
	/// Six damage steps for plane 1, picked by exact comparison with the stored float: 0.25, 0.5,
	/// 0.75, 1.0, 1.25, 1.5, then 2.0. Every value is a multiple of 0.25, which binary floats
	/// represent exactly, so the read-back value equals the literal. Unlike most purchases, these
	/// methods do not change GM's score.
	/// </summary>
	public void BuyGunPower1 () {
		// The branch is chosen by the current damage value rather than by a level counter. A
		// stored value outside the ladder, such as 2.0 after the last step, matches nothing and
		// the call does nothing.
		if (PlayerPrefs.GetFloat ("GunPowerG1") == 0.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 0.5f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 1);
				PowerLineNum [1]= 1;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [0]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG1") == 0.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 0.75f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 2);
				PowerLineNum [1] = 2;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [1]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG1") == 0.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 1.0f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 3);
				PowerLineNum [1] = 3;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG1") == 1.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 1.25f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 4);
				PowerLineNum [1] = 4;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [3]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG1") == 1.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 1.5f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 5);
				PowerLineNum [1] = 5;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [4]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG1") == 1.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG1")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG1");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG1", 2.0f);
				PlayerPrefs.SetInt ("GunPowerLineG1", 6);
				PowerLineNum [1] = 6;
				PlayerPrefs.SetInt ("GunPowerPriceG1", Price.GunPowerPricePlane1 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 2 starts at the seeded 1.25 and rises by 0.25 per step up to 2.75, with the bar
	/// counter going from 1 to 6.
	/// </summary>
	public void BuyGunPower2 () {
		if (PlayerPrefs.GetFloat ("GunPowerG2") == 1.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 1.50f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 1);
				PowerLineNum [2] = 1;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [0]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG2") == 1.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 1.75f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 2);
				PowerLineNum [2] = 2;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [1]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG2") == 1.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 2.0f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 3);
				PowerLineNum [2] = 3;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG2") == 2.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 2.25f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 4);
				PowerLineNum [2] = 4;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [3]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG2") == 2.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 2.5f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 5);
				PowerLineNum [2] = 5;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [4]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG2") == 2.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG2")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG2");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG2", 2.75f);
				PlayerPrefs.SetInt ("GunPowerLineG2", 6);
				PowerLineNum [2] = 6;
				PlayerPrefs.SetInt ("GunPowerPriceG2", Price.GunPowerPricePlane2 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 3 starts at the seeded 2.5 and rises by 0.25 per step up to 4.0.
	/// </summary>
	public void BuyGunPower3 () {
		if (PlayerPrefs.GetFloat ("GunPowerG3") == 2.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 2.75f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 1);
				PowerLineNum [3] = 1;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [0]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG3") == 2.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 3.0f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 2);
				PowerLineNum [3] = 2;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [1]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG3") == 3.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 3.25f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 3);
				PowerLineNum [3] = 3;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG3") == 3.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 3.5f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 4);
				PowerLineNum [3] = 4;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [3]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG3") == 3.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 3.75f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 5);
				PowerLineNum [3] = 5;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [4]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG3") == 3.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG3")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG3");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG3", 4.0f);
				PlayerPrefs.SetInt ("GunPowerLineG3", 6);
				PowerLineNum [3] = 6;
				PlayerPrefs.SetInt ("GunPowerPriceG3", Price.GunPowerPricePlane3 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 4 starts at the seeded 3.75 and rises by 0.25 up to 5.0, then takes a final step of
	/// 0.5 to reach 5.5.
	/// </summary>
	public void BuyGunPower4 () {
		if (PlayerPrefs.GetFloat ("GunPowerG4") == 3.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 4.0f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 1);
				PowerLineNum [4] = 1;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [0]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG4") == 4.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 4.25f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 2);
				PowerLineNum [4] = 2;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [1]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG4") == 4.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 4.5f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 3);
				PowerLineNum [4] = 3;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG4") == 4.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 4.75f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 4);
				PowerLineNum [4] = 4;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [3]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG4") == 4.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 5.0f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 5);
				PowerLineNum [4] = 5;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [4]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG4") == 5.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG4")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG4");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG4", 5.5f);
				PlayerPrefs.SetInt ("GunPowerLineG4", 6);
				PowerLineNum [4] = 6;
				PlayerPrefs.SetInt ("GunPowerPriceG4", Price.GunPowerPricePlane4 [5]);
			}
		}
	}
	
	/// <summary>
	/// Plane 5 starts at the seeded 5.0 and rises by 0.25 per step up to 6.5.
	/// </summary>
	public void BuyGunPower5 () {
		if (PlayerPrefs.GetFloat ("GunPowerG5") == 5.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 5.25f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 1);
				PowerLineNum [5] = 1;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [0]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG5") == 5.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 5.5f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 2);
				PowerLineNum [5] = 2;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [1]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG5") == 5.5f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 5.75f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 3);
				PowerLineNum [5] = 3;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG5") == 5.75f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 6.0f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 4);
				PowerLineNum [5] = 4;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [3]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG5") == 6.0f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 6.25f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 5);
				PowerLineNum [5] = 5;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [4]);
			}
		}
		else if (PlayerPrefs.GetFloat ("GunPowerG5") == 6.25f) {
			if (Coins >= PlayerPrefs.GetInt ("GunPowerPriceG5")) {
				Coins -= PlayerPrefs.GetInt ("GunPowerPriceG5");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("GunPowerG5", 6.5f);
				PlayerPrefs.SetInt ("GunPowerLineG5", 6);
				PowerLineNum [5] = 6;
				PlayerPrefs.SetInt ("GunPowerPriceG5", Price.GunPowerPricePlane5 [5]);
			}
		}
	}
	
	/// <summary>
	/// A six-step magnet upgrade keyed on the stored MagnetPower. The power goes 0, 15, 30, 40, 55,
	/// 80, 90, and the paired MagnetTime goes 7, 10, 13, 15, 20, 20. MagnetUpdate and MagnetNum
	/// record the step count for the bar, and the next price comes from Price.MagnetPrice.
	/// </summary>
	public void CoinMagnetUpdate () {
		if (PlayerPrefs.GetFloat ("MagnetPower") == 0f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 15f);
				// The duration is written together with the power, so the two stay paired for each
				// level.
				PlayerPrefs.SetFloat ("MagnetTime", 7f);
				PlayerPrefs.SetInt ("MagnetUpdate", 1);
				PlayerPrefs.SetInt("MagnetPrice", Price.MagnetPrice[0]);
				MagnetNum = 1;
			}
		}
		else if (PlayerPrefs.GetFloat ("MagnetPower") == 15f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 30f);
				PlayerPrefs.SetFloat ("MagnetTime", 10f);
				PlayerPrefs.SetInt ("MagnetUpdate", 2);
				PlayerPrefs.SetInt ("MagnetPrice", Price.MagnetPrice[1]);
				MagnetNum = 2;
			}
		}
		else if (PlayerPrefs.GetFloat ("MagnetPower") == 30f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 40f);
				PlayerPrefs.SetFloat ("MagnetTime", 13f);
				PlayerPrefs.SetInt ("MagnetUpdate", 3);
				MagnetNum = 3;
				PlayerPrefs.SetInt("MagnetPrice", Price.MagnetPrice[2]);
			}
		}
		else if (PlayerPrefs.GetFloat ("MagnetPower") == 40f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 55f);
				PlayerPrefs.SetFloat ("MagnetTime", 15f);
				PlayerPrefs.SetInt ("MagnetUpdate", 4);
				PlayerPrefs.SetInt ("MagnetPrice", Price.MagnetPrice[3]);
				MagnetNum = 4;
			}
		}
		else if (PlayerPrefs.GetFloat ("MagnetPower") == 55f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 80f);
				PlayerPrefs.SetFloat ("MagnetTime", 20f);
				PlayerPrefs.SetInt ("MagnetUpdate", 5);
				PlayerPrefs.SetInt ("MagnetPrice", Price.MagnetPrice[4]);
				MagnetNum = 5;
			}
		}
		else if (PlayerPrefs.GetFloat ("MagnetPower") == 80f) {
			if (Coins >= PlayerPrefs.GetInt ("MagnetPrice")) {
				Coins -= PlayerPrefs.GetInt ("MagnetPrice");
				GM.score -= PlayerPrefs.GetInt("MagnetPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("MagnetPower", 90f);
				PlayerPrefs.SetFloat ("MagnetTime", 20f);
				PlayerPrefs.SetInt ("MagnetUpdate", 6);
				PlayerPrefs.SetInt ("MagnetPrice", Price.MagnetPrice[5]);
				MagnetNum = 6;
			}
		}
	}
	
	/// <summary>
	/// Buys one bomb for a fixed 10 coins. It adds to GM's count and stores the count, then lowers
	/// both the balance and GM's score by 10.
	/// </summary>
	public void MegaBombBuy () {
		if (Coins >= 10) {
			Coins -= 10;
			GM.score -= 10;
			PlayerPrefs.SetInt ("CoinsScore", Coins);
			GM.MegaBombCount++;
			PlayerPrefs.SetInt("MegaBombCount", GM.MegaBombCount);
		}
	}
	
	/// <summary>
	/// Six bomb-power steps keyed on the stored MegaBombPower: 0, 2, 4, 6, 8, 10, 12.
	/// MegaBombUpdate and MegaBombNum count the steps from 1 to 6 for the bar.
	/// </summary>
	public void MegaBombUpdate () {
		if (PlayerPrefs.GetInt ("MegaBombPower") == 0) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 2);
				PlayerPrefs.SetInt ("MegaBombPrice", Price.MegaBombPrice[0]);
				MegaBombNum = 1;
				PlayerPrefs.SetInt("MegaBombUpdate", 1);
			}
		}
		else if (PlayerPrefs.GetInt ("MegaBombPower") == 2) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 4);
				PlayerPrefs.SetInt("MegaBombPrice", Price.MegaBombPrice[1]);
				MegaBombNum = 2;
				PlayerPrefs.SetInt("MegaBombUpdate", 2);
			}
		}
		else if (PlayerPrefs.GetInt("MegaBombPower") == 4) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 6);
				PlayerPrefs.SetInt("MegaBombPrice", Price.MegaBombPrice[2]);
				MegaBombNum = 3;
				PlayerPrefs.SetInt("MegaBombUpdate", 3);
			}
		}
		else if (PlayerPrefs.GetInt("MegaBombPower") == 6) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 8);
				PlayerPrefs.SetInt("MegaBombPrice", Price.MegaBombPrice[3]);
				MegaBombNum = 4;
				PlayerPrefs.SetInt("MegaBombUpdate", 4);
			}
		}
		else if (PlayerPrefs.GetInt("MegaBombPower") == 8) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 10);
				PlayerPrefs.SetInt("MegaBombPrice", Price.MegaBombPrice[4]);
				MegaBombNum = 5;
				PlayerPrefs.SetInt("MegaBombUpdate", 5);
			}
		}
		else if (PlayerPrefs.GetInt ("MegaBombPower") == 10) {
			if (Coins >= PlayerPrefs.GetInt ("MegaBombPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaBombPrice");
				GM.score -= PlayerPrefs.GetInt("MegaBombPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("MegaBombPower", 12);
				PlayerPrefs.SetInt("MegaBombPrice", Price.MegaBombPrice[5]);
				MegaBombNum = 6;
				PlayerPrefs.SetInt("MegaBombUpdate", 6);
			}
		}
	}
	
	/// <summary>
	/// A one-time revive purchase for 500 coins. It flips Cont from 0 to 1 and swaps the indicator
	/// to the OK sprite right away, so the change shows without waiting for Start.
	/// </summary>
	public void ContBuy() {
		if (PlayerPrefs.GetInt ("Cont") == 0) {
			if (Coins >= 500) {
				Coins -= 500;
				GM.score -= 500;
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt ("Cont", 1);
				ReviveSpriteOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
			}
		}
	}
	
	/// <summary>
	/// Six shield-duration steps keyed on the stored ShieldTime: 0, 7, 10, 13, 15, 20, 21.
	/// ShieldUpdate and ShieldNum record the step from 1 to 6, and the next price is read from
	/// Price.ShieldPrice.
	/// </summary>
	public void ShieldUpdate () {
		if (PlayerPrefs.GetFloat("ShieldTime") == 0f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 7f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [0]);
				ShieldNum = 1;
				PlayerPrefs.SetInt ("ShieldUpdate", 1);
			}
		}
		else if (PlayerPrefs.GetFloat("ShieldTime") == 7f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 10f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [1]);
				ShieldNum = 2;
				PlayerPrefs.SetInt ("ShieldUpdate", 2);
			}
		}
		else if (PlayerPrefs.GetFloat("ShieldTime") == 10f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 13f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [2]);
				ShieldNum = 3;
				PlayerPrefs.SetInt ("ShieldUpdate", 3);
			}
		}
		else if (PlayerPrefs.GetFloat("ShieldTime") == 13f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 15f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [3]);
				ShieldNum = 4;
				PlayerPrefs.SetInt ("ShieldUpdate", 4);
			}
		}
		else if (PlayerPrefs.GetFloat("ShieldTime") == 15f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 20f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [4]);
				ShieldNum = 5;
				PlayerPrefs.SetInt ("ShieldUpdate", 5);
			}
		}
		else if (PlayerPrefs.GetFloat("ShieldTime") == 20f) {
			if (Coins >= PlayerPrefs.GetInt ("ShieldPrice")) {
				Coins -= PlayerPrefs.GetInt ("ShieldPrice");
				GM.score -= PlayerPrefs.GetInt ("ShieldPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetFloat ("ShieldTime", 21f);
				PlayerPrefs.SetInt ("ShieldPrice", Price.ShieldPrice [5]);
				ShieldNum = 6;
				PlayerPrefs.SetInt ("ShieldUpdate", 6);
			}
		}
	}
	
	/// <summary>
	/// Six value steps for the mega coin, starting from the 5 seeded in Awake: 5, 7, 10, 12, 15,
	/// 17, 20. MegaCoinUpdate and MegaCoinNum count the steps from 1 to 6.
	/// </summary>
	public void MegaCoinUpdate () {
		if (PlayerPrefs.GetInt("MegaCoinValue") == 5) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 7);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [0]);
				MegaCoinNum = 1;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 1);
			}
		}
		else if (PlayerPrefs.GetInt("MegaCoinValue") == 7) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 10);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [1]);
				MegaCoinNum = 2;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 2);
			}
		}
		else if (PlayerPrefs.GetInt("MegaCoinValue") == 10) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 12);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [2]);
				MegaCoinNum = 3;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 3);
			}
		}
		else if (PlayerPrefs.GetInt("MegaCoinValue") == 12) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 15);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [3]);
				MegaCoinNum = 4;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 4);
			}
		}
		else if (PlayerPrefs.GetInt("MegaCoinValue") == 15) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 17);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [4]);
				MegaCoinNum = 5;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 5);
			}
		}
		else if (PlayerPrefs.GetInt("MegaCoinValue") == 17) {
			if (Coins >= PlayerPrefs.GetInt ("MegaCoinPrice")) {
				Coins -= PlayerPrefs.GetInt ("MegaCoinPrice");
				GM.score -= PlayerPrefs.GetInt ("MegaCoinPrice");
				PlayerPrefs.SetInt ("CoinsScore", Coins);
				PlayerPrefs.SetInt("MegaCoinValue", 20);
				PlayerPrefs.SetInt ("MegaCoinPrice", Price.MegaCoinPrice [5]);
				MegaCoinNum = 6;
				PlayerPrefs.SetInt ("MegaCoinUpdate", 6);
			}
		}
	}
	
	/// <summary>
	/// Turns each level counter into a bar image by indexing LineSprites with it. A counter of 3
	/// shows LineSprites[3]. Fire-rate and power counters reach 6, so LineSprites needs seven
	/// entries.
	/// </summary>
	private void PowerUpdateLines (){
		GunPowerLine [1].GetComponent<SpriteRenderer>().sprite = LineSprites[PowerLineNum[1]];
		GunPowerLine [2].GetComponent<SpriteRenderer>().sprite = LineSprites[PowerLineNum[2]];
		GunPowerLine [3].GetComponent<SpriteRenderer>().sprite = LineSprites[PowerLineNum[3]];
		GunPowerLine [4].GetComponent<SpriteRenderer>().sprite = LineSprites[PowerLineNum[4]];
		GunPowerLine [5].GetComponent<SpriteRenderer>().sprite = LineSprites[PowerLineNum[5]];
		
		FireRateLine [1].GetComponent<SpriteRenderer>().sprite = LineSprites[FireRateNum[1]];
		FireRateLine [2].GetComponent<SpriteRenderer>().sprite = LineSprites[FireRateNum[2]];
		FireRateLine [3].GetComponent<SpriteRenderer>().sprite = LineSprites[FireRateNum[3]];
		FireRateLine [4].GetComponent<SpriteRenderer>().sprite = LineSprites[FireRateNum[4]];
		FireRateLine [5].GetComponent<SpriteRenderer>().sprite = LineSprites[FireRateNum[5]];
		
		EnergyLine [1].GetComponent<SpriteRenderer>().sprite = LineSprites[EnergyNum [1]];
		EnergyLine [2].GetComponent<SpriteRenderer>().sprite = LineSprites[EnergyNum [2]];
		EnergyLine [3].GetComponent<SpriteRenderer>().sprite = LineSprites[EnergyNum [3]];
		EnergyLine [4].GetComponent<SpriteRenderer>().sprite = LineSprites[EnergyNum [4]];
		EnergyLine [5].GetComponent<SpriteRenderer>().sprite = LineSprites[EnergyNum [5]];
		
		// The shared upgrades use single renderers rather than per-plane arrays, and they are
		// indexed by the counters MegaBombNum, MagnetNum, ShieldNum and MegaCoinNum.
		MegaBombLine.GetComponent<SpriteRenderer>().sprite = LineSprites[MegaBombNum];
		MagnetLine.GetComponent<SpriteRenderer>().sprite = LineSprites[MagnetNum];
		ShieldLine.GetComponent<SpriteRenderer>().sprite = LineSprites[ShieldNum];
		MegaCoinLine.GetComponent<SpriteRenderer>().sprite = LineSprites[MegaCoinNum];
	}

	/// <summary>
	/// Restores every bar counter from the keys the purchase methods write. A key that was never
	/// written reads as 0, which shows the empty bar sprite.
	/// </summary>
	private void LinesNum () {
		PowerLineNum[1] = PlayerPrefs.GetInt("GunPowerLineG1");
		PowerLineNum[2] = PlayerPrefs.GetInt("GunPowerLineG2");
		PowerLineNum[3] = PlayerPrefs.GetInt("GunPowerLineG3");
		PowerLineNum[4] = PlayerPrefs.GetInt("GunPowerLineG4");
		PowerLineNum[5] = PlayerPrefs.GetInt("GunPowerLineG5");
		
		FireRateNum[1] = PlayerPrefs.GetInt ("FireRateLineG1");
		FireRateNum[2] = PlayerPrefs.GetInt ("FireRateLineG2");
		FireRateNum[3] = PlayerPrefs.GetInt ("FireRateLineG3");
		FireRateNum[4] = PlayerPrefs.GetInt ("FireRateLineG4");
		FireRateNum[5] = PlayerPrefs.GetInt ("FireRateLineG5");
		
		EnergyNum[1] = PlayerPrefs.GetInt ("EnergyG1");
		EnergyNum[2] = PlayerPrefs.GetInt ("EnergyG2");
		EnergyNum[3] = PlayerPrefs.GetInt ("EnergyG3");
		EnergyNum[4] = PlayerPrefs.GetInt ("EnergyG4");
		EnergyNum[5] = PlayerPrefs.GetInt ("EnergyG5");
		
		MegaBombNum = PlayerPrefs.GetInt ("MegaBombUpdate");
		MagnetNum = PlayerPrefs.GetInt ("MagnetUpdate");
		ShieldNum = PlayerPrefs.GetInt ("ShieldUpdate");
		MegaCoinNum = PlayerPrefs.GetInt ("MegaCoinUpdate");
	}
	/// <summary>
	/// Rewrites every price label from PlayerPrefs on each physics step. The per-plane key names
	/// are built from the loop index, so text slot i shows key GunPowerPriceG plus i, and slot 0
	/// reads GunPowerPriceG0.
	/// </summary>
	private void PriceUpdate () {
		for (int i=0; i<GunPowerPriceText.Length; i++) {
			// The number is concatenated onto an empty string, so it is converted to text with
			// int's ToString.
			GunPowerPriceText [i].text = "" + PlayerPrefs.GetInt ("GunPowerPriceG" + i);
			FireRatePriceText [i].text = "" + PlayerPrefs.GetInt ("FireRatePriceG" + i);
			EnergyPriceText [i].text = "" + PlayerPrefs.GetInt ("EnergyPriceG" + i);
			// The four single price labels are reassigned on each pass of the loop. They end with
			// the same text as a single assignment would give.
			MagnetPriceText.text = "" + PlayerPrefs.GetInt ("MagnetPrice");
			ShieldPriceText.text = "" + PlayerPrefs.GetInt ("ShieldPrice");
			MegaCoinPriceText.text = "" + PlayerPrefs.GetInt ("MegaCoinPrice");
			MegaBombPriceText.text = "" + PlayerPrefs.GetInt ("MegaBombPrice");
			// A stored price equal to 777 replaces the number with "FULL". The check runs after
			// the numeric text is set, so it overrides that text in the same pass.
			if (PlayerPrefs.GetInt("GunPowerPriceG" + i) == 777) {
				GunPowerPriceText [i].text = "FULL";
			}
			if (PlayerPrefs.GetInt("FireRatePriceG" + i) == 777) {
				FireRatePriceText [i].text = "FULL";
			}
			if (PlayerPrefs.GetInt("EnergyPriceG" + i) == 777) {
				EnergyPriceText [i].text = "FULL";
			}
			if (PlayerPrefs.GetInt("MagnetPrice") == 777) {
				MagnetPriceText.text = "FULL";
			}
			if (PlayerPrefs.GetInt("ShieldPrice") == 777) {
				ShieldPriceText.text = "FULL";
			}
			if (PlayerPrefs.GetInt("MegaCoinPrice") == 777) {
				MegaCoinPriceText.text = "FULL";
			}
			if (PlayerPrefs.GetInt("MegaBombPrice") == 777) {
				MegaBombPriceText.text = "FULL";
			}
		}
	}
	
	/// <summary>
	/// Copies the Inspector first-purchase prices into PlayerPrefs only for keys that still read 0.
	/// This seeds a fresh save without resetting prices that purchases have already advanced. The
	/// per-plane arrays are read at indices 1 to 5, so slot 0 of each is not used here.
	/// </summary>
	private void SetPrice () {
		if (PlayerPrefs.GetInt ("GunPowerPriceG1") == 0) {
			PlayerPrefs.SetInt ("GunPowerPriceG1", GunPowerPrice [1]);
		}
		if (PlayerPrefs.GetInt ("GunPowerPriceG2") == 0) {
			PlayerPrefs.SetInt ("GunPowerPriceG2", GunPowerPrice [2]);
		}
		if (PlayerPrefs.GetInt ("GunPowerPriceG3") == 0) {
			PlayerPrefs.SetInt ("GunPowerPriceG3", GunPowerPrice [3]);
		}
		if (PlayerPrefs.GetInt ("GunPowerPriceG4") == 0) {
			PlayerPrefs.SetInt ("GunPowerPriceG4", GunPowerPrice [4]);
		}
		if (PlayerPrefs.GetInt ("GunPowerPriceG5") == 0) {
			PlayerPrefs.SetInt ("GunPowerPriceG5", GunPowerPrice [5]);
		}
		if (PlayerPrefs.GetInt ("FireRatePriceG1") == 0) {
			PlayerPrefs.SetInt ("FireRatePriceG1", FireRatePrice [1]);
		}
		if (PlayerPrefs.GetInt ("FireRatePriceG2") == 0) {
			PlayerPrefs.SetInt ("FireRatePriceG2", FireRatePrice [2]);
		}
		if (PlayerPrefs.GetInt ("FireRatePriceG3") == 0) {
			PlayerPrefs.SetInt ("FireRatePriceG3", FireRatePrice [3]);
		}
		if (PlayerPrefs.GetInt ("FireRatePriceG4") == 0) {
			PlayerPrefs.SetInt ("FireRatePriceG4", FireRatePrice [4]);
		}
		if (PlayerPrefs.GetInt ("FireRatePriceG5") == 0) {
			PlayerPrefs.SetInt ("FireRatePriceG5", FireRatePrice [5]);
		}
		if (PlayerPrefs.GetInt ("EnergyPriceG1") == 0) {
			PlayerPrefs.SetInt ("EnergyPriceG1", EnergyPrice [1]);
		}
		if (PlayerPrefs.GetInt ("EnergyPriceG2") == 0) {
			PlayerPrefs.SetInt ("EnergyPriceG2", EnergyPrice [2]);
		}
		if (PlayerPrefs.GetInt ("EnergyPriceG3") == 0) {
			PlayerPrefs.SetInt ("EnergyPriceG3", EnergyPrice [3]);
		}
		if (PlayerPrefs.GetInt ("EnergyPriceG4") == 0) {
			PlayerPrefs.SetInt ("EnergyPriceG4", EnergyPrice [4]);
		}
		if (PlayerPrefs.GetInt ("EnergyPriceG5") == 0) {
			PlayerPrefs.SetInt ("EnergyPriceG5", EnergyPrice [5]);
		}
		// The four shared upgrades are seeded from single Inspector ints rather than arrays, under
		// the same zero-means-unset rule.
		if (PlayerPrefs.GetInt ("MagnetPrice") == 0) {
			PlayerPrefs.SetInt ("MagnetPrice", MagnetPrice);
		}
		if (PlayerPrefs.GetInt ("ShieldPrice") == 0) {
			PlayerPrefs.SetInt ("ShieldPrice", ShieldPrice);
		}
		if (PlayerPrefs.GetInt ("MegaCoinPrice") == 0) {
			PlayerPrefs.SetInt ("MegaCoinPrice", MegaCoinPrice);
		}
		if (PlayerPrefs.GetInt ("MegaBombPrice") == 0) {
			PlayerPrefs.SetInt ("MegaBombPrice", MegaBombPrice);
		}
	}
}
