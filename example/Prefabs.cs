/*
 * The prefabs and pools of the game scene, as the project's assets would hold them: every name the scripts
 * spawn by SmartPool.Spawn, every prefab they instantiate from a field, the 100 enemy sets, the meteors, the
 * four bonuses and the 24 boss sets. Art and sound are blank placeholders.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Build fills the name table, the pool list and the set arrays that Get, Pools and WireSpawners
/// read, so it must run before them.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// Prefab by name; Root adds to it, and a later entry with the same name replaces the earlier
	/// one.
	/// </summary>
	static readonly Dictionary<string, GameObject> all = new Dictionary<string, GameObject>();
	/// <summary>
	/// Prefabs made with pool true; Pools gives each of them a SmartPool.
	/// </summary>
	static readonly List<GameObject> pooled = new List<GameObject>();
	static readonly string[] colors = { "Green", "Yellow", "Red", "Violet", "Blue" };
	static readonly string[] coins = { "Coin", "Coin2", "Coin3", "Coin4", "Coin5" };
	static GameObject[] sets, meteors, bonuses, bossSets;

	/// <summary>
	/// Returns null for a name that was never built, since TryGetValue leaves the out value at its
	/// default.
	/// </summary>
	public static GameObject Get(string name)
	{
		GameObject go;
		all.TryGetValue(name, out go);
		return go;
	}

	public static void Build()
	{
		// Clearing lets Build run again without the previous run's entries.
		all.Clear();
		pooled.Clear();
		Effect("PlaneExpl", 2, false);
		foreach (string c in colors)
			Effect("Expl" + c[0], 1, true);
		foreach (string e in new[] { "MeteorExpl", "CoinParticle", "MagnetParticle", "ShieldParticle", "MegaBombParticle", "MegaCoinParticle" })
			Effect(e, 0.5f, true);
		// Built before the enemy bullets because they store it, and because Angled fetches it by
		// name with Get.
		GameObject lb = Root("LaserBlow", null, false);
		LaserBlow l = lb.AddComponent<LaserBlow>();
		l.timer = 0.2f;
		l.timerForSound = 1;
		l.LaserBlowSprite = Model(lb);
		lb.AddComponent<AudioSource>().clip = new AudioClip();

		for (int i = 1; i <= 5; i++)
		{
			Effect("Hit" + i, 0.3f, true);
			// Bullet i gets NumPlainBullet "G" + i, the same text the planes' guns use as GunName.
			Shot("Bullet" + i, i, 15, true);
			// The double laser has speed 0, is not pooled, and is marked as a second bullet.
			GameObject d = Shot("DoubleLaser" + i, i, 0, false);
			d.GetComponent<Bullet>().secondBullet = true;
			d.AddComponent<DestroyDoubleBullet>().speed = 0.25f;
		}
		foreach (string p in new[] { "Enemy", "Boss" })
		{
			EnemyBullet eb = EnemyShot(p + "Bullet", true).AddComponent<EnemyBullet>();
			eb.speed = 6;
			eb.laserBlow = lb;
			// For p = Enemy this yields EnemyBulletU, with angle 0.3 and turn -15, and
			// EnemyBulletD, the mirror image.
			Angled(p + "BulletU", 0.3f, -15);
			Angled(p + "BulletD", -0.3f, 15);
		}
		EnemyBulletSA sa = EnemyShot("EnemyBulletSA", true).AddComponent<EnemyBulletSA>();
		sa.speed = 300;
		sa.laserBlow = lb;
		sa.gameObject.AddComponent<DestryObj>().TimeToDestroy = 5;
		GameObject es = EnemyShot("EnemyShot", false);
		// Its collider is reshaped to 0.2 by 0.2 by 0.4 after EnemyShot's default 0.4 by 0.2.
		es.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.4f);
		es.AddComponent<Done_Mover>().speed = 6;
		es.AddComponent<triggerdelite>();
		es.AddComponent<Done_DestroyByTime>().lifetime = 4;

		// Five pooled coins, each built with CoinSpawn true.
		foreach (string c in coins)
			Coin(Root(c, "Coin", true), true);

		GameObject mb = Root("MegaBlast", "MegaBlast", false);
		BoxCollider bc = Body(mb, 1.5f, 12, true).GetComponent<BoxCollider>();
		// A 1.5 by 12 trigger centred 5 units up spans local y -1 to 11.
		bc.center = new Vector3(0, 5, 0);
		mb.AddComponent<MegaBlast>().speed = 0.3f;
		mb.AddComponent<MegaBombDamge>();
		mb.AddComponent<ParticleSystem>();
		mb.AddComponent<AudioSource>().clip = new AudioClip();
		mb.AddComponent<Done_DestroyByTime>().lifetime = 1.5f;
		GameObject bomb = Root("MegaBomb", null, false);
		// Gravity is turned on after Body turns it off, so this order must stay.
		Body(bomb, 0.6f, 0.6f, false).useGravity = true;
		MegaBomb b = bomb.AddComponent<MegaBomb>();
		b.speed = 4;
		b.MegaBlast = mb;
		bomb.AddComponent<Done_DestroyByTime>().lifetime = 6;
		Model(bomb);

		// The four bonuses are not pooled; their order here is the order of the bonuses array.
		Magnet m = Bonus("MagnetBonus", "Magnet").AddComponent<Magnet>();
		m.speed = 0.05f;
		m.MagnetSound = new AudioClip();
		m.MegnetModel = Model(m.gameObject);
		m.ParticleName = "MagnetParticle";
		Shield s = Bonus("ShieldBonus", "ShieldBonus").AddComponent<Shield>();
		s.speed = 0.05f;
		s.ShieldSound = new AudioClip();
		s.ShieldModel = Model(s.gameObject);
		s.ParticleName = "ShieldParticle";
		MegaBombSpawn bs = Bonus("MegaBombBonus", "MegaBomb").AddComponent<MegaBombSpawn>();
		bs.speed = 0.05f;
		bs.MegaBombSound = new AudioClip();
		bs.MegaBombModel = Model(bs.gameObject);
		bs.ParticleName = "MegaBombParticle";
		MegaCoin mc = Bonus("MegaCoinBonus", "MegaCoin").AddComponent<MegaCoin>();
		mc.speed = 0.05f;
		mc.MegaCoinSound = new AudioClip();
		mc.MegaCoinModel = Model(mc.gameObject);
		mc.ParticleName = "MegaCoinParticle";
		bonuses = new[] { m.gameObject, s.gameObject, bs.gameObject, mc.gameObject };

		meteors = new GameObject[3];
		for (int k = 0; k < 3; k++)
			meteors[k] = Meteor(k);
		sets = new GameObject[100];
		for (int i = 0; i < 100; i++)
			sets[i] = i < 20 ? Set(i) : sets[i % 20];
		GameObject[] bosses = Bosses.Build();
		bossSets = new GameObject[24];
		for (int i = 0; i < 24; i++)
			bossSets[i] = bosses[i % bosses.Length];
		foreach (GameObject g in bosses)
			all[g.name] = g;
	}

	/// <summary>
	/// Each call creates a new SmartPool object holding one SmartPool component per pooled prefab.
	/// </summary>
	public static void Pools()
	{
		GameObject go = new GameObject("SmartPool");
		foreach (GameObject p in pooled)
		{
			SmartPool sp = go.AddComponent<SmartPool>();
			sp.PoolName = p.name;
			sp.Prefab = p;
		}
	}

	public static void WireSpawners(SpawnEnemy se, BonusSpawn bs)
	{
		se.EnemySetsEasy = sets;
		// The easy and full enemy lists share one array.
		se.EnemyAll = sets;
		se.Meteorits = meteors;
		se.BossSets = bossSets;
		bs.Bonus = bonuses;
		// Only an unset SpawnTime of 0 becomes 8; a value already set is kept.
		if (bs.SpawnTime == 0)
			bs.SpawnTime = 8;
	}

	static GameObject Root(string name, string tag, bool pool)
	{
		GameObject go = new GameObject(name);
		Host.MarkPrefab(go);
		if (tag != null)
			go.tag = tag;
		all[name] = go;
		if (pool)
			pooled.Add(go);
		return go;
	}

	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Every body is a trigger with gravity off; callers change the returned Rigidbody where they
	/// need otherwise.
	/// </summary>
	static Rigidbody Body(GameObject go, float w, float h, bool kinematic)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.isTrigger = true;
		c.size = new Vector3(w, h, 1);
		Rigidbody r = go.AddComponent<Rigidbody>();
		r.useGravity = false;
		r.isKinematic = kinematic;
		return r;
	}

	static GameObject Model(GameObject parent)
	{
		GameObject m = Child(parent, "Model", 0, 0);
		m.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return m;
	}

	static void Effect(string name, float time, bool pool)
	{
		GameObject go = Root(name, null, pool);
		go.AddComponent<ParticleSystem>().Play();
		go.AddComponent<ParticlePause>();
		// Pooled effects end through DestryObj and the rest through Done_DestroyByTime, each after
		// the given time.
		if (pool)
			go.AddComponent<DestryObj>().TimeToDestroy = time;
		else
			go.AddComponent<Done_DestroyByTime>().lifetime = time;
	}

	static GameObject Shot(string name, int n, float speed, bool pool)
	{
		GameObject go = Root(name, "PlayerBullet", pool);
		Body(go, 0.5f, 0.3f, false);
		Bullet b = go.AddComponent<Bullet>();
		b.speed = speed;
		b.NumPlainBullet = "G" + n;
		b.NumLazerHit = "Hit" + n;
		Model(go).AddComponent<BulletRotate>().RotateSpeed = 10;
		return go;
	}

	static GameObject EnemyShot(string name, bool pool)
	{
		GameObject go = Root(name, "EnemyBullet", pool);
		Body(go, 0.4f, 0.2f, false);
		Model(go);
		return go;
	}

	static void Angled(string name, float angle, float turn)
	{
		EnemyBulletAngle a = EnemyShot(name, true).AddComponent<EnemyBulletAngle>();
		a.speed = 6;
		a.Angle = angle;
		a.Rotate = turn;
		// Reads LaserBlow from the table, so it has to be built before any Angled call.
		a.laserBlow = Get("LaserBlow");
	}

	static void Coin(GameObject go, bool free)
	{
		go.tag = "Coin";
		Body(go, 0.6f, 0.6f, true);
		go.AddComponent<AudioSource>();
		Coin c = go.AddComponent<Coin>();
		c.speed = 0.05f;
		// free is true for the pooled coins and false for the coin rows inside enemy sets.
		c.CoinSpawn = free;
		c.CoinTaker = new AudioClip();
		c.CoinSprite = Model(go);
		c.ParticleName = "CoinParticle";
		Rotate r = c.CoinSprite.AddComponent<Rotate>();
		r.y = true;
		r.RotateSpeed = 5;
	}

	static GameObject Bonus(string name, string tag)
	{
		GameObject go = Root(name, tag, false);
		Body(go, 0.8f, 0.8f, true);
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Mover(string name, float speed)
	{
		GameObject go = Root(name, null, false);
		Body(go, 1, 1, false);
		go.AddComponent<DestryClone>().speed = speed;
		return go;
	}

	static GameObject Meteor(int k)
	{
		// Meteor k holds k + 1 rocks and moves at 2.5 + 0.5k, giving 2.5, 3 and 3.5.
		GameObject go = Mover("Meteor" + (k + 1), 2.5f + k * 0.5f);
		for (int j = 0; j <= k; j++)
		{
			// Rock j sits at x 2j and y 3(j - k/2); for k = 2 that gives (0,-3), (2,0) and (4,3).
			GameObject rock = Child(go, "Rock", j * 2, (j - k / 2f) * 3);
			rock.tag = "Meteor";
			Body(rock, 1.2f, 1.2f, true);
			Meteorit mt = rock.AddComponent<Meteorit>();
			mt.Meteor = rock;
			// Looks up the five coin names, so the coins must already be built.
			mt.Coin = System.Array.ConvertAll(coins, Get);
			mt.MeteorParticle = "MeteorExpl";
			mt.SpawnCoin = true;
			GameObject model = Model(rock);
			model.AddComponent<Rigidbody>().useGravity = false;
			model.AddComponent<Done_RandomRotator>().tumble = 2;
		}
		return go;
	}

	// Set i (20 of them, repeated to fill the 100 entries): 2 to 5 enemies in lanes from y -3.5 to 3.5, in one
	// of five shapes, moving in one of four ways; sets 9 and 19 also carry a row of coins.
	static GameObject Set(int i)
	{
		// Worked example: i = 7 gives speed 4.5, n = 5, shape 2 and move 1.
		float speed = 3 + i % 4 * 0.5f;
		GameObject go = Mover("EnemySet" + i, speed);
		int n = 2 + i % 4, shape = i % 5, move = i / 5 % 4;
		for (int k = 0; k < n; k++)
		{
			// n is at least 2, so the division is safe; n = 5 gives lanes at -3.5, -1.75, 0, 1.75
			// and 3.5.
			float y = -3.5f + 7f * k / (n - 1);
			// Shape 0 is a column, 1 a slope that grows with k, 2 the reverse slope, 3 a V about
			// the middle lane, and 4 a zigzag between x 0 and 2.
			float x = shape == 0 ? 0 : shape == 1 ? k * 1.2f : shape == 2 ? (n - 1 - k) * 1.2f : shape == 3 ? Mathf.Abs(k - (n - 1) / 2f) * 1.5f : k % 2 * 2f;
			// The gun kind cycles with (i + k) % 4, so neighbouring lanes differ.
			Slot(go, k, x, y, move, (i + k) % 4);
		}
		if (i % 10 == 9)
		{
			go.AddComponent<DestroyMultiCoin>().speed = speed;
			for (int c = 0; c < 5; c++)
				Coin(Child(go, "Coin", 5 + c * 0.8f, 0), false);
		}
		return go;
	}

	static void Slot(GameObject set, int k, float x, float y, int move, int gun)
	{
		GameObject slot = Child(set, "Enemy" + k, x, y);
		EnemyCostum ec = slot.AddComponent<EnemyCostum>();
		// Each slot waits 0.3 s more than the one before it.
		ec.Delay = k * 0.3f;
		ec.Enemy = new GameObject[5];
		for (int v = 0; v < 5; v++)
		{
			// Each slot gets all five colour variants, and EnemyCostum holds them in the order of
			// colors.
			GameObject e = ec.Enemy[v] = Child(slot, colors[v], 0, 0);
			e.tag = "Enemy";
			Body(e, 1, 0.8f, true);
			SimpleEnemy se = e.AddComponent<SimpleEnemy>();
			// Sets the bool field named after the colour, such as Green, by reflection, so
			// SimpleEnemy must have a public field with each colour's name.
			typeof(SimpleEnemy).GetField(colors[v]).SetValue(se, true);
			se.Live = new float[] { 1, 3, 6, 10, 15 };
			se.SpawnCoin = true;
			se.itsChild = true;
			se.MainObj = slot;
			MoveEnemy me = e.AddComponent<MoveEnemy>();
			me.speed = 1.5f;
			me.UpAndDown = move % 2 == 1;
			// Move 2 sends lanes above 0 down and lanes below 0 up; a lane at exactly y 0 gets
			// neither flag.
			me.DownOnly = move == 2 && y > 0;
			me.UpOnly = move == 2 && y < 0;
			GameObject model = Model(e);
			RotateEnemy re = me.RE = model.AddComponent<RotateEnemy>();
			re.ME = me;
			re.RotateU = 15;
			re.RotateD = -15;
			re.speed = 30;
			model.AddComponent<Animation>().AddClip("Fly");
			model.AddComponent<StopAnimation>();
			EnemyAnimationTimer at = e.AddComponent<EnemyAnimationTimer>();
			at.Target = model;
			at.timer = 1;
			at.AnimationName = "Fly";
			e.AddComponent<ParticleSystem>();
			e.AddComponent<StopEngine>();
			GameObject sp = Child(e, "ShootingPoint", -0.8f, 0);
			if (gun == 2)
			{
				EnemyShootGun g = e.AddComponent<EnemyShootGun>();
				g.ShootingPoint = sp;
				g.BulletName = "EnemyBullet";
				g.BulletNameU = "EnemyBulletU";
				g.BulletNameD = "EnemyBulletD";
			}
			else
			{
				EnemyGun g = e.AddComponent<EnemyGun>();
				g.ShootingPoint = sp;
				// Gun 0 fires straight, gun 1 fires EnemyBulletSA, and gun 3 fires D from upper
				// lanes and U from the others, y 0 included.
				g.BulletName = gun == 0 ? "EnemyBullet" : gun == 1 ? "EnemyBulletSA" : y > 0 ? "EnemyBulletD" : "EnemyBulletU";
			}
			// Every variant starts inactive.
			e.SetActive(false);
		}
	}
}
