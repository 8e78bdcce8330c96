/*
 * The scenes as their inspectors set them: scene 0 (Logo) and one layout for scenes 1 (menu) and 2 (game).
 * World colliders sit at z 0; the game area's collider sits at z -5, in front of them, so a tap reaches it.
 * Fields that only need a blank object, text, slider or asset are filled by Fill; the rest is wired by hand.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Menu and Game share Layout; the game flag changes the shop flags, the boundary, where the shop
/// panel sits, the ad objects, and the menu's tip and gun.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The only field types, or array element types, that Fill will populate.
	/// </summary>
	static readonly Type[] blanks =
	{
		typeof(GameObject), typeof(Text), typeof(GUIText), typeof(Slider), typeof(Sprite), typeof(AudioClip), typeof(GUISkin)
	};

	public static void Logo()
	{
		// Canvas, then Logo, then Loading, which is hidden and stored in the Logo script.
		GameObject logo = Go("Logo", Go("Canvas", null).transform);
		GameObject loading = logo.AddComponent<Logo>().Loading = Go("Loading", logo.transform);
		loading.SetActive(false);
	}

	public static void Menu() { Layout(false); }

	public static void Game() { Layout(true); }

	static void Layout(bool game)
	{
		// Each laid-out scene makes its own SmartPool object from the pool list that Prefabs.Build
		// filled.
		Prefabs.Pools();
		GameObject cam = Go("MainCamera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		Camera main = cam.AddComponent<Camera>();
		main.orthographic = true;
		main.orthographicSize = 5;
		Camera bgCam = Go("BGCamera", null, 0, 0, -10).AddComponent<Camera>();
		bgCam.orthographic = false;
		bgCam.gameObject.AddComponent<RotateCamera>().TimeAnim = 2;
		IpadResize ipad = Go("IpadResize", null).AddComponent<IpadResize>();
		ipad.Orth = new[] { main, Go("UICamera", null, 0, 0, -10).AddComponent<Camera>() };
		// Each orthographic camera is paired by index with a perspective one; the UI camera's pair
		// is null.
		ipad.Persp = new[] { bgCam, null };

		GameObject scripts = Go("_Scripts", null);
		GameMangaer gm = scripts.AddComponent<GameMangaer>();
		SpawnEnemy se = scripts.AddComponent<SpawnEnemy>();
		BonusSpawn bs = scripts.AddComponent<BonusSpawn>();
		MissionManager mm = scripts.AddComponent<MissionManager>();
		TouchManager tm = scripts.AddComponent<TouchManager>();
		gm.SE = se;
		gm.TM = tm;
		gm.InShop = !game;
		gm.FrontSpeed = 1;
		gm.SpeedMultiply = 0.004f;
		gm.MaxSpeed = 6;
		gm.SpeedAfterDead = 0.05f;
		gm.MegaBomb = Prefabs.Get("MegaBomb");
		tm.GameM = gm;
		se.GM = gm;
		// Enemies spawn from x 11 and bosses from x 10.
		se.SpawnPoint = Go("SpawnPoint", null, 11);
		se.BossSP = Go("BossSP", null, 10);
		// Needs Prefabs.Build to have run, or the spawners get null arrays.
		Prefabs.WireSpawners(se, bs);
		mm.GM = gm;
		mm.mission1List = new Missions1[50];
		mm.mission2List = new Missions2[50];
		mm.mission3List = new Missions3[50];
		for (int k = 0; k < 50; k++)
		{
			// Mission k asks 500(k+1) distance, 20(k+1) coins and 10(k+1) kills; for k = 2 that is
			// 1500, 60 and 30, with rewards 300, 150 and 150.
			mm.mission1List[k] = new Missions1 { Dist = 500 * (k + 1), RevardDist = 100 * (k + 1) };
			mm.mission2List[k] = new Missions2 { Coins = 20 * (k + 1), RevardCoins = 50 * (k + 1) };
			mm.mission3List[k] = new Missions3 { Kills = 10 * (k + 1), RevardKills = 50 * (k + 1) };
		}

		GameObject area = tm.GameCol = Go("GameCol", null, 0, 0, -5);
		// Box gives a depth of 2, and this line thins it to 0.1; the game area keeps the default
		// tag.
		Box(area, 17.8f, 10, null).size = new Vector3(17.8f, 10, 0.1f);
		// The spawn trigger sits at x -8, the killing boxes at x -12 and 12.5, and the ground at y
		// -6.
		Box(Go("SpawnTrigger", null, -8), 0.5f, 20, "SpawnEnemy");
		Box(Go("KilingBox", null, -12), 1, 20, "KilingBox");
		Box(Go("KillPlin", null, 12.5f), 1, 20, "KillPlin");
		Box(Go("Ground", null, 0, -6), 24, 1, "Ground");
		// Around the play area and beyond KilingBox and KillPlin: what leaves it has left the game.
		if (game)
			Box(Go("Boundary", null), 27, 16, null).gameObject.AddComponent<Done_DestroyByBoundary>();

		// Planes, at x -5, parents all five planes and the shield, so they move as one.
		GameObject planes = gm.MovingObject = Go("Planes", null, -5);
		GameObject[] plane = new GameObject[5];
		gm.Plain = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			string n = "" + (i + 1);
			GameObject p = plane[i] = Go("Plain" + n, planes.transform);
			Box(p, 1.6f, 0.6f, "Plain");
			ItemTaker it = p.AddComponent<ItemTaker>();
			it.GM = gm;
			it.TM = tm;
			it.PlainNum = i;
			it.Expl = Prefabs.Get("PlaneExpl").GetComponent<ParticleSystem>();
			it.laserBlow = Prefabs.Get("LaserBlow");
			GameObject model = gm.Plain[i] = Go("Model", p.transform);
			model.AddComponent<SpriteRenderer>().sprite = new Sprite();
			model.AddComponent<RoteatePlainInGame>().GM = gm;
			it.CoinTakerCol = Go("CoinTaker", p.transform);
			// The 3 by 3 coin-taking collider starts disabled.
			Box(it.CoinTakerCol, 3, 3, "CoinTaker").enabled = false;
			it.CoinTakerCol.AddComponent<CoinTaker>().GM = gm;
			it.Gun1 = Go("Gun1", model.transform, 0.9f);
			SingleGun sg = it.Gun1.AddComponent<SingleGun>();
			// "G" + n matches the NumPlainBullet that Prefabs.Shot gives Bullet n.
			sg.GunName = "G" + n;
			sg.BulletName = "Bullet" + n;
			sg.ShootingPoint = Go("ShootingPoint", it.Gun1.transform, 0.3f);
			it.Gun2 = Go("Gun2", model.transform, 0.9f);
			DoubleGun dg = it.Gun2.AddComponent<DoubleGun>();
			dg.GunName = "G" + n;
			dg.Laser = Prefabs.Get("Bullet" + n);
			dg.DoubleLaser = Prefabs.Get("DoubleLaser" + n);
			dg.ShootingPointUp = Go("ShootingPointUp", it.Gun2.transform, 0.3f, 0.3f);
			dg.ShootingPointDown = Go("ShootingPointDown", it.Gun2.transform, 0.3f, -0.3f);
			// Only planes 4 and 5 (i = 3 and 4) get a machine gun, and it shoots from its own
			// position.
			if (i >= 3)
			{
				MachineGun mg = Go("MachineGun", model.transform, 0.9f, -0.2f).AddComponent<MachineGun>();
				mg.BulletName = "Bullet" + n;
				mg.ShootingPoint = mg.gameObject;
				mg.shootingSpeed = 0.1f;
				mg.maxBullet = 3;
				mg.ShootingPeriod = 2;
			}
			Go("Engine", p.transform, -0.9f).AddComponent<ParticleSystem>().gameObject.AddComponent<StopEngine>();
		}
		gm.Plain1 = plane[0];
		gm.Plain2 = plane[1];
		gm.Plain3 = plane[2];
		gm.Plain4 = plane[3];
		gm.Plain5 = plane[4];
		// The shield is a 2.5 by 2.5 box under Planes; it is hidden along with the HUD near the
		// end.
		gm.Shield = Go("Shield", planes.transform);
		Box(gm.Shield, 2.5f, 2.5f, "Shield");
		gm.Shield.AddComponent<ShieldDameg>().GM = gm;
		// Placed at x -5, the same as Planes.
		GameObject anim = gm.PlainAnim = Go("PlainAnim", null, -5);
		anim.AddComponent<Animation>().AddClip("StartPlainAnimation");
		anim.AddComponent<StopAnimation>();
		gm.PlainsAnim = new GameObject[5];
		for (int i = 0; i < 5; i++)
			(gm.PlainsAnim[i] = Go("PlainAnim" + (i + 1), anim.transform)).AddComponent<SpriteRenderer>();

		// The background sits at z 10 and Space at z 20, both behind the world at z 0.
		GameObject bg = Go("Background", null, 0, 0, 10);
		Done_BGScroller scroll = bg.AddComponent<Done_BGScroller>();
		scroll.GM = gm;
		scroll.scrollSpeed = 1;
		scroll.tileSizeZ = 20;
		gm.Stars1 = Go("Stars1", bg.transform).AddComponent<ParticleSystem>();
		gm.Stars2 = Go("Stars2", bg.transform).AddComponent<ParticleSystem>();
		gm.Stars3 = Go("Stars3", bg.transform).AddComponent<ParticleSystem>();
		Go("Dust", bg.transform).AddComponent<ParticleSystem>().gameObject.AddComponent<ParticlePause>();
		Rotate planet = Go("Planet", bg.transform, 5, 2).AddComponent<Rotate>();
		planet.y = true;
		planet.RotateSpeed = 0.1f;
		Go("Space", null, 0, 0, 20).AddComponent<Renderer>().gameObject.AddComponent<TextureOffset>().scrollSpeed = 0.05f;

		Transform ui = Go("Canvas", null).transform;
		GameObject menu = gm.BGmenu = Go("BGmenu", ui);
		GameObject hud = gm.GameButtons = Go("GameButtons", ui);
		gm.CoinsScoreText = Ui<Text>("CoinsScoreText", hud.transform);
		gm.DistanceText = Ui<Text>("DistanceText", hud.transform);
		gm.MegaBomnNumText = Ui<Text>("MegaBombText", hud.transform);
		gm.ShieldTimeICO = Ui<Slider>("ShieldSlider", hud.transform);
		// The slider component and its object are kept in separate fields.
		gm.ShieldSlider = gm.ShieldTimeICO.gameObject;
		gm.ShieldICO = Go("ShieldICO", hud.transform);
		gm.MagnetTimeICO = Ui<Slider>("MagnetSlider", hud.transform);
		gm.MagnetSlider = gm.MagnetTimeICO.gameObject;
		gm.MagnetICO = Go("MagnetICO", hud.transform);
		// Ten null entries; Fill later gives each one a placeholder named EnergyBars0 to
		// EnergyBars9 under the HUD.
		gm.EnergyBars = new GameObject[10];
		gm.TapScreen = Go("TapScreen", ui);
		gm.Danger = Go("Danger", ui);
		gm.DangerText = Ui<Text>("DangerText", gm.Danger.transform);
		gm.CurrentLevelStartAnim = Go("StageStart", ui);
		gm.CurrentLevelStartAnim.AddComponent<Animator>();
		gm.CurentLevelText = Ui<Text>("StageText", gm.CurrentLevelStartAnim.transform);
		gm.PauseMenu = Go("PauseMenu", ui);
		gm.PauseMenu.AddComponent<Animation>().AddClip("PausePOP");
		// The callback hides the pause menu once t reaches 0.3.
		gm.PauseMenu.animation.AddClip("PausePOU", 0.3f, (menu, t) => menu.SetActive(t < 0.3f));
		gm.PauseMenu.SetActive(false);
		gm.NewShopObj = Go("NewShop", ui);
		Go("PlayAgain", gm.NewShopObj.transform);
		Go("MainMenu", gm.NewShopObj.transform);

		GameObject shopObj = Go("ShopNewUI", null);
		ShopNewUI shop = gm.Shop = shopObj.AddComponent<ShopNewUI>();
		Price price = shop.Price = shopObj.AddComponent<Price>();
		PlainsInMainMenu pimm = shop.PIMM = shopObj.AddComponent<PlainsInMainMenu>();
		shop.GM = gm;
		shop.ItsGameLevel = game;
		shop.InShop = !game;
		pimm.Planes = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject mp = pimm.Planes[i] = Go("MenuPlane" + (i + 1), menu.transform);
			mp.transform.eulerAngles = new Vector3(0, -45, 0);
			mp.AddComponent<SpriteRenderer>().sprite = new Sprite();
			mp.AddComponent<PlaneRotateInMenu>().RotateSpeed = 1;
			Go("Engine", mp.transform, -0.9f).AddComponent<ParticleSystem>().gameObject.AddComponent<StopEngMainM>();
		}
		shop.ShopButtonsGUI = Go("ShopButtons", ui);
		Go("Play", shop.ShopButtonsGUI.transform);
		shop.PauseButton = Go("PauseButton", ui);
		// In the game the shop panel hangs under NewShop; in the menu it hangs straight under
		// Canvas. It is stored as both Shop and ShopObj.
		GameObject panel = shop.Shop = shop.ShopObj = Go("Shop", game ? gm.NewShopObj.transform : ui);
		shop.CoinsText = Ui<GUIText>("CoinsText", ui);
		shop.LoadingPop = Go("LoadingPop", ui);
		shop.LoadingPop.AddComponent<Animation>().AddClip("Loading");
		shop.EndScreen = Go("EndScreen", ui);
		// ends and clips are parallel: object k is named ends[k] and gets clip clips[k].
		string[] ends = { "EarnedCoins", "Distance", "DistanceRecord", "Kills", "KillsRecord", "NewHighDistance", "NewHighKills" };
		string[] clips = { "Coins", "Distance", "DistanceRecord", "Kills", "KillRecord", "HighDistance", "HighKills" };
		shop.EndAnimationObjects = new GameObject[7];
		for (int k = 0; k < 7; k++)
		{
			GameObject e = shop.EndAnimationObjects[k] = Go(ends[k], shop.EndScreen.transform);
			e.AddComponent<Animation>().AddClip(clips[k]);
			if (k < 5)
				typeof(ShopNewUI).GetField(ends[k]).SetValue(shop, e.AddComponent<Text>());
		}
		shop.NewHighDistance = shop.EndAnimationObjects[5];
		shop.NewHighKills = shop.EndAnimationObjects[6];
		shop.ADShow = Go("ADSshow", null);
		shop.ADShow.SetActive(false);
		shop.ADShow.AddComponent<ADSshow>();
		shop.ADS = Go("ADS", null);
		shop.ADS.SetActive(false);
		shop.ADS.AddComponent<ADS>();
		Go("ADSload", null).AddComponent<ADSload>().gameObject.SetActive(game);
		Go("ADShideBanner", null).AddComponent<ADShideBanner>().gameObject.SetActive(game);
		shop.BuyButtons = new GameObject[5];
		shop.UpdateButtons = new GameObject[5];
		shop.EquipButtons = new GameObject[5];
		shop.Equiped = new GameObject[5];
		shop.UpdateOFF = new GameObject[5];
		shop.PlanePrice = new GameObject[5];
		shop.AfterLevel = new GameObject[3];
		shop.LineSprites = new Sprite[7];
		// Six zeros each, left for the shop script to fill.
		shop.EnergyNum = new int[6];
		shop.FireRateNum = new int[6];
		shop.PowerLineNum = new int[6];
		shop.GunPowerPrice = new[] { 0, 150, 300, 450, 600, 750 };
		shop.FireRatePrice = new[] { 0, 100, 200, 300, 400, 500 };
		shop.EnergyPrice = new[] { 0, 1000, 1500, 2000, 2500, 3000 };
		shop.MagnetPrice = shop.ShieldPrice = shop.MegaCoinPrice = shop.MegaBombPrice = 250;
		// Arrays already set keep their length (5, 3 or 7) and get placeholders for null entries;
		// null arrays become six. Placeholders go under the shop panel.
		Fill(shop, panel.transform);
		// These entries for plane 1 exist only because Fill has just made them, so they must be
		// hidden after it.
		foreach (GameObject owned in new[] { shop.BuyButtons[0], shop.UpdateOFF[0], shop.PlanePrice[0] })
			owned.SetActive(false);
		for (int n = 1; n <= 5; n++)
		{
			// For n = 2, gun power costs 600, 1200, 2400, 4800, 9600 and then 777.
			typeof(Price).GetField("GunPowerPricePlane" + n).SetValue(price, Ladder(300 * n, 5));
			typeof(Price).GetField("FireRatePricePlane" + n).SetValue(price, Ladder(200 * n, 5));
			// The steps run 0, 1, 1, 2, 3 by plane, so plane 1's energy price is just {777} and
			// plane 5's is 5000, 10000, 20000, 777.
			typeof(Price).GetField("EnergyPricePlane" + n).SetValue(price, Ladder(1000 * n, new[] { 0, 1, 1, 2, 3 }[n - 1]));
		}
		// All four bonus fields share one array instance.
		price.MegaBombPrice = price.MagnetPrice = price.ShieldPrice = price.MegaCoinPrice = Ladder(500, 5);
		// Runs after the hand wiring, so it fills only the fields still empty.
		Fill(gm, hud.transform);

		RealBuy buy = Go("RealBuy", null).AddComponent<RealBuy>();
		Fill(buy, panel.transform);
		Go("RateThisApp", null).AddComponent<RateThisApp>().Button = Go("RateButton", panel.transform);
		GameObject click = Go("AudioMenu", null);
		click.AddComponent<AudioSource>();
		// A null parent puts the placeholders at the scene root.
		Fill(click.AddComponent<AudioMenu>(), null);
		GameObject dev = Go("Developer", null);
		dev.AddComponent<DESTROY_PREFS>().enabled = false;
		dev.AddComponent<GetMoney>();
		dev.AddComponent<SetLevel>().Level = 10;
		Shop old = Go("OldShop", null).AddComponent<Shop>();
		old.enabled = false;
		old.GM = gm;
		old.CoinsText = Ui<GUIText>("OldShopCoins", old.transform);
		Fill(old, old.transform);
		// Hidden after Fill, which may have put placeholders under some of these objects.
		foreach (GameObject h in new[] { hud, gm.TapScreen, gm.Danger, gm.NewShopObj, gm.Shield, shop.LoadingPop, shop.EndScreen })
			h.SetActive(false);
		if (!game)
		{
			// At z -6 the tip lies in front of the game area's collider at z -5.
			GameObject tip = Go("Tip", ui, 7, 4, -6);
			Box(tip, 3, 1.5f, null);
			tip.AddComponent<DespawnOnClick>();
			GameObject gun = Go("MenuGun", menu.transform, 8, 3);
			gun.transform.eulerAngles = new Vector3(0, -90, 0);
			gun.AddComponent<AudioSource>().clip = new AudioClip();
			Done_WeaponController w = gun.AddComponent<Done_WeaponController>();
			w.shot = Prefabs.Get("EnemyShot");
			w.shotSpawn = gun.transform;
			w.fireRate = 0.5f;
			w.delay = 0.2f;
		}
	}

	// Prices from a, doubling, with 777 (shown as FULL) after the last step.
	static int[] Ladder(int a, int steps)
	{
		// Ladder(500, 5) gives 500, 1000, 2000, 4000, 8000, 777; with steps 0 only 777 remains.
		int[] r = new int[steps + 1];
		for (int i = 0; i < steps; i++)
			r[i] = a << i;
		r[steps] = 777;
		return r;
	}

	static GameObject Go(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the scene root, so the position is then in world
		// space.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Ui<T>(string name, Transform parent) where T : Component
	{
		return Go(name, parent).AddComponent<T>();
	}

	static BoxCollider Box(GameObject go, float w, float h, string tag)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.isTrigger = true;
		// Depth 2, unlike the bosses' depth of 1; a null tag leaves the default.
		c.size = new Vector3(w, h, 2);
		if (tag != null)
			go.tag = tag;
		return c;
	}

	// Every still-null public field of a blank type (or array of one) gets a placeholder named after it: a
	// child of parent (with a SpriteRenderer and an Animation for an object), or a plain asset. A null array
	// gets six entries.
	static void Fill(Component c, Transform parent)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Fields whose type is not in blanks are left alone.
			if (Array.IndexOf(blanks, t) < 0)
				continue;
			if (!f.FieldType.IsArray)
			{
				// The cast makes the check use Unity's Object equality, so a destroyed object also
				// counts as empty.
				if ((Object)f.GetValue(c) == null)
					f.SetValue(c, Blank(t, f.Name, parent));
				continue;
			}
			// An existing array keeps its length; only a null one is created, with six entries.
			Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(t, 6);
			for (int i = 0; i < a.Length; i++)
				if ((Object)a.GetValue(i) == null)
					a.SetValue(Blank(t, f.Name + i, parent), i);
			// Written back so that a newly made array reaches the field.
			f.SetValue(c, a);
		}
	}

	static object Blank(Type t, string name, Transform parent)
	{
		// Sprites, audio clips and skins are made as bare named assets; components and GameObjects
		// get their own child object under parent.
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{
			Object o = (Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}
		GameObject go = Go(name, parent);
		if (t != typeof(GameObject))
			return go.AddComponent(t);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animation>();
		return go;
	}
}
