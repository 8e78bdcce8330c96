/*
 * Plays the game scene through Fly, which loads the menu, starts a run with enemy waves held off
 * and leaves the plane resting at the bottom. Tests seed PlayerPrefs, place prefabs beside the
 * plane with Drop, and advance frames or seconds through Host to check movement, shooting,
 * pickups, damage, death, revive, missions and pause. The spawn tests swap SpawnEnemy's pools for
 * marker objects and read back which indices appear at each level. MenuTests also uses Fly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests : HostTest
{
	// The run, started from the menu's play button (after the given menu buttons) and the start tap; the plane
	// then rests at the bottom. Waves stay off until a test lets SpawnEnemy go.
	internal static GameMangaer Fly(params string[] menu)
	{
		// Loading the menu each time lets a second call start a fresh run that reads the prefs the
		// first run saved, which the mission tests depend on.
		Load(1);
		Play(menu);
		Play("button ShopNewUI.LoadGameLevel", "wait 3");
		GameMangaer gm = Find<GameMangaer>();
		// Cleared before the start tap, so no wave appears until a test sets it again.
		gm.SE.CanSpawn = false;
		Host.Tap(640, 360);
		Host.Run(1.2f);
		return gm;
	}

	internal static GameObject Drop(string prefab, float dx = 0, float dy = 0, int frames = 2)
	{
		// Placed relative to the plane, so a zero offset lands on it. The frames let the collision
		// and its effects play out before the caller checks. Passing 0 frames lets many copies be
		// placed before one shared frame.
		Vector3 at = Find<GameMangaer>().MovingObject.transform.position + new Vector3(dx, dy, 0);
		GameObject go = (GameObject)Object.Instantiate(Prefabs.Get(prefab), at, Quaternion.identity);
		Host.Frames(frames);
		return go;
	}

	// Shots fired in the time: shots still at the guns' muzzle (x -3.8) after a frame were fired in it.
	internal static int Shots(float seconds)
	{
		int n = 0;
		// Treats a second as 50 frames, so 2 seconds is 100 frames.
		for (int i = 0; i < seconds * 50; i++)
		{
			Host.Frame();
			n += Host.SceneComponents().OfType<Bullet>().Count(b => b.gameObject.activeInHierarchy && Mathf.Abs(b.transform.position.x + 3.8f) < 0.01f);
		}
		return n;
	}

	static int Tagged(string tag)
	{
		// Counts the active objects that carry the tag, across the whole scene.
		return Host.SceneComponents().OfType<Transform>().Count(t => t.gameObject.activeInHierarchy && t.CompareTag(tag));
	}

	static float Y(GameMangaer gm) { return gm.MovingObject.transform.position.y; }

	/// <summary>
	/// One character per energy bar, left to right: 1 for active, 0 otherwise.
	/// </summary>
	static string Bars(GameMangaer gm) { return string.Concat(gm.EnergyBars.Select(b => b.activeSelf ? "1" : "0")); }

	static GameObject[] Marks(string name, int n)
	{
		// Empty objects registered as prefabs. Their spawned copies are named with the
		// two-character prefix, the index and "(Clone)", which SpawnEnemyDrawsTheLevelsWindows
		// parses.
		return Enumerable.Range(0, n).Select(i =>
		{
			GameObject g = new GameObject(name + i);
			Host.MarkPrefab(g);
			return g;
		}).ToArray();
	}

	[Fact]
	public void StageStart()
	{
		// With plane 2 owned and equipped with 3 lives, the game shows stage 1 with plane 2 and
		// its animation. After the start tap the plane stays hidden for 1.9 seconds. Within
		// another 0.5 it appears with the tap prompt and the game paused, and a second tap resumes
		// play and shows the game buttons.
		PlayerPrefs.SetInt("Plain2", 1);
		PlayerPrefs.SetInt("PlainType", 1);
		PlayerPrefs.SetInt("MaxLivesG2", 3);
		Load(1);
		Play("button ShopNewUI.LoadGameLevel", "wait 0.5");
		GameMangaer gm = Find<GameMangaer>();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("STAGE 1", gm.CurentLevelText.text);
		Assert.True(gm.Plain2.activeSelf && !gm.Plain1.activeSelf && gm.PlainsAnim[1].activeSelf && !gm.PlainsAnim[0].activeSelf);
		Assert.Equal(3, gm.PlaneLives);
		Host.Tap(640, 360);
		Host.Run(1.9f);
		Assert.False(gm.MovingObject.activeSelf || gm.TapScreen.activeSelf);
		Host.Run(0.5f);
		Assert.True(gm.MovingObject.activeSelf && gm.TapScreen.activeSelf && gm.Paused);
		Host.Tap(640, 360);
		Assert.False(gm.Paused || gm.TapScreen.activeSelf);
		Assert.True(gm.GameButtons.activeSelf);
	}

	[Fact]
	public void Flight()
	{
		// Holding for 2 seconds lifts the plane to its top clamp of 4.7, tilted 15 degrees.
		// Releasing drops it back to -4.5, tilted -15. Distance grows, its text shows the rounded
		// value, and both backgrounds scroll.
		GameMangaer gm = Fly();
		Assert.Equal(-4.5f, Y(gm));
		float d = gm.distance;
		Host.Press(640, 360);
		Host.Run(2);
		Assert.Equal(4.7f, Y(gm));
		Assert.Equal(15, gm.Plain[0].GetComponent<RoteatePlainInGame>().Rotate);
		Host.Release();
		Host.Run(2);
		Assert.Equal(-4.5f, Y(gm));
		Assert.Equal(-15, gm.Plain[0].GetComponent<RoteatePlainInGame>().Rotate);
		Assert.True(gm.distance > d);
		Assert.Equal("DISTANCE:" + Mathf.Round(gm.distance), gm.DistanceText.text);
		Assert.True(Find<Done_BGScroller>().transform.position.x < 0);
		Assert.True(Find<TextureOffset>().renderer.material.GetTextureOffset("_MainTex").x > 0);
	}

	[Fact]
	public void PlayerGuns()
	{
		// Fire rate 0.2 gives 8 to 10 shots in 2 seconds. With gun power 0.1, the first hit takes
		// the meteor from 0.5 to 0.4 lives; the loop waits up to 100 frames for that hit.
		PlayerPrefs.SetFloat("FireRateG1", 0.2f);
		PlayerPrefs.SetFloat("GunPowerG1", 0.1f);
		Fly();
		Assert.InRange(Shots(2), 8, 10);
		Meteorit m = Drop("Meteor1", 6).GetComponentInChildren<Meteorit>();
		for (int i = 0; i < 100 && m.Lives == 0.5f; i++)
			Host.Frame();
		Assert.Equal(0.4f, m.Lives, 4);
	}

	[Fact]
	public void EnemyWaves()
	{
		// Enabling spawn yields one wave and clears CanSpawn. The next wave appears only once the
		// first passes x -7.2, within three frames. The mega bomb then kills every active enemy of
		// that wave, each leaving a coin, and enemy fire appears within 2000 frames.
		PlayerPrefs.SetInt("MaxLivesG1", 5);
		PlayerPrefs.SetInt("MegaBombCount", 1);
		GameMangaer gm = Fly();
		gm.SE.CanSpawn = true;
		Host.Frame();
		Func<DestryClone[]> waves = () => Host.SceneComponents().OfType<DestryClone>().ToArray();
		DestryClone first = waves().Single();
		Assert.False(gm.SE.CanSpawn);
		while (first.transform.position.x > -7.2f)
		{
			Assert.Single(waves());
			Host.Frame();
		}
		Host.Frames(3);
		DestryClone next = waves().Single(w => w != first);
		SimpleEnemy[] enemies = next.GetComponentsInChildren<SimpleEnemy>().Where(e => e.gameObject.activeSelf).ToArray();
		Assert.NotEmpty(enemies);
		float x = next.transform.position.x;
		Host.Run(2);
		Assert.True(next.transform.position.x < x - 5);
		Play("button GameMangaer.MegaBombLaunch", "wait 1");
		Assert.Equal(enemies.Length, gm.kills);
		Assert.Equal(enemies.Length, Host.SceneComponents().Count(c => c is Transform && c.name == "Coin(Clone)" && c.gameObject.activeSelf));
		Assert.NotNull(GameObject.Find("ExplG(Clone)"));
		int i = 0;
		while (Tagged("EnemyBullet") == 0 && i++ < 2000)
			Host.Frame();
		Assert.True(Tagged("EnemyBullet") > 0);
	}

	[Fact]
	public void Pickups()
	{
		// With DoubleCoins, a coin is worth 2. The 5-second magnet pulls in a coin placed 2 ahead
		// and 1.5 up within a second, and switches off after 5.1 seconds in all. A second
		// MegaBombBonus leaves the count at 1, and the mega coin adds 5 here, taking 4 to 9.
		PlayerPrefs.SetInt("DoubleCoins", 1);
		GameMangaer gm = Fly();
		Drop("Coin");
		Assert.Equal(2, gm.Coins);
		Drop("MagnetBonus");
		Assert.True(gm.MagnetOn && gm.MagnetSlider.activeSelf);
		Assert.Equal(5, gm.MagnetTimeICO.maxValue);
		Drop("Coin", 2, 1.5f);
		Host.Run(1);
		Assert.Equal(4, gm.Coins);
		Host.Run(4.1f);
		Assert.False(gm.MagnetOn || gm.MagnetSlider.activeSelf);
		Drop("ShieldBonus");
		Assert.True(gm.ShieldOn && gm.Shield.activeSelf && gm.ShieldSlider.activeSelf);
		Drop("MegaBombBonus");
		Drop("MegaBombBonus");
		Assert.Equal(1, gm.MegaBombCount);
		Drop("MegaCoinBonus");
		Assert.Equal(9, gm.Coins);
	}

	[Fact]
	public void MegaBomb()
	{
		// Two presses in a row launch only one bomb and use one charge. A second later the
		// meteor's 0.5 lives have dropped by power 4 to -3.5. After 2.2 more seconds the last
		// charge can be used.
		PlayerPrefs.SetInt("MegaBombCount", 2);
		PlayerPrefs.SetInt("MegaBombPower", 4);
		GameMangaer gm = Fly();
		Meteorit m = Drop("Meteor1", 7, 4.5f).GetComponentInChildren<Meteorit>();
		Play("button GameMangaer.MegaBombLaunch", "button GameMangaer.MegaBombLaunch");
		Assert.Single(Host.SceneComponents().OfType<global::MegaBomb>());
		Assert.Equal(1, gm.MegaBombCount);
		Host.Run(1);
		Assert.Equal(-3.5f, m.Lives);
		Host.Run(2.2f);
		Play("button GameMangaer.MegaBombLaunch");
		Assert.Equal(0, gm.MegaBombCount);
	}

	[Fact]
	public void Lives()
	{
		// With 3 lives, a bullet leaves 2. The first five bars show the remaining lives; of the
		// second five, the three slots for a maximum of 3 light their last one for the life lost.
		// A meteor costs one more life, and an enemy set ends the run with every bar off.
		PlayerPrefs.SetInt("MaxLivesG1", 3);
		GameMangaer gm = Fly();
		Drop("EnemyBullet");
		Assert.Equal("1100000100", Bars(gm));
		Drop("Meteor1");
		Assert.Equal(1, gm.PlaneLives);
		Drop("EnemySet0", 0, 3.5f);
		Assert.Equal(0, gm.PlaneLives);
		Assert.Equal("0000000000", Bars(gm));
	}

	[Fact]
	public void Missions()
	{
		// Two mega coins worth 20 each give 40 coins and complete the mission's first step: 50
		// score, Mis2Data 1 and a printed completion line.
		PlayerPrefs.SetInt("MegaCoinValue", 20);
		GameMangaer gm = Fly();
		int score = gm.score;
		Drop("MegaCoinBonus");
		Drop("MegaCoinBonus", 0.5f);
		Assert.Equal(40, gm.Coins);
		Assert.Equal(score + 50, gm.score);
		Assert.Equal(1, PlayerPrefs.GetInt("Mis2Data"));
		Assert.Contains("Mission2Complite1", Host.Printed);
	}

	[Fact]
	public void DeathAndEndScreen()
	{
		// One bullet ends this run, and the end screen shows after 2.1 seconds. The coin joins the
		// saved balance (100 to 101), kills read 0 against a record of 5, and with no earlier
		// distance record the best equals this run's distance. Two seconds later the distance
		// record is saved and only its new-high marker shows.
		PlayerPrefs.SetInt("CoinsScore", 100);
		PlayerPrefs.SetInt("KillRecord", 5);
		GameMangaer gm = Fly();
		ShopNewUI shop = gm.Shop;
		Drop("Coin");
		Drop("EnemyBullet");
		Host.Run(2.1f);
		Assert.True(shop.EndScreen.activeSelf && gm.NewShopObj.activeSelf);
		Assert.Equal(101, PlayerPrefs.GetInt("CoinsScore"));
		Assert.Equal("Earned Coins: 1", shop.EarnedCoins.text);
		Assert.Equal("Kills: 0", shop.Kills.text);
		Assert.Equal("Best: 5", shop.KillsRecord.text);
		string d = "" + Mathf.Round(gm.distance);
		Assert.Equal("Distance: " + d, shop.Distance.text);
		Assert.Equal("Best: " + d, shop.DistanceRecord.text);
		Host.Run(2);
		Assert.Equal(gm.distance, PlayerPrefs.GetFloat("DistanceRecord"));
		Assert.Equal(5, PlayerPrefs.GetInt("KillRecord"));
		Assert.True(shop.NewHighDistance.activeSelf && !shop.NewHighKills.activeSelf);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void Revive(int gun)
	{
		// 500 coins buy a revive in the menu. The bullet hides the plane; within 2 seconds it
		// returns with the same gun and 1 life at a height of 1.5 to 2, without the end screen,
		// and Cont is used up.
		PlayerPrefs.SetInt("CoinsScore", 500);
		PlayerPrefs.SetInt("GunType", gun);
		GameMangaer gm = Fly("button ShopNewUI.ContBuy");
		ItemTaker plane = Find<ItemTaker>();
		Drop("EnemyBullet");
		Assert.False(gm.Plain[0].activeSelf);
		Host.Run(2);
		Assert.True(gm.Plain[0].activeSelf);
		Assert.True(plane.Gun1.activeSelf == (gun == 0) && plane.Gun2.activeSelf == (gun == 1));
		Assert.False(gm.Dead || gm.Shop.EndScreen.activeSelf);
		Assert.Equal(1, gm.PlaneLives);
		Assert.InRange(Y(gm), 1.5f, 2);
		Assert.Equal(0, PlayerPrefs.GetInt("Cont"));
	}

	[Fact]
	public void PauseMenuAndRestart()
	{
		// Pause stops the engine, shows the pause menu with its PausePOP animation and freezes the
		// distance; pressing it again resumes. MainMenuLoad returns to scene 1, and the game can
		// be loaded again from there.
		GameMangaer gm = Fly();
		Play("button GameMangaer.Pause");
		Assert.True(gm.Paused && gm.StopEngine && gm.PauseMenu.activeSelf && !gm.GameButtons.activeSelf);
		Assert.Equal("PausePOP", gm.PauseMenu.animation.played.Last());
		float d = gm.distance;
		Host.Run(1);
		Assert.Equal(d, gm.distance);
		Play("button GameMangaer.Pause", "wait 1");
		Assert.False(gm.Paused || gm.StopEngine || gm.PauseMenu.activeSelf);
		Assert.True(gm.GameButtons.activeSelf && gm.distance > d);
		Play("button GameMangaer.MainMenuLoad", "wait 0.5");
		Assert.Equal(1, Application.loadedLevel);
		Play("button ShopNewUI.LoadGameLevel", "wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, "#E", 0, 28, 0, 0)]
	[InlineData(5, "#E", 0, 28, 0, 3)]
	[InlineData(10, "#E", 0, 99, 0, 3)]
	[InlineData(20, "#E", 0, 109, 0, 3)]
	[InlineData(40, "#A", 0, 6, 0, 8)]
	[InlineData(60, "#A", 0, 6, 5, 8)]
	[InlineData(80, "#A", 0, 6, 5, 13)]
	[InlineData(100, "#A", 0, 6, 9, 13)]
	[InlineData(120, "#A", 0, 6, 9, 18)]
	[InlineData(140, "#A", 0, 6, 14, 18)]
	[InlineData(160, "#A", 0, 6, 14, 23)]
	[InlineData(161, "#A", 0, 6, 19, 23)]
	public void SpawnEnemyDrawsTheLevelsWindows(int level, string sets, int lo, int hi, int bossLo, int bossHi)
	{
		// The pools are swapped for markers. Each frame spawning is allowed again, and every
		// marker copy is parsed and destroyed, so the index ranges seen show the level's window.
		// Wide windows get 1000 frames instead of 300 so both ends are reached. Example: level 60
		// draws sets 0 to 6 from the full list and bosses 5 to 8; meteors come from 0 to 2 at
		// every level listed.
		PlayerPrefs.SetInt("CurrentLevel", level);
		SpawnEnemy se = Fly().SE;
		se.EnemySetsEasy = Marks("#E", 110);
		se.EnemyAll = Marks("#A", 7);
		se.Meteorits = Marks("#M", 3);
		se.BossSets = Marks("#B", 24);
		var seen = new Dictionary<string, List<int>>();
		for (int i = 0; i < (hi > 28 ? 1000 : 300); i++)
		{
			se.CanSpawn = se.CanSpawnBoss = true;
			Host.Frame();
			foreach (Transform t in Host.SceneComponents().OfType<Transform>().Where(t => t.name[0] == '#'))
			{
				string key = t.name.Substring(0, 2);
				if (!seen.ContainsKey(key))
					seen[key] = new List<int>();
				// Strips the two-character prefix and the seven characters of "(Clone)":
				// "#A5(Clone)" has length 10, so Substring(2, 1) gives 5.
				seen[key].Add(int.Parse(t.name.Substring(2, t.name.Length - 9)));
				Object.Destroy(t.gameObject);
			}
		}
		// A level draws from only one of the easy and full lists.
		Assert.False(seen.ContainsKey(sets == "#E" ? "#A" : "#E"));
		Assert.Equal(new[] { lo, hi, 0, 2, bossLo, bossHi }, new[] { seen[sets].Min(), seen[sets].Max(), seen["#M"].Min(), seen["#M"].Max(),
			seen["#B"].Min(), seen["#B"].Max() });
	}

	[Theory]
	[InlineData(14, 0, 0, 1)]
	[InlineData(30, 0, 1, 0.71)]
	[InlineData(40, 0, 1, 0.51)]
	[InlineData(54, 1, 1, 1)]
	[InlineData(70, 1, 2, 0.71)]
	[InlineData(80, 1, 2, 0.51)]
	[InlineData(94, 2, 2, 1)]
	[InlineData(110, 2, 3, 0.71)]
	[InlineData(120, 2, 3, 0.51)]
	[InlineData(134, 3, 3, 1)]
	[InlineData(150, 3, 4, 0.71)]
	[InlineData(160, 3, 4, 0.51)]
	[InlineData(161, 4, 4, 1)]
	public void EnemyCostumPicksTheTypeByLevel(int level, int low, int high, double share)
	{
		// Sixty copies of EnemySet3 are placed 40 units ahead with no frames between them, then
		// one frame runs. Each EnemyCostum's type is the index of its active Enemy child. All
		// types must lie in the level's range, and the share of the lower type must fall within
		// 0.08 of the expected share: level 30 gives types 0 or 1, about 71% of them type 0.
		PlayerPrefs.SetInt("CurrentLevel", level);
		Fly();
		GameObject[] sets = Enumerable.Range(0, 60).Select(i => Drop("EnemySet3", 40, 0, 0)).ToArray();
		Host.Frame();
		int[] types = sets.SelectMany(s => s.GetComponentsInChildren<EnemyCostum>()).Select(c => Array.FindIndex(c.Enemy, e => e.activeSelf)).ToArray();
		Assert.All(types, t => Assert.InRange(t, low, high));
		Assert.InRange(types.Count(t => t == low) / (double)types.Length, share - 0.08, share + 0.08);
	}

	[Theory]
	[InlineData(10, 0.5f, "Coin")]
	[InlineData(40, 1.5f, "Coin2")]
	[InlineData(80, 3, "Coin3")]
	[InlineData(120, 6, "Coin4")]
	[InlineData(180, 9, "Coin5")]
	[InlineData(181, 15, "Coin5")]
	public void MeteoritTiers(int level, float lives, string coin)
	{
		// The shield is picked up first. The meteor placed 4 ahead and 1.5 up is gone within a
		// second and leaves a coin; both its lives and the coin tier rise with level, so level 80
		// gives 3 lives and Coin3.
		PlayerPrefs.SetInt("CurrentLevel", level);
		Fly();
		Drop("ShieldBonus");
		Meteorit m = Drop("Meteor1", 4, 1.5f).GetComponentInChildren<Meteorit>();
		Assert.Equal(lives, m.Lives);
		Host.Run(1);
		// Unity's equality treats a destroyed object as null, so this checks that the meteor was
		// destroyed.
		Assert.True(m == null);
		Assert.NotNull(GameObject.Find(coin + "(Clone)"));
	}

	[Fact]
	public void MissionRewardComesOncePerRunAndTheNextRunTakesTheSavedStep()
	{
		// A mega coin worth 60 completes the first step once, for 50 score. The next run starts
		// from the saved step with mis2 at 40, rewards 100 and leaves Mis2Data 2. The check uses
		// the first run's starting score.
		PlayerPrefs.SetInt("MegaCoinValue", 60);
		GameMangaer gm = Fly();
		int score = gm.score;
		Drop("MegaCoinBonus");
		Assert.Equal(score + 50, gm.score);
		gm = Fly();
		Assert.Equal(40, Find<MissionManager>().mis2);
		Drop("MegaCoinBonus");
		Assert.Equal(score + 100, gm.score);
		Assert.Equal(2, PlayerPrefs.GetInt("Mis2Data"));
	}

	[Fact]
	public void TheLastMissionStepStaysSavedAndComesAgain()
	{
		// Starting at step 49, completing it leaves Mis2Data at 49, and the next run offers that
		// step again for 2500 score.
		PlayerPrefs.SetInt("Mis2Data", 49);
		PlayerPrefs.SetInt("MegaCoinValue", 1000);
		Fly();
		Drop("MegaCoinBonus");
		Assert.Equal(49, PlayerPrefs.GetInt("Mis2Data"));
		GameMangaer gm = Fly();
		int score = gm.score;
		Drop("MegaCoinBonus");
		Assert.Equal(score + 2500, gm.score);
	}

	[Fact]
	public void AnAngledEnemyShotKeepsItsCourseThroughAPause()
	{
		// EnemyBulletU, spawned from the pool at x 5, travels at (-6, 1.8). Pausing zeroes its
		// velocity, and unpausing restores the same angled velocity.
		Fly();
		GameObject shot = SmartPool.Spawn("EnemyBulletU");
		shot.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(new Vector3(-6, 1.8f, 0), shot.rigidbody.velocity);
		Play("button GameMangaer.Pause", "wait 0.1");
		Assert.Equal(Vector3.zero, shot.rigidbody.velocity);
		Play("button GameMangaer.Pause", "wait 0.1");
		Assert.Equal(new Vector3(-6, 1.8f, 0), shot.rigidbody.velocity);
	}

	[Theory]
	[InlineData(0, false, 1)]
	[InlineData(1, false, 2)]
	[InlineData(0, true, 1)]
	[InlineData(1, true, 2)]
	public void DoubleCoinsDoublesEachCoin(int doubled, bool shield, int coins)
	{
		// A coin counts 2 with DoubleCoins and 1 without, with or without the shield.
		PlayerPrefs.SetInt("DoubleCoins", doubled);
		GameMangaer gm = Fly();
		if (shield)
			Drop("ShieldBonus");
		Drop("Coin");
		Assert.Equal(coins, gm.Coins);
	}

	[Theory]
	[InlineData(5, 0, "1111100000")]
	[InlineData(5, 1, "1111000001")]
	[InlineData(5, 4, "1000001111")]
	[InlineData(4, 1, "1110000010")]
	[InlineData(4, 3, "1000001110")]
	[InlineData(3, 2, "1000001100")]
	[InlineData(2, 1, "1000001000")]
	[InlineData(1, 0, "1000000000")]
	public void EnergyBarsShowLivesOutOfTheMaximum(int max, int hits, string bars)
	{
		// The first five bars light one per remaining life. The last five hold max slots starting
		// at the sixth bar and light the last hits of them. Example: max 4 with 1 hit leaves 3
		// lives (111, then 00) and lights the fourth slot, the ninth bar: 1110000010.
		PlayerPrefs.SetInt("MaxLivesG1", max);
		GameMangaer gm = Fly();
		for (int i = 0; i < hits; i++)
			Drop("EnemyBullet");
		Assert.Equal(bars, Bars(gm));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TurningAtAClampStartsFromRest(bool top)
	{
		// After 3 seconds pinned at a clamp, reversing the input for 0.3 seconds leaves the plane
		// between the clamps, moving at a speed of magnitude 0.04 to 0.08.
		GameMangaer gm = Fly();
		if (top)
			Host.Press(640, 360);
		Host.Run(3);
		Assert.Equal(top ? 4.7f : -4.5f, Y(gm));
		if (top)
			Host.Release();
		else
			Host.Press(640, 360);
		Host.Run(0.3f);
		Assert.InRange(Y(gm), -4.45f, 4.65f);
		Assert.InRange(Math.Abs(gm.Speed), 0.04f, 0.08f);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 2)]
	public void ReviveComesOnceAndOnlyWhenBought(int cont, int deaths)
	{
		// Each pass waits out any revive delay, then a bullet kills the plane. Without Cont the
		// first death ends the run; with it, the second does.
		PlayerPrefs.SetInt("Cont", cont);
		GameMangaer gm = Fly();
		for (int i = 0; i < deaths; i++)
		{
			Assert.False(gm.Shop.EndScreen.activeSelf);
			Host.Run(2.1f);
			Drop("EnemyBullet");
			Host.Run(2.1f);
		}
		Assert.True(gm.Shop.EndScreen.activeSelf);
	}
}
