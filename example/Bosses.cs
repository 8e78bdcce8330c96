/*
 * Builds the six boss prefabs in code and returns them as one array. Build calls one builder per
 * boss. Each builder starts from Root, which marks the object as a prefab, tags it Boss and gives
 * it an AudioSource. It then hangs parts, guns and effects from that root with Part, Gun, Gun3 and
 * Fx, and points each part's script back at the boss's main script. Every position is local to its
 * parent, so a part hung on another part moves with it.
 */
using UnityEngine;

// The six boss prefabs, wired as their scenes' inspectors would. Fronts, shields and outer parts lie left of what
// they cover, so the player's shots meet them first. The others slide in to x 5 on their own; boss1's entry was its
// Animator clip, so its parts sit Boss1Offset from its spawn point (BossSP, x 10).
public static class Bosses
{
	/// <summary>
	/// Added only to the x of boss1 parts placed straight on the root; parts hung on those parts,
	/// such as PartBottomFront and Laser, inherit the shift through their parent.
	/// </summary>
	const float Boss1Offset = -4f;

	public static GameObject[] Build()
	{
		// The order here is the order Prefabs.Build repeats to fill its 24 boss sets, so boss set
		// i is entry i % 6 of this array.
		return new[] { Boss1(), Boss3(), Lazer(), Meteor(), Taran(), StationBoss() };
	}

	/// <summary>
	/// Unlike Part, gives the root no sprite and no collider; Taran adds both itself.
	/// </summary>
	static GameObject Root(string name)
	{
		GameObject g = new GameObject(name);
		Host.MarkPrefab(g);
		g.tag = "Boss";
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>
	/// Makes a child at local (x, y, 0) with a blank sprite; a null tag leaves the default tag. A
	/// trigger BoxCollider of w by h, depth 1, is added only when w &gt; 0, so with the default w =
	/// 0 the part has no collider and h is ignored.
	/// </summary>
	static GameObject Part(GameObject parent, string name, string tag, float x, float y, float w = 0, float h = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null)
			g.tag = tag;
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		if (w > 0)
		{
			BoxCollider c = g.AddComponent<BoxCollider>();
			c.isTrigger = true;
			c.size = new Vector3(w, h, 1);
		}
		return g;
	}

	static ParticleSystem Fx(GameObject parent, float x, float y)
	{
		return Part(parent, "Explosion", null, x, y).AddComponent<ParticleSystem>();
	}

	/// <summary>
	/// Entry i sits at x i % 2 and y 2 - i, so n = 3 gives (0,2), (1,1), (0,0) and n = 5 adds
	/// (1,-1) and (0,-2).
	/// </summary>
	static ParticleSystem[] Fxs(GameObject parent, int n)
	{
		ParticleSystem[] a = new ParticleSystem[n];
		for (int i = 0; i < n; i++)
			a[i] = Fx(parent, i % 2, 2 - i);
		return a;
	}

	/// <summary>
	/// A boss gun firing BossBullet from a ShootingPoint half a unit to its left; rate is stored as
	/// bossSpeed.
	/// </summary>
	static GameObject Gun(GameObject parent, float x, float y, float rate)
	{
		GameObject g = Part(parent, "Gun", null, x, y);
		EnemyGun e = g.AddComponent<EnemyGun>();
		e.BossGun = true;
		e.bossSpeed = rate;
		e.BulletName = "BossBullet";
		e.ShootingPoint = Part(g, "ShootingPoint", null, -0.5f, 0);
		return g;
	}

	/// <summary>
	/// Same as Gun but with EnemyShootGun, which also gets the up and down bullet names.
	/// </summary>
	static GameObject Gun3(GameObject parent, float x, float y, float rate)
	{
		GameObject g = Part(parent, "Gun3", null, x, y);
		EnemyShootGun e = g.AddComponent<EnemyShootGun>();
		e.bossGun = true;
		e.bossSpeed = rate;
		e.BulletName = "BossBullet";
		e.BulletNameU = "BossBulletU";
		e.BulletNameD = "BossBulletD";
		e.ShootingPoint = Part(g, "ShootingPoint", null, -0.5f, 0);
		return g;
	}

	static GameObject Boss1()
	{
		GameObject r = Root("Boss1");
		r.AddComponent<Animator>();
		boss1 b = r.AddComponent<boss1>();
		// Three BossParts are built below, each pointing at this boss1 as MainScr.
		b.BossParts = 3;
		BossPart top = Part(r, "PartTop", "Boss", Boss1Offset, 3.2f, 2, 3.6f).AddComponent<BossPart>();
		BossPart bottom = Part(r, "PartBottom", "Boss", Boss1Offset, -3.2f, 2, 3.6f).AddComponent<BossPart>();
		BossPart main = Part(r, "MainPart", "Boss", Boss1Offset - 0.8f, 0, 2, 7).AddComponent<BossPart>();
		top.Live = bottom.Live = 10;
		main.Live = 8;
		top.MainScr = bottom.MainScr = main.MainScr = b;
		b.MainPart = main.gameObject;
		// The bottom part is 2 wide, so its left edge is at -1; this 0.6-wide front centred at
		// -1.3 spans -1.6 to -1.0, just outside that edge, and its PosPartCol points back at
		// bottom.
		Part(bottom.gameObject, "PartBottomFront", "Boss", -1.3f, -1, 0.6f, 1.6f).AddComponent<PosPartCol>().Bp = bottom;
		BossLaser l = top.gameObject.AddComponent<BossLaser>();
		l.Bp = top;
		// 12 wide and centred at -7, the laser spans x -13 to -1 relative to the top part, ending
		// at that part's left edge.
		l.Laser = Part(top.gameObject, "Laser", "EnemyBullet", -7, -1, 12, 0.3f);
		l.shootingPeriod = 3;
		l.shootingTime = 1;
		Boss1Shooting s = bottom.gameObject.AddComponent<Boss1Shooting>();
		s.Bp = bottom;
		s.BulletName = "BossBullet";
		s.ShootingPoint = Part(bottom.gameObject, "ShootingPoint", null, -1.2f, 0.5f);
		s.shootingSpeed = 0.3f;
		s.maxBullet = 3;
		s.ShootingPeriod = 3;
		b.Shield = Part(r, "Shield", "BossShield", Boss1Offset - 1.8f, 0, 0.6f, 10.5f);
		return r;
	}

	static GameObject Boss3()
	{
		GameObject r = Root("Boss3Main");
		Boss3Main m = r.AddComponent<Boss3Main>();
		m.BossParts = 5;
		m.green = true;
		m.ExplSound = new AudioClip();
		// Triples of (x, y, height), one per part; for example i = 2 reads x 1.8, y 2.25, height
		// 5.5.
		float[] p = { 1, 3.25f, 3.5f, 1, -3.25f, 3.5f, 1.8f, 2.25f, 5.5f, 1.8f, -2.25f, 5.5f, 3.2f, 0, 10 };
		for (int i = 0; i < 5; i++)
		{
			// Part1 to Part4 are 0.8 wide and MainPart, the fifth, is 1.2 wide.
			Boss3Part b = Part(r, i < 4 ? "Part" + (i + 1) : "MainPart", "Boss", p[3 * i], p[3 * i + 1], i < 4 ? 0.8f : 1.2f, p[3 * i + 2]).AddComponent<Boss3Part>();
			b.BM = m;
			b.Live = i < 4 ? 2 : 3;
			b.MainPart = i == 4;
			b.Expl = Fx(b.gameObject, 0, 0);
		}
		m.BossShield = Part(r, "Shield", "BossShield", 2.5f, 0, 0.4f, 10.5f);
		m.Guns = new[] { Gun(r, -2.2f, 1, 2), Gun(r, -2.2f, -1, 2.5f), Gun3(r, -2.2f, 0, 3) };
		return r;
	}

	static GameObject Lazer()
	{
		GameObject r = Root("BossLazer");
		Animation a = r.AddComponent<Animation>();
		a.AddClip("BossLazerSet1");
		// The callback looks up the Lazers child by name and keeps it active while t is below 0.5,
		// hiding it from then on.
		a.AddClip("BossLazerSet1Out", 0.5f, (boss, t) => boss.transform.Find("Lazers").gameObject.SetActive(t < 0.5f));
		BossLazer l = r.AddComponent<BossLazer>();
		l.yellow = true;
		l.ExplSound = new AudioClip();
		l.LazerCharge = new AudioClip();
		l.LazerTime = 10;
		l.LazerAnimTime = 2;
		l.BLP = Part(r, "Hull", "Boss", 1.5f, 0, 2.5f, 10).AddComponent<BossLazerPart>();
		// The boss script and its single hull part start from the same 12 lives.
		l.Lives = l.BLP.Lives = 12;
		l.BLP.BL = l;
		l.Shield = Part(r, "Shield", "BossShield", -0.2f, 0, 0.5f, 10.5f);
		l.set = Part(r, "Lazers", null, 0, 0);
		l.Lazers = new GameObject[9];
		for (int i = 0; i < 9; i++)
			l.Lazers[i] = Part(l.set, "Lazer" + i, "EnemyBullet", -7, i - 4, 12, 0.3f);
		l.expl = Fxs(r, 3);
		l.Guns = new[] { Gun(r, -2.2f, 1.5f, 2), Gun(r, -2.2f, -1.5f, 2) };
		return r;
	}

	static GameObject Meteor()
	{
		GameObject r = Root("BossMeteor");
		BossMeteor m = r.AddComponent<BossMeteor>();
		m.red = true;
		m.ExplSound = new AudioClip();
		m.Lives = 6;
		m.Expl = Part(r, "Expl", null, 2, 0);
		m.Expl.AddComponent<ParticleSystem>();
		// Quadruples of (x, y, width, height) for the six rocks; the last, at x 3.4, is 1.2 wide
		// and 10 high.
		float[] p = { 1, 3.25f, 0.8f, 3.5f, 1, -3.25f, 0.8f, 3.5f, 1.8f, 2.25f, 0.8f, 5.5f, 1.8f, -2.25f, 0.8f, 5.5f, 2.6f, 0, 0.8f, 10, 3.4f, 0, 1.2f, 10 };
		// Seven slots: the six rocks, then RockInner at index 6, the slot every rock names as
		// part2.
		m.Parts = new GameObject[7];
		m.PartsDamaged = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			m.Parts[i] = Part(r, "Rock" + i, "Boss", p[4 * i], p[4 * i + 1], p[4 * i + 2], p[4 * i + 3]);
			// A damaged copy at the same place as each rock, with no tag and no collider.
			m.PartsDamaged[i] = Part(r, "RockDamaged" + i, null, p[4 * i], p[4 * i + 1]);
			BossMeteorPart b = m.Parts[i].AddComponent<BossMeteorPart>();
			b.BM = m;
			b.MainPart = r.transform;
			b.part1 = i;
			// Rocks 0 to 3 get 1.5 lives and rocks 4 and 5 get 2; rock 5 alone has Depend and rock
			// 4 alone has emptypart.
			b.Lives = i < 4 ? 1.5f : 2;
			b.Depend = i == 5;
			b.emptypart = i == 4;
			b.part2 = 6;
		}
		m.Parts[6] = Part(r, "RockInner", null, 2.5f, 0);
		m.Guns = new GameObject[5];
		for (int i = 0; i < 5; i++)
			m.Guns[i] = Gun(r, -2.2f, 1.5f * i - 3, 3 + i % 2);
		return r;
	}

	static GameObject Taran()
	{
		GameObject r = Root("BossTaran");
		// This boss gets a sprite and a 3 by 9 trigger on its root, because the root itself is the
		// body that moves.
		r.AddComponent<SpriteRenderer>().sprite = new Sprite();
		BoxCollider c = r.AddComponent<BoxCollider>();
		c.isTrigger = true;
		c.size = new Vector3(3, 9, 1);
		r.AddComponent<Animation>().AddClip("Taran", 6, Ram);
		BossTaran t = r.AddComponent<BossTaran>();
		t.violet = true;
		t.ExplSound = new AudioClip();
		t.Lives = 12;
		t.Timer = 15;
		// MoveEnemy and RotateEnemy each hold a reference to the other.
		t.ME = r.AddComponent<MoveEnemy>();
		t.RE = r.AddComponent<RotateEnemy>();
		t.ME.RE = t.RE;
		t.RE.ME = t.ME;
		t.ME.Boss = t.ME.UpAndDown = true;
		t.ME.posU = 1;
		t.ME.posD = -1;
		t.ME.speed = 1;
		t.RE.RotateU = 10;
		t.RE.RotateD = -10;
		t.RE.speed = 10;
		// A smaller collider tagged Enemy, not Boss, set slightly to the right of the root.
		t.TaranCol = Part(r, "TaranCol", "Enemy", 0.3f, 0, 2.4f, 4);
		t.Guns = new[] { Gun(r, -2.2f, 1, 2), Gun(r, -2.2f, -1, 2.5f), Gun3(r, -2.2f, 0, 3) };
		t.expl = Fxs(r, 3);
		return r;
	}

	// The ram's keyframes: the boss goes from x 5 to the plane's x -5 in 3 s and is back in 6 s.
	static void Ram(GameObject boss, float t)
	{
		// Only x is rewritten; y and z keep what other scripts set.
		Vector3 p = boss.transform.localPosition;
		// x = -5 + 10·|t - 3| / 3, so t = 0 and t = 6 give 5, t = 3 gives -5 and t = 1.5 gives 0.
		p.x = -5 + 10 * Mathf.Abs(t - 3) / 3;
		boss.transform.localPosition = p;
	}

	static GameObject StationBoss()
	{
		GameObject r = Root("Station");
		// Replaces the Boss tag that Root set.
		r.tag = "Station";
		Station s = r.AddComponent<Station>();
		s.blue = true;
		s.ExplSound = new AudioClip();
		StationPart p = Part(r, "Ring", "Station", -0.5f, 0, 1.2f, 10).AddComponent<StationPart>();
		p.St = s;
		p.Lives = 4;
		Part(r, "Rotor", null, 1, 0).AddComponent<StationRotate>().RotateSpeed = 1;
		s.Shield = Part(r, "Shield", "BossShield", 0.5f, 0, 0.4f, 10.5f);
		// The core keeps the ring as SP; the ring has 4 lives and the core 3.
		StationMainPart m = Part(r, "Core", "Station", 1.5f, 0, 1.5f, 10).AddComponent<StationMainPart>();
		m.St = s;
		m.SP = p;
		m.Lives = 3;
		s.Expl = Fxs(r, 5);
		return r;
	}
}
