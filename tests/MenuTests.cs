/*
 * Drives the main-menu scene through HostTest's scripted input and checks what the shop, store, ad
 * and developer controls write to PlayerPrefs and show on screen. Most tests seed PlayerPrefs,
 * load scene 1, press buttons through Play, then read prefs back with the small helpers at the
 * top. RunTests.Fly is reused where a purchase must carry into a run. The ladder test reads the
 * shop's price table by reflection, so it follows that table rather than fixed numbers. Some tests
 * replace static state, such as the billing completion handler or Random's seed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class MenuTests : HostTest
{
	static int Int(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// Adds the float and int readings of a key, so a value compares the same whether the game
	/// stored it as a float or an int, provided the getter for the other type yields 0.
	/// </summary>
	static float Saved(string key)
	{
		return PlayerPrefs.GetFloat(key) + PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// Sets the balance and runs one frame before the next press, so scripts that read the balance
	/// while updating have seen the new value.
	/// </summary>
	static void Coins(int coins)
	{
		PlayerPrefs.SetInt("CoinsScore", coins);
		Host.Frame();
	}

	static Sprite Sprite(GameObject go)
	{
		return go.GetComponent<SpriteRenderer>().sprite;
	}

	/// <summary>
	/// Keeps printed lines that start with "Ad ", drops that word and keeps the next two, joined by
	/// commas: "Ad Banner_1: create Smart banner, ..." becomes "Banner_1: create".
	/// </summary>
	static string AdLines()
	{
		return string.Join(",", Host.Printed.Where(l => l.StartsWith("Ad ")).Select(l => string.Join(" ", l.Split(' ').Skip(1).Take(2))));
	}

	/// <summary>
	/// Reads a public instance field by name. For n above 0 it returns element n of that field's
	/// array, while n of 0 returns the field itself, so element 0 cannot be picked this way.
	/// </summary>
	static object Get(object o, string field, int n)
	{
		object v = o.GetType().GetField(field).GetValue(o);
		return n > 0 ? ((Array)v).GetValue(n) : v;
	}

	/// <summary>
	/// PlainType 2 shows only the third plane, which turns to 325 degrees after nine frames while
	/// the others stay at 315. SetPlainInMM rereads PlainType, and ResetTransform returns a plane
	/// to 315.
	/// </summary>
	[Fact]
	public void MenuPlane()
	{
		PlayerPrefs.SetInt("PlainType", 2);
		Load(1);
		GameObject[] planes = Find<PlainsInMainMenu>().Planes;
		Host.Frames(9);
		Assert.Equal(new[] { false, false, true, false, false }, planes.Select(p => p.activeSelf));
		Assert.Equal(325, planes[2].transform.eulerAngles.y, 2);
		Assert.Equal(315, planes[0].transform.eulerAngles.y, 2);
		PlayerPrefs.SetInt("PlainType", 0);
		Play("button PlainsInMainMenu.SetPlainInMM");
		Assert.Equal(new[] { true, false, false, false, false }, planes.Select(p => p.activeSelf));
		planes[2].GetComponent<PlaneRotateInMenu>().ResetTransform();
		Assert.Equal(315, planes[2].transform.eulerAngles.y, 2);
	}

	/// <summary>
	/// 20000 coins at level 10 pay exactly for planes 2 and 3 (6000 and 14000, by the prices in the
	/// other tests). SetPlain2 before owning plane 2 changes nothing, and the last purchase stays
	/// equipped, so PlainType ends at 2, the index of plane 3. Level 10 lifts plane 3's level lock,
	/// but plane 4's lock stays.
	/// </summary>
	[Fact]
	public void BuyAndEquipPlanes()
	{
		PlayerPrefs.SetInt("CoinsScore", 20000);
		PlayerPrefs.SetInt("CurrentLevel", 10);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Play("button ShopNewUI.SetPlain2", "button ShopNewUI.BuyPlain2", "button ShopNewUI.BuyPlain3");
		Assert.Equal(0, Int("CoinsScore"));
		Assert.Equal(2, Int("PlainType"));
		Assert.True(shop.PIMM.Planes[2].activeSelf && shop.Equiped[2].activeSelf && shop.UpdateButtons[2].activeSelf && shop.EquipButtons[1].activeSelf);
		Assert.False(shop.PIMM.Planes[1].activeSelf || shop.Equiped[1].activeSelf || shop.BuyButtons[2].activeSelf || shop.PlanePrice[2].activeSelf || shop.UpdateOFF[2].activeSelf || shop.EquipButtons[2].activeSelf);
		Assert.False(shop.AfterLevel[0].activeSelf);
		Assert.True(shop.AfterLevel[1].activeSelf && shop.BuyButtons[3].activeSelf);
		// Equipping plane 1 moves the equipped marker and brings back plane 3's equip button.
		Play("button ShopNewUI.SetPlain1");
		Assert.Equal(0, Int("PlainType"));
		Assert.True(shop.PIMM.Planes[0].activeSelf && shop.Equiped[0].activeSelf && shop.EquipButtons[2].activeSelf);
		Assert.False(shop.EquipButtons[0].activeSelf || shop.Equiped[2].activeSelf);
	}

	// Buying a plane equips it with its bomb maximum, which the next run starts with; so does equipping it again.
	[Theory]
	[InlineData(2, 1)]
	[InlineData(3, 2)]
	[InlineData(4, 2)]
	[InlineData(5, 3)]
	public void BuyingOrEquippingAPlaneSetsItsBombMaximum(int n, int bombs)
	{
		// Enough coins and level for any plane. MegaBombMaxCount starts at 9 so that any value the
		// shop writes is visible. Example: buying plane 3 gives a run with PlainNum 2 and a
		// maximum of 2.
		PlayerPrefs.SetInt("CoinsScore", 62000);
		PlayerPrefs.SetInt("CurrentLevel", 50);
		PlayerPrefs.SetInt("MegaBombMaxCount", 9);
		Load(1);
		Play("button ShopNewUI.SetPlain" + n);
		// SetPlain on a plane not yet owned leaves plane 1 equipped.
		Assert.Equal(0, Int("PlainType"));
		GameMangaer gm = RunTests.Fly("button ShopNewUI.BuyPlain" + n);
		Assert.Equal(n - 1, gm.PlainNum);
		Assert.Equal(bombs, gm.MegaBombMaxCount);
		Load(1);
		// Reset to 9 before equipping plane 1, which writes its own maximum of 1, so the final
		// check shows plane n writing its value again.
		PlayerPrefs.SetInt("MegaBombMaxCount", 9);
		Play("button ShopNewUI.SetPlain1");
		Assert.Equal(1, Int("MegaBombMaxCount"));
		Play("button ShopNewUI.SetPlain" + n);
		Assert.Equal(n - 1, Int("PlainType"));
		Assert.Equal(bombs, Int("MegaBombMaxCount"));
		Assert.True(Find<PlainsInMainMenu>().Planes[n - 1].activeSelf);
	}

	[Theory]
	[InlineData(3, 10, 14000)]
	[InlineData(4, 30, 32000)]
	[InlineData(5, 50, 62000)]
	public void PlanesThreeToFiveAreSoldFromTheirLevel(int n, int level, int price)
	{
		// One level short, the purchase is refused and the level lock stays visible. At the level,
		// the exact price buys and equips the plane. Example: plane 4 needs level 30 and 32000
		// coins, and its lock is AfterLevel[1].
		PlayerPrefs.SetInt("CoinsScore", price);
		PlayerPrefs.SetInt("CurrentLevel", level - 1);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Play("button ShopNewUI.BuyPlain" + n);
		Assert.Equal(0, Int("Plain" + n));
		Assert.Equal(price, Int("CoinsScore"));
		Assert.True(shop.AfterLevel[n - 3].activeSelf);
		PlayerPrefs.SetInt("CurrentLevel", level);
		Play("button ShopNewUI.BuyPlain" + n);
		Assert.Equal(1, Int("Plain" + n));
		Assert.Equal(n - 1, Int("PlainType"));
		Assert.Equal(0, Int("CoinsScore"));
		Assert.False(shop.AfterLevel[n - 3].activeSelf);
	}

	[Fact]
	public void PlaneUpgrades()
	{
		// 1250 coins pay exactly for plane 1's first gun power, fire rate and energy steps. After
		// that the next prices read 300 and 200, energy reads FULL at 2 lives, and each bar shows
		// the first-step sprite.
		PlayerPrefs.SetInt("CoinsScore", 1250);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Play("button ShopNewUI.BuyGunPower1", "button ShopNewUI.BuyFireRateGun1", "button ShopNewUI.EnergyG1");
		Assert.Equal(0, Int("CoinsScore"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("GunPowerG1"));
		Assert.Equal(0.45f, PlayerPrefs.GetFloat("FireRateG1"));
		Assert.Equal(2, Int("MaxLivesG1"));
		Assert.Equal(new[] { "300", "200", "FULL" }, new[] { shop.GunPowerPriceText[1].text, shop.FireRatePriceText[1].text, shop.EnergyPriceText[1].text });
		Assert.All(new[] { shop.GunPowerLine[1], shop.FireRateLine[1], shop.EnergyLine[1] }, l => Assert.Same(shop.LineSprites[1], Sprite(l)));
	}

	[Fact]
	public void BonusUpgrades()
	{
		// 1000 coins pay exactly for one step of each bonus. The magnet step raises both its power
		// (to 15) and its time (to 7).
		PlayerPrefs.SetInt("CoinsScore", 1000);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Play("button ShopNewUI.CoinMagnetUpdate", "button ShopNewUI.ShieldUpdate", "button ShopNewUI.MegaCoinUpdate", "button ShopNewUI.MegaBombUpdate");
		Assert.Equal(0, Int("CoinsScore"));
		Assert.Equal(new[] { 15f, 7, 7, 7, 2 }, new[] { Saved("MagnetPower"), Saved("MagnetTime"), Saved("ShieldTime"), Saved("MegaCoinValue"), Saved("MegaBombPower") });
		Assert.Equal("500", shop.MagnetPriceText.text);
		Assert.All(new[] { shop.MagnetLine, shop.ShieldLine, shop.MegaCoinLine, shop.MegaBombLine }, l => Assert.Same(shop.LineSprites[1], Sprite(l)));
	}

	/// <summary>
	/// Each row holds: a label used to build field and pref names, the button, the pref holding the
	/// step count, the pref holding the value, the plane number (0 for bonuses, which are not per
	/// plane) and the value once FULL. Planes 1 to 5 get one row each for gun power, fire rate and
	/// energy; plane 3, for example, tops out at gun power 4, fire rate 0.2 and 3 lives.
	/// </summary>
	public static TheoryData<string, string, string, string, int, float> Ladders()
	{
		var d = new TheoryData<string, string, string, string, int, float>
		{
			{ "Magnet", "CoinMagnetUpdate", "MagnetUpdate", "MagnetPower", 0, 90 },
			{ "Shield", "ShieldUpdate", "ShieldUpdate", "ShieldTime", 0, 21 },
			{ "MegaCoin", "MegaCoinUpdate", "MegaCoinUpdate", "MegaCoinValue", 0, 20 },
			{ "MegaBomb", "MegaBombUpdate", "MegaBombUpdate", "MegaBombPower", 0, 12 }
		};
		for (int n = 1; n <= 5; n++)
		{
			d.Add("GunPower", "BuyGunPower", "GunPowerLineG", "GunPowerG", n, new[] { 2, 2.75f, 4, 5.5f, 6.5f }[n - 1]);
			d.Add("FireRate", "BuyFireRateGun", "FireRateLineG", "FireRateG", n, n < 4 ? 0.2f : 0.15f);
			d.Add("Energy", "EnergyG", "EnergyG", "MaxLivesG", n, new[] { 2, 3, 3, 4, 5 }[n - 1]);
		}
		return d;
	}

	// Each step: too few coins changes nothing; the exact price buys the step and the next price comes from Price,
	// up to 777, shown as FULL, where buying stops.
	[Theory]
	[MemberData(nameof(Ladders))]
	public void ShopLaddersStepToFull(string kind, string buy, string line, string value, int n, float top)
	{
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		// Plane ladders append the plane number: GunPower on plane 3 uses BuyGunPower3, the pref
		// GunPowerPriceG3 and the table field GunPowerPricePlane3. Bonus ladders use names such as
		// MagnetPrice for both.
		string g = n > 0 ? "" + n : "", price = kind + "Price" + (n > 0 ? "G" + n : "");
		// The table lists the price after each step, so its length sets the number of steps and
		// its entries the expected prices.
		int[] next = (int[])Get(shop.Price, kind + (n > 0 ? "PricePlane" + n : "Price"), 0);
		// For bonuses n is 0 and the line field is a single object; for planes it is an array
		// indexed by plane number.
		GameObject bar = (GameObject)Get(shop, kind + "Line", n);
		buy = "button ShopNewUI." + buy + g;
		for (int step = 1; step <= next.Length; step++)
		{
			// The price before a step comes from prefs, because the table only supplies the prices
			// that follow a step.
			int cost = Int(price);
			float v = Saved(value + g);
			// One coin short, so nothing may change.
			Coins(cost - 1);
			Play(buy);
			Assert.Equal(new[] { cost - 1, cost, step - 1 }, new[] { Int("CoinsScore"), Int(price), Int(line + g) });
			Assert.Equal(v, Saved(value + g));
			// With exactly enough, the balance drains to 0, the price moves to the table's entry,
			// and the line count and bar sprite advance to the step.
			Coins(cost);
			Play(buy);
			Assert.Equal(new[] { 0, next[step - 1], step }, new[] { Int("CoinsScore"), Int(price), Int(line + g) });
			Assert.NotEqual(v, Saved(value + g));
			Assert.Same(shop.LineSprites[step], Sprite(bar));
		}
		Assert.Equal("FULL", ((Text)Get(shop, kind + "PriceText", n)).text);
		// Past the last step, even a large balance is left untouched and the value stays at top.
		Coins(100000);
		Play(buy);
		Assert.Equal(100000, Int("CoinsScore"));
		Assert.Equal(top, Saved(value + g));
	}

	[Theory]
	[InlineData("BuyPlain2", 5999)]
	[InlineData("BuyPlain3", 13999)]
	[InlineData("BuyPlain4", 31999)]
	[InlineData("BuyPlain5", 61999)]
	[InlineData("MegaBombBuy", 9)]
	[InlineData("ContBuy", 499)]
	[InlineData("DoubleMissle", 0)]
	[InlineData("BuyGun2", 0)]
	public void TooFewCoinsChangeNothing(string buy, int coins)
	{
		// Each count sits below the item's price; for planes it is one coin below 6000, 14000,
		// 32000 or 62000. Level 50 rules out the level lock as the reason for a refusal.
		PlayerPrefs.SetInt("CoinsScore", coins);
		PlayerPrefs.SetInt("CurrentLevel", 50);
		Load(1);
		// Comparing against a copy taken before the press catches any key that is added, removed
		// or changed.
		var before = Host.Prefs.ToDictionary(p => p.Key, p => p.Value);
		Play("button ShopNewUI." + buy);
		Assert.Equal(before, Host.Prefs);
		Assert.Equal(0, Find<GameMangaer>().MegaBombCount);
	}

	[Fact]
	public void ShopExtras()
	{
		// 1000 coins cover a mega bomb, a revive, the second gun and the double missile together,
		// leaving 488. Buying Cont turns the revive indicator from NotOKsprite to OKsprite.
		// Loading the game then carries the bomb and the revive into the manager and fits Gun2
		// instead of Gun1.
		PlayerPrefs.SetInt("CoinsScore", 1000);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Assert.Same(shop.NotOKsprite, Sprite(shop.ReviveSpriteOK));
		Play("button ShopNewUI.MegaBombBuy", "button ShopNewUI.ContBuy", "button ShopNewUI.BuyGun2", "button ShopNewUI.DoubleMissle");
		Assert.Equal(new[] { 488, 1, 1, 1, 1 }, new[] { "CoinsScore", "MegaBombCount", "Cont", "GunType", "LaserType" }.Select(Int));
		Assert.Same(shop.OKsprite, Sprite(shop.ReviveSpriteOK));
		Play("button ShopNewUI.LoadGameLevel", "wait 3");
		GameMangaer gm = Find<GameMangaer>();
		ItemTaker plane = gm.Plain1.GetComponent<ItemTaker>();
		Assert.Equal(new[] { 1, 1 }, new[] { gm.MegaBombCount, gm.Continue });
		Assert.True(plane.Gun2.activeInHierarchy);
		Assert.False(plane.Gun1.activeSelf);
	}

	[Fact]
	public void RealMoneyStore()
	{
		// With DoubleCoins already owned, its indicator starts OK. With no payment made, each
		// button prints a not-paid line, and the test strips the shared 11-character id prefix to
		// get the product name. Nothing is credited, and DoubleCoins keeps its preset 1.
		PlayerPrefs.SetInt("DoubleCoins", 1);
		Load(1);
		RealBuy buy = Find<RealBuy>();
		Assert.Same(buy.OKsprite, Sprite(buy.DoublerCoinOK));
		Assert.Same(buy.NotOKsprite, Sprite(buy.RemoveADSOK));
		foreach (string b in new[] { "Buy5000", "Buy30000", "Buy120000", "Buy300000", "Buy700000", "DoubleCoins", "RemoveADS" })
			Play("button RealBuy." + b);
		Assert.Equal("5000coins 30000coins 120000coins 300000coins 700000coins doublecoins removeads",
			string.Join(" ", Host.Printed.Where(l => l.StartsWith("Unibiller: com.syvira.") && l.EndsWith(" not paid")).Select(l => l.Split(' ')[1].Substring(11))));
		Assert.Equal(new[] { 0, 1, 0 }, new[] { Int("CoinsScore"), Int("DoubleCoins"), Int("RemoveADS") });
		Assert.Same(buy.NotOKsprite, Sprite(buy.RemoveADSOK));
	}

	[Theory]
	[InlineData("5000coins", 5000)]
	[InlineData("30000coins", 30000)]
	[InlineData("120000coins", 120000)]
	[InlineData("300000coins", 300000)]
	[InlineData("700000coins", 700000)]
	[InlineData("doublecoins", 0)]
	[InlineData("removeads", 0)]
	public void APaidPurchaseCreditsItsProduct(string product, int coins)
	{
		// The billing class's private static completion handler is cleared before loading, so only
		// what the scene registers gets called. It is then invoked directly with the product's
		// item and cleared again, so no handler carries into later tests. Example: 30000coins
		// turns 7 coins into 30007.
		FieldInfo paid = typeof(Unibiller).GetField("onPurchaseComplete", BindingFlags.NonPublic | BindingFlags.Static);
		paid.SetValue(null, null);
		PlayerPrefs.SetInt("CoinsScore", 7);
		Load(1);
		RealBuy buy = Find<RealBuy>();
		((Action<PurchasableItem>)paid.GetValue(null))(new PurchasableItem { Id = "com.syvira." + product });
		paid.SetValue(null, null);
		Assert.Equal(7 + coins, Int("CoinsScore"));
		Assert.Equal(product == "doublecoins" ? 1 : 0, Int("DoubleCoins"));
		Assert.Equal(product == "removeads" ? 1 : 0, Int("RemoveADS"));
		Assert.Same(product == "doublecoins" ? buy.OKsprite : buy.NotOKsprite, Sprite(buy.DoublerCoinOK));
		Assert.Same(product == "removeads" ? buy.OKsprite : buy.NotOKsprite, Sprite(buy.RemoveADSOK));
	}

	[Fact]
	public void RateTheApp()
	{
		// The first Rate press opens the store page and hides the button. After the waits and a
		// second press, the balance has risen by 100 (5 to 105) and the page was opened only once.
		// The hidden state persists across a reload.
		PlayerPrefs.SetInt("CoinsScore", 5);
		Load(1);
		GameObject button = Find<RateThisApp>().Button;
		Play("button RateThisApp.Rate");
		Assert.Contains("URL: https://play.google.com/store/apps/details?id=comSyviRa.SpaceSliders", Host.Printed);
		Assert.False(button.activeSelf);
		Play("wait 1.5", "button RateThisApp.Rate", "wait 1.5");
		Assert.Equal(105, Int("CoinsScore"));
		Assert.Single(Host.Printed, l => l.StartsWith("URL: "));
		Load(1);
		Assert.False(Find<RateThisApp>().Button.activeSelf);
	}

	[Fact]
	public void Ads()
	{
		// The menu makes no ad calls. Loading the game level creates the banner at the top and the
		// interstitial, which is loaded twice, and shows the banner again.
		Load(1);
		Assert.Equal("", AdLines());
		Play("button ShopNewUI.LoadGameLevel", "wait 0.5");
		Assert.Contains("Ad Banner_1: create Smart banner, Portrait, at HCenter Top, in MoveInBottom, out None", Host.Printed);
		Assert.Equal("Banner_1: create,Banner_1: load,Banner_1: show,Interstitial_1: create,Interstitial_1: load,Interstitial_1: load,Banner_1: show", AdLines());
		Host.Printed.Clear();
		// Seed 2 makes the first Range(0, 100) draw at least 50, and reseeding lets the game draw
		// from that same start. With ADShow on, the banner hides within 0.5 seconds and the
		// interstitial shows by 1.5.
		Random.seed = 2;
		Assert.True(Random.Range(0, 100) >= 50);
		Random.seed = 2;
		Find<ShopNewUI>().ADShow.SetActive(true);
		Play("wait 0.5");
		Assert.Equal("Banner_1: hide", AdLines());
		Play("wait 1");
		Assert.Equal("Banner_1: hide,Interstitial_1: show", AdLines());
	}

	[Fact]
	public void NoAdsOnceRemoved()
	{
		// Even with the ad objects forced on and the same seed as Ads, a RemoveADS of 1 keeps the
		// ad log empty and shows the OK sprite.
		PlayerPrefs.SetInt("RemoveADS", 1);
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		RealBuy buy = Find<RealBuy>();
		Assert.Same(buy.OKsprite, Sprite(buy.RemoveADSOK));
		Random.seed = 2;
		shop.ADS.SetActive(true);
		shop.ADShow.SetActive(true);
		Play("wait 1.5");
		Assert.Equal("", AdLines());
	}

	[Fact]
	public void PlayFromTheMenu()
	{
		// Prefs go to a temporary file so the test can check that LoadGameLevel writes them out.
		// StartGame hides the shop panels. LoadGameLevel shows the loading popup with its Loading
		// animation while still in scene 1, and scene 2 follows within 0.4 seconds with a shop
		// marked ItsGameLevel.
		string file = Path.GetTempFileName();
		Host.PrefsFile = file;
		Load(1);
		ShopNewUI shop = Find<ShopNewUI>();
		Play("button ShopNewUI.StartGame");
		Assert.False(shop.ShopButtonsGUI.activeSelf || shop.ShopObj.activeSelf);
		Play("button ShopNewUI.LoadGameLevel");
		Assert.Contains("GunPowerG1", File.ReadAllText(file));
		File.Delete(file);
		Assert.True(shop.LoadingPop.activeSelf);
		Assert.Equal(new[] { "Loading" }, shop.LoadingPop.animation.played);
		Assert.Equal(1, Application.loadedLevel);
		Play("wait 0.4");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Find<ShopNewUI>().ItsGameLevel);
	}

	[Fact]
	public void TheOlderShop()
	{
		// Enabling the legacy Shop draws its buttons at fixed screen points. From 130 coins, the
		// gun type at (225, 685) costs 50. Fire rate steps at (225, 635) then cost 5, 10, 15, 20
		// and 25 (80 down to 5) and lower the rate from 1 to 0.8, 0.6, 0.5, 0.4 and 0.3. The sixth
		// tap, at level 5, shows MAX and charges nothing.
		PlayerPrefs.SetInt("CoinsScore", 130);
		Load(1);
		Play("set Shop.enabled True", "wait 0.1");
		Shop old = Find<Shop>();
		Assert.Equal(1f, PlayerPrefs.GetFloat("FireRate"));
		Host.Tap(225, 685);
		Assert.Equal(new[] { 1, 80 }, new[] { Int("GunType"), Int("CoinsScore") });
		var coins = new List<int>();
		var rates = new List<float>();
		for (int i = 0; i < 6; i++)
		{
			Host.Tap(225, 635);
			coins.Add(Int("CoinsScore"));
			rates.Add(PlayerPrefs.GetFloat("FireRate"));
		}
		Assert.Equal(new[] { 75, 65, 50, 30, 5, 5 }, coins);
		Assert.Equal(new[] { 0.8f, 0.6f, 0.5f, 0.4f, 0.3f, 0.3f }, rates);
		Assert.Equal(5, Int("FireRateLevel"));
		Assert.Equal("Fire Rate MAX", old.FireRatePrise.text);
		// A tap at the centre closes the legacy shop and the menu background and starts the game.
		Host.Tap(640, 360);
		Assert.False(old.ShopGUI.activeSelf || old.GM.BGmenu.activeSelf);
		Assert.True(old.GM.StartScreen);
	}

	[Fact]
	public void TheOlderShopSellsTheGunTypeOnce()
	{
		// A second tap on the owned gun type is free: 200 drops to 150 only once.
		PlayerPrefs.SetInt("CoinsScore", 200);
		Load(1);
		Play("set Shop.enabled True", "wait 0.1", "tap 225 685", "tap 225 685");
		Assert.Equal(150, Int("CoinsScore"));
	}

	[Fact]
	public void DeveloperSwitches()
	{
		// DESTROY_PREFS wipes every key, then GetMoney and SetLevel write 1000000 coins and level
		// 10. Both are switched off before the game loads, and the Boss button sets the distance
		// to 50 short of the boss.
		PlayerPrefs.SetInt("CoinsScore", 5);
		Load(1);
		Play("set DESTROY_PREFS.enabled True", "wait 0.1");
		Assert.Empty(Host.Prefs);
		Play("set GetMoney.GetCoins True", "set SetLevel.set True", "wait 0.1");
		Assert.Equal(new[] { 1000000, 10 }, new[] { Int("CoinsScore"), Int("CurrentLevel") });
		Play("set GetMoney.GetCoins False", "set SetLevel.set False", "button ShopNewUI.LoadGameLevel", "wait 0.5", "button GameMangaer.Boss");
		GameMangaer gm = Find<GameMangaer>();
		Assert.Equal(gm.DistanceToBoss - 50, gm.distance);
	}

	[Fact]
	public void ScreenFitAndClickSound()
	{
		// At the host's default size the first orthographic camera has size 5. A 1024 by 768
		// screen gives both orthographic cameras size 6 and the perspective camera a 35 degree
		// field of view. PlayClick plays exactly the Click clip.
		Load(1);
		Assert.Equal(5, Find<IpadResize>().Orth[0].orthographicSize);
		Host.ScreenSize(1024, 768);
		Load(1);
		IpadResize fit = Find<IpadResize>();
		Assert.Equal(new[] { 6f, 6f, 35f }, new[] { fit.Orth[0].orthographicSize, fit.Orth[1].orthographicSize, fit.Persp[0].fieldOfView });
		Play("button AudioMenu.PlayClick");
		AudioMenu click = Find<AudioMenu>();
		Assert.Equal(new[] { click.Click }, click.audio.played);
	}
}
