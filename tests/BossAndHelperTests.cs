/*
 * Drives scene 1 through HostTest's command player and the Host clock to check boss fights, their
 * coin pay and the stage that follows, plus the small motion, cleanup and pause-aware scripts.
 * Most tests start with Fly, which starts a level and gives the plane 99 lives, and ToBoss adds a
 * gun power preference and an optional boss prefab before pressing the Boss button. Put drops a
 * named prefab at a point so its transform or body can be read a few frames later. HostTest resets
 * the host and seeds Random with 1 before each test, so every run sees the same random sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BossAndHelperTests : HostTest
{
	static void Fly()
	{
		Load(1);
		Play("button ShopNewUI.LoadGameLevel", "wait 3", "tap 640 360", "wait 0.1", "set GameMangaer.PlaneLives 99");
	}

	static GameObject Put(string name, float x, float y)
	{
		// The prefab spawns unrotated at z 0.
		return (GameObject)Object.Instantiate(Prefabs.Get(name), new Vector3(x, y, 0), Quaternion.identity);
	}

	static GameMangaer ToBoss(string boss, float power = 100)
	{
		// Written before Fly loads the scene. The Taran tests pass 0.01 so the boss outlasts the
		// plane's fire while they drive it by hand.
		PlayerPrefs.SetFloat("GunPowerG1", power);
		Fly();
		GameMangaer gm = Find<GameMangaer>();
		// With null the scene's own BossSets stay; otherwise the list holds only the named prefab,
		// so that boss is the one that comes.
		if (boss != null)
			gm.SE.BossSets = new[] { Prefabs.Get(boss) };
		Play("button GameMangaer.Boss");
		return gm;
	}

	static bool Wave()
	{
		// Any DestryClone right of x 5 counts as an incoming wave; the stage checks use this to
		// see whether spawning has resumed.
		return Object.FindObjectsOfType(typeof(DestryClone)).Any(d => ((DestryClone)d).transform.position.x > 5);
	}

	static void StageTwo(GameMangaer gm)
	{
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("STAGE 2", gm.CurentLevelText.text);
		Assert.True(gm.CurrentLevelStartAnim.activeSelf);
		Assert.False(Wave());
		// While the STAGE 2 banner is up no wave exists; 3.2 seconds later one must have come in.
		Host.Run(3.2f);
		Assert.True(Wave());
	}

	[Fact]
	public void BossFights()
	{
		PlayerPrefs.SetFloat("FireRateG1", 0.2f);
		GameMangaer gm = ToBoss(null);
		Play("wait 3.5");
		Assert.True(GameObject.Find("Boss1(Clone)") != null);
		Play("wait 6", "hold 200 360", "wait 2", "release", "wait 2");
		Assert.False(gm.BossFight);
		Assert.Equal(0, gm.Coins);
		Assert.InRange(gm.DistanceToBoss - gm.distance, 290, 700);
		StageTwo(gm);
	}

	[Fact]
	public void MotionHelpers()
	{
		Fly();
		GameObject blast = Put("MegaBlast", 0, -4), laser = Put("DoubleLaser1", -3, 2), shot = Put("EnemyShot", -30, 3);
		GameObject set = Put("EnemySet9", 30, 0), rock = Put("Meteor1", 30, 10), bullet = Put("Bullet1", -3, -2);
		Put("Station", 30, -10);
		Transform planet = Find<Rotate>().transform, rotor = Find<StationRotate>().transform;
		float y = planet.eulerAngles.y;
		Host.Frames(5);
		// Five frames turn the planet 0.5 degrees, checked to three decimals; the next two lines
		// expect 50 and 5 degrees over the same frames.
		Assert.Equal(y + 0.5f, planet.eulerAngles.y, 3);
		Assert.Equal(50, bullet.transform.Find("Model").eulerAngles.z, 3);
		Assert.Equal(5, rotor.eulerAngles.z, 3);
		Vector3 e = Find<RotateCamera>().transform.eulerAngles;
		// Angles come back through Repeat into 0 to 360, so a slight turn the other way would read
		// near 360; the upper bound of 2 therefore demands a small positive turn on every axis.
		Assert.All(new[] { e.x, e.y, e.z }, v => Assert.InRange(v, 1e-4f, 2));
		Assert.Equal(new Vector3(1.5f, -4, 0), blast.transform.position);
		Assert.Equal(new Vector3(-1.75f, 2, 0), laser.transform.position);
		Assert.Equal(90, laser.transform.eulerAngles.z, 3);
		Assert.Equal(new Vector3(0, 0, 6), shot.rigidbody.velocity);
		Assert.InRange(rock.GetComponentInChildren<Done_RandomRotator>().rigidbody.angularVelocity.magnitude, 1e-4f, 2);
		Assert.Equal(new Vector3(-3.5f, 0, 0), set.rigidbody.velocity);
	}

	[Fact]
	public void CleanUpHelpers()
	{
		Load(1);
		GameObject tip = GameObject.Find("Tip");
		Play("wait 0.1", "tap 1144 648");
		// == null is true once the engine has destroyed the object, so the tap removed the tip.
		Assert.True(tip == null);
		Play("button ShopNewUI.LoadGameLevel", "wait 3", "tap 640 360", "wait 0.1");
		GameObject expl = Put("PlaneExpl", 0, 0), shot = Put("EnemyShot", 0, -6), angled = SmartPool.Spawn("EnemyBulletU");
		angled.transform.position = new Vector3(0, 7.5f, 0);
		GameObject blow = Put("LaserBlow", 0, 2), hit = SmartPool.Spawn("Hit1");
		Host.Run(0.4f);
		Assert.True(shot == null);
		Assert.False(hit.activeSelf);
		Assert.False(blow.transform.Find("Model").gameObject.activeSelf);
		// The pooled Hit1 is only inactive and still exists, but the pooled EnemyBulletU placed at
		// y 7.5 is gone entirely, as is the shot at y -6.
		Assert.True(blow != null && expl != null && angled == null);
		Host.Run(2);
		Assert.True(blow == null && expl == null);
	}

	[Fact]
	public void PauseAwareEffects()
	{
		Load(1);
		Host.Frames(2);
		// Before the level starts, the intro animation is frozen at speed 0 and both particle
		// systems are paused.
		Assert.Equal(0, GameObject.Find("PlainAnim").animation["StartPlainAnimation"].speed);
		Assert.True(Find<StopEngMainM>().particleSystem.isPaused);
		Assert.True(Find<ParticlePause>().particleSystem.isPaused);
		Play("button ShopNewUI.LoadGameLevel", "wait 3", "tap 640 360");
		Put("EnemySet0", 8, 0);
		Host.Run(1.5f);
		ParticleSystem dust = Find<ParticlePause>().particleSystem, engine = Find<StopEngine>().particleSystem;
		Animation fly = Find<EnemyAnimationTimer>().Target.animation;
		Assert.Contains("Fly", fly.played);
		// Each pass checks the state before pressing Pause: running, then paused after one press,
		// then running after two; the third press leaves the game paused unchecked.
		foreach (bool on in new[] { true, false, true })
		{
			Assert.True(engine.isPlaying == on && dust.isPaused != on && fly["Fly"].speed == (on ? 1 : 0));
			Play("button GameMangaer.Pause");
		}
	}

	[Fact]
	public void WeaponController()
	{
		Load(1);
		GameObject gun = Find<Done_WeaponController>().gameObject;
		Host.Run(1.6f);
		Done_Mover[] shots = Object.FindObjectsOfType(typeof(Done_Mover)).Cast<Done_Mover>().ToArray();
		Assert.Equal(3, shots.Length);
		Assert.All(shots, s => Assert.Equal(new Vector3(-6, 0, 0), s.rigidbody.velocity));
		// One sound per shot: three shots in 1.6 seconds, each moving at -6 on x.
		Assert.Equal(3, gun.audio.played.Count);
	}

	[Theory]
	[InlineData("Boss3Main", 0, 300)]
	[InlineData("Boss3Main", 1, 600)]
	[InlineData("BossLazer", 0, 500)]
	[InlineData("BossLazer", 1, 1000)]
	[InlineData("BossMeteor", 0, 700)]
	[InlineData("BossMeteor", 1, 1400)]
	[InlineData("BossTaran", 0, 900)]
	[InlineData("BossTaran", 1, 1800)]
	[InlineData("Station", 0, 500)]
	[InlineData("Station", 1, 1000)]
	public void EachBossBeatenPaysItsColourAndOpensTheNextStage(string boss, int doubled, int coins)
	{
		// With DoubleCoins 1 each boss pays twice its plain amount, for example Boss3Main 300
		// becomes 600.
		PlayerPrefs.SetInt("DoubleCoins", doubled);
		GameMangaer gm = ToBoss(boss);
		Play("wait 3.5");
		GameObject b = GameObject.Find(boss + "(Clone)");
		// At most 20 rounds of 0.5 seconds, ten seconds of play. Each round puts a Bullet1 at x 2,
		// level with every enabled and active collider tagged Boss or Station, and the loop stops
		// as soon as BossFight ends.
		for (int i = 0; i < 20 && gm.BossFight; i++)
		{
			foreach (Collider c in b.GetComponentsInChildren<Collider>())
				if (c.enabled && c.gameObject.activeInHierarchy && (c.CompareTag("Boss") || c.CompareTag("Station")))
					SmartPool.Spawn("Bullet1").transform.position = new Vector3(2, c.transform.position.y, 0);
			Host.Run(0.5f);
		}
		Assert.Equal(coins, gm.Coins);
		Assert.InRange(gm.DistanceToBoss - gm.distance, 490, 700);
		StageTwo(gm);
	}

	[Fact]
	public void DangerShowsThirtyBeforeTheBossAndNoWaveComesDuringTheFight()
	{
		GameMangaer gm = ToBoss(null);
		// Stepping one frame at a time brackets the warning: it is still off at 31 units from the
		// boss and on by 29.
		while (gm.DistanceToBoss - gm.distance > 31)
			Host.Frame();
		Assert.False(gm.Danger.activeSelf || gm.SE.PrepareForBoss);
		while (gm.DistanceToBoss - gm.distance > 29)
			Host.Frame();
		Assert.True(gm.Danger.activeSelf && gm.SE.PrepareForBoss);
		Assert.False(gm.SE.CanSpawn);
		Play("wait 3");
		Assert.False(gm.Danger.activeSelf);
		Assert.True(gm.BossFight);
		// CanSpawn is forced on during the fight to show that no wave comes even then.
		gm.SE.CanSpawn = true;
		Play("wait 1");
		Assert.False(Wave());
	}

	[Fact]
	public void BossTaranRamsThePlaneAtItsHeightAndTakesUpItsGunsAgain()
	{
		GameMangaer gm = ToBoss("BossTaran", 0.01f);
		Play("wait 6");
		BossTaran t = Find<BossTaran>();
		// A zero Timer starts the ram on the next frame, which stows the guns and disables ME.
		t.Timer = 0;
		Host.Frame();
		Assert.False(t.Guns[0].activeSelf || t.ME.enabled);
		// The boss is lined up with the plane's height so the ram costs exactly one life within 3
		// seconds.
		t.transform.position = new Vector3(t.transform.position.x, gm.MovingObject.transform.position.y, 0);
		int lives = gm.PlaneLives;
		Host.Run(3);
		Assert.Equal(lives - 1, gm.PlaneLives);
		t.Timer = 15;
		Host.Run(5.5f);
		Assert.True(t.Guns[0].activeSelf && t.ME.enabled);
		// After Timer 15 and 5.5 seconds the guns are back and the boss has returned to x 5,
		// checked to one decimal.
		Assert.Equal(5, t.transform.position.x, 1);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ABeatenBossTaranTakesUpNoGunAgain(bool ramming)
	{
		ToBoss("BossTaran", 0.01f);
		Play("wait 6");
		BossTaran t = Find<BossTaran>();
		if (ramming)
		{
			t.Timer = 0;
			Host.Run(4);
		}
		Play("set BossTaran.Lives 0", "wait 4.6");
		Assert.DoesNotContain(t.Guns, g => g.activeSelf);
		if (ramming)
			Assert.False(t.ME.enabled || t.collider.enabled);
	}

	[Theory]
	[InlineData(0, "345")]
	[InlineData(1, "0178")]
	[InlineData(2, "01234")]
	[InlineData(3, "45678")]
	[InlineData(4, "048")]
	[InlineData(5, "01478")]
	[InlineData(6, "01278")]
	[InlineData(7, "01678")]
	[InlineData(8, "23456")]
	public void BossLazerFiresItsPatternForSixSeconds(int pattern, string lit)
	{
		Fly();
		BossLazer l = Put("BossLazer", 4, 0).GetComponent<BossLazer>();
		Host.Frame();
		l.LazerSet = pattern;
		// Setting timer to LazerTime makes the pattern fire on the next frame.
		l.timer = l.LazerTime;
		Host.Frame();
		// Indices of the lit lasers joined into one string, for example pattern 4 lights lasers 0,
		// 4 and 8 and gives "048".
		Assert.Equal(lit, string.Concat(Enumerable.Range(0, 9).Where(i => l.Lazers[i].activeInHierarchy)));
		Assert.True(l.Shield.activeSelf && !l.Guns[0].activeSelf);
		Assert.Contains(l.LazerCharge, l.audio.played);
		Host.Run(6.1f);
		Assert.True(!l.Shield.activeSelf && l.Guns[0].activeSelf && !l.lazerson && l.set.activeSelf);
		// Both animations played in this exact order.
		Assert.Equal(new[] { "BossLazerSet1", "BossLazerSet1Out" }, l.animation.played);
		Host.Run(0.5f);
		Assert.False(l.set.activeSelf);
	}

	[Fact]
	public void BossLazerDrawsEachOfItsNinePatterns()
	{
		Fly();
		// Select is lazy, so the 60 lazers are spawned, run one frame and destroyed only while
		// Assert.Equal walks the sequence; with seed 1, those 60 draws must cover all nine
		// patterns, 0 to 8.
		var drawn = Enumerable.Range(0, 60).Select(i =>
		{
			BossLazer l = Put("BossLazer", 4, 0).GetComponent<BossLazer>();
			Host.Frame();
			Object.Destroy(l.gameObject);
			return l.LazerSet;
		}).Distinct().OrderBy(s => s);
		Assert.Equal(Enumerable.Range(0, 9), drawn);
	}
}
