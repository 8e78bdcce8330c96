/*
 * The engine's part: builds the scenes in code and plays them with a player's input, one command a line from
 * standard input (see Help). PlayerPrefs live in prefs.txt in the working folder and are saved when input ends.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	const string Help = "commands: wait S | tap X Y | hold X Y | release | screen W H | button Type.Method"
		+ " | set Type.member VALUE | seed N | show | prefs";
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly string[] shown =
	{
		"Enemy", "EnemyBullet", "Meteor", "Coin", "Magnet", "ShieldBonus", "MegaBomb", "MegaCoin", "MegaBlast", "Shield", "Boss",
		"Station", "PlayerBullet"
	};

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Setup();
		Host.PrefsFile = "prefs.txt";
		Host.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
		PlayerPrefs.Save();
	}

	// The engine's side of the game: its prefabs and its three scenes.
	public static void Setup()
	{
		Prefabs.Build();
		Host.Register(0, Scenes.Logo);
		Host.Register(1, Scenes.Menu);
		Host.Register(2, Scenes.Game);
	}

	// One player's command.
	public static void Run(string line)
	{
		string[] a = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (a[0])
		{
			case "wait": Host.Run(float.Parse(a[1])); break;
			case "tap": Host.Tap(float.Parse(a[1]), float.Parse(a[2])); break;
			case "hold": Host.Press(float.Parse(a[1]), float.Parse(a[2])); break;
			case "release": Host.Release(); break;
			case "screen": Host.ScreenSize(int.Parse(a[1]), int.Parse(a[2])); break;
			case "seed": UnityEngine.Random.seed = int.Parse(a[1]); break;
			case "button": Button(a[1]); break;
			case "set": Set(a[1], a.Length > 2 ? a[2] : ""); break;
			case "show": Show(); break;
			case "prefs":
				foreach (var p in Host.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
					Console.WriteLine(p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
				break;
			default: Console.WriteLine("unknown command: " + a[0] + "; " + Help); break;
		}
	}

	// A UI button's click: the method on the first active component of the type, then two frames (the click's
	// frame and one with a physics step).
	static void Button(string target)
	{
		string[] tm = Split(target);
		Type t = Find(tm[0]);
		Component c = Host.SceneComponents().FirstOrDefault(k => t.IsInstanceOfType(k) && Live(k));
		MethodInfo m = t.GetMethod(tm[1], Any, null, Type.EmptyTypes, null);
		if (c == null || m == null)
			throw new Exception(c == null ? "no active " + tm[0] : "no method " + tm[1]);
		object r = m.Invoke(c, null);
		if (r is IEnumerator && c is MonoBehaviour)
			((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
		Host.Frames(2);
	}

	// The inspector: a field or property of the first component of the type, active or not.
	static void Set(string target, string value)
	{
		string[] tm = Split(target);
		Type t = Find(tm[0]);
		Component c = Host.SceneComponents().FirstOrDefault(k => t.IsInstanceOfType(k));
		FieldInfo f = t.GetField(tm[1], Any);
		PropertyInfo p = f == null ? t.GetProperty(tm[1], Any) : null;
		if (c == null || f == null && p == null)
			throw new Exception(c == null ? "no " + tm[0] + " in the scene" : "no member " + tm[1]);
		object v = Convert.ChangeType(value, f != null ? f.FieldType : p.PropertyType, CultureInfo.InvariantCulture);
		if (f != null)
			f.SetValue(c, v);
		else
			p.SetValue(c, v);
	}

	static string[] Split(string target)
	{
		string[] tm = target.Split('.');
		if (tm.Length != 2)
			throw new Exception("expected Type.member");
		return tm;
	}

	static Type Find(string name)
	{
		Type t = typeof(GameMangaer).Assembly.GetType(name)
			?? typeof(GameObject).Assembly.GetTypes().FirstOrDefault(k => k.Name == name);
		if (t == null)
			throw new Exception("no type " + name);
		return t;
	}

	static bool Live(Component c)
	{
		return c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
	}

	static string Said(Component c)
	{
		Text t = c.GetComponent<Text>();
		GUIText g = c.GetComponent<GUIText>();
		return t != null ? t.text : g != null ? g.text : null;
	}

	// A slider's value, or the name of the sprite a part shows.
	static string Value(Component c)
	{
		Slider s = c.GetComponent<Slider>();
		SpriteRenderer r = c.GetComponent<SpriteRenderer>();
		if (s != null)
			return string.Format("({0:0.0}/{1:0.0})", s.value, s.maxValue);
		return r == null || r.sprite == null || string.IsNullOrEmpty(r.sprite.name) ? "" : "(" + r.sprite.name + ")";
	}

	static string Base(string name)
	{
		return name.TrimEnd("0123456789".ToCharArray());
	}

	// The screen: the scene, the texts shown, each UI panel shown with its shown parts (numbered ones grouped) and
	// their sprites, and in play the plane and what flies about.
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel);
		var texts = Host.SceneComponents().Where(k => (k is Text || k is GUIText) && Live(k) && Said(k) != "");
		foreach (var g in texts.GroupBy(k => Base(k.name)))
			Console.WriteLine(g.Key + ": " + string.Join(" | ", g.Select(Said)));
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null)
			foreach (Transform p in canvas.transform)
				if (p.gameObject.activeSelf && Said(p) == null)
					Console.WriteLine("[" + p.name + "]" + string.Concat(p.Cast<Transform>()
						.Where(k => k.gameObject.activeSelf && Said(k) == null).GroupBy(k => Base(k.name))
						.Select(g => " " + g.Key + string.Join(",", g.Select(k => k.name.Substring(g.Key.Length) + Value(k))))));
		GameMangaer gm = (GameMangaer)Object.FindObjectOfType(typeof(GameMangaer));
		if (gm == null || gm.InShop || !gm.MovingObject.activeInHierarchy)
			return;
		var things = Host.SceneComponents().OfType<Transform>().Where(k => k.gameObject.activeInHierarchy && shown.Contains(k.tag))
			.GroupBy(k => k.tag).Select(g => g.Key + " " + g.Count() + (g.Count() > 3 ? "" : string.Concat(g.Select(k =>
				string.Format(" ({0:0.0},{1:0.0})", k.position.x, k.position.y)))));
		Transform pos = gm.MovingObject.transform;
		Transform plane = pos.Cast<Transform>().FirstOrDefault(k => k.gameObject.activeSelf && k.CompareTag("Plain"));
		Console.WriteLine(string.Format("Planes: {0} y {1:0.00}, lives {2}/{3}, kills {4}, stage {5}; ", plane == null ? "-" : plane.name,
			pos.position.y, gm.PlaneLives, gm.PlaneMaxLives, gm.kills, gm.CurrentLevel) + string.Join("; ", things));
	}
}
