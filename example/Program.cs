// The example host: plays Unity's part. Loads a scene stand-in from Scenes/ and plays the steps, printing the log.
//   dotnet run --project example -- [--seed N] SCENE [STEP ...]
// Steps: tap NAME | drag NAME TARGET [TARGET ...] | hold NAME SECONDS | wait SECONDS | send NAME METHOD [ARG]
//        | gui LABEL | show NAME        (a NAME or TARGET is an object's name, NAME#K the K-th of a name, the name
//        of the sprite it shows, or X,Y in world units)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static readonly string[] Steps = { "tap", "drag", "hold", "wait", "send", "gui", "show" };

	public static int Main(string[] args)
	{
		List<string> a = args.ToList();
		int seed = 0;
		if (a.Count > 1 && a[0] == "--seed") { seed = int.Parse(a[1]); a.RemoveRange(0, 2); }
		if (a.Count == 0) { Console.WriteLine("usage: SCENE [STEP ...]; scenes: " + string.Join(" ", Scenes.Names)); return 2; }
		Player.OnLog += Console.WriteLine;
		Start(a[0], seed);
		for (int i = 1; i < a.Count;)
		{
			string step = a[i++];
			List<string> words = new List<string>();
			while (i < a.Count && !Steps.Contains(a[i])) words.Add(a[i++]);
			Console.WriteLine("> " + step + " " + string.Join(" ", words));
			try { Do(step, words); }
			catch (Exception e) { Console.WriteLine("! " + e.GetType().Name + ": " + e.Message); return 1; }
		}
		return 0;
	}

	/// A fresh player with the scenes registered, then SCENE loaded and its first frame run.
	public static void Start(string scene, int seed = 0)
	{
		Player.Reset();
		Scenes.RegisterAll();
		UnityEngine.Random.seed = seed;
		Player.LoadScene(scene);
		Player.Frame();
	}

	public static void Do(string step, IList<string> w)
	{
		switch (step)
		{
			case "tap": Tap(w[0]); break;
			case "drag": Drag(w[0], w.Skip(1).ToArray()); break;
			case "hold": Hold(w[0], Seconds(w[1])); break;
			case "wait": Player.Run(Seconds(w[0])); break;
			case "send": Find(w[0]).SendMessage(w[1], w.Count > 2 ? w[2] : null); Player.Frame(); break;
			case "gui": Player.ClickGui(string.Join(" ", w)); Player.Frame(); break;
			case "show": Console.WriteLine(Show(Find(w[0]))); break;
			default: throw new ArgumentException("unknown step " + step);
		}
	}

	public static void Tap(string name) { Player.Press(Point(name)); Player.Frame(); Player.Release(); Player.Frame(); }

	public static void Hold(string name, float seconds)
	{
		Player.Press(Point(name));
		Player.Run(seconds);
		Player.Release(); Player.Frame();
	}

	public static void Drag(string name, params string[] targets)
	{
		Vector2 at = Point(name);
		Player.Press(at); Player.Frame();
		foreach (string target in targets)
		{
			Vector2 to = Point(target);
			for (int k = 1; k <= 10; k++) { Player.Move(at + (to - at) * (k / 10f)); Player.Frame(); }
			at = to;
		}
		Player.Release(); Player.Frame();
	}

	static float Seconds(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// An object by name: an active one first, else any loaded one; "NAME#K" is the K-th loaded one of that name (from 0);
	/// else one showing a sprite of that name, a tappable one first (clones of a prefab share a name; sprites tell them apart).
	public static GameObject Find(string name)
	{
		int k, hash = name.LastIndexOf('#');
		GameObject go = hash > 0 && int.TryParse(name.Substring(hash + 1), out k) ? Player.Objects.Where(g => g.name == name.Substring(0, hash)).ElementAtOrDefault(k)
			: GameObject.Find(name) ?? Player.Objects.FirstOrDefault(g => g.name == name) ?? Player.Objects
			.Where(g => g.activeInHierarchy && g.GetComponent<SpriteRenderer>() != null && g.renderer.enabled && g.GetComponent<SpriteRenderer>().sprite != null && g.GetComponent<SpriteRenderer>().sprite.name == name)
			.OrderBy(g => { Collider2D hit = Player.HitTest(g.transform.position); return !hit || (hit.transform != g.transform && hit.transform != g.transform.parent); }).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// A world point: "X,Y", or the centre of the object's enabled collider (else its position).
	public static Vector2 Point(string target)
	{
		string[] xy = target.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector2(x, y);
		GameObject go = Find(target);
		Collider2D c = go.GetComponents<Collider2D>().FirstOrDefault(k => k.enabled);
		return c != null ? c.bounds.center : go.transform.position;
	}

	public static string Show(GameObject go)
	{
		List<string> lines = new List<string> { go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " scale " + go.transform.localScale + " turned " + go.transform.localEulerAngles };
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr != null) lines.Add("  sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.enabled ? "" : " (hidden)") + " color " + sr.color);
		Animation an = go.animation;
		if (an != null) lines.Add("  playing " + string.Join(", ", an.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name + " t=" + s.time.ToString("0.00", CultureInfo.InvariantCulture))));
		foreach (Collider2D c in go.GetComponents<Collider2D>()) lines.Add("  " + c.GetType().Name + (c.enabled ? " enabled" : " disabled") + " bounds " + c.bounds.center + " size " + c.bounds.size);
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				lines.Add("  " + b.GetType().Name + "." + f.Name + " = " + Value(f.GetValue(b)));
		return string.Join(Environment.NewLine, lines);
	}

	static string Value(object v)
	{
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Value)) + "]";
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
