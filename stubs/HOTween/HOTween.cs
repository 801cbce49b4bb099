// Stand-in for the HOTween tweening library (Holoville.HOTween): HOTween.To, TweenParms, Tweener, eases, loops,
// yoyo, backwards play, pause, speed-based duration and callbacks, written from the scripts' calls.
// Tweens are driven by a component on a hidden "HOTween" GameObject, made on first use.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	// Advances every tween once a frame.
	class HOTweenDriver : MonoBehaviour
	{
		void Update()
		{
			HOTween.Step(Time.deltaTime);
		}
	}
}

namespace Holoville.HOTween.Plugins.Core
{
	// A value that is not a plain lerp between start and end (e.g. a path).
	public abstract class ABSTweenPlugin
	{
		internal abstract void Begin(object startVal);
		internal abstract float Length { get; }
		internal abstract object Evaluate(float t);
	}
}

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInQuad, EaseOutQuad, EaseInOutQuad,
		EaseInCubic, EaseOutCubic, EaseInOutCubic, EaseInQuart, EaseOutQuart, EaseInOutQuart,
		EaseInQuint, EaseOutQuint, EaseInOutQuint, EaseInExpo, EaseOutExpo, EaseInOutExpo,
		EaseInCirc, EaseOutCirc, EaseInOutCirc, EaseInElastic, EaseOutElastic, EaseInOutElastic,
		EaseInBack, EaseOutBack, EaseInOutBack, EaseInBounce, EaseOutBounce, EaseInOutBounce
	}

	/// <summary>
	/// HOTween also has an Incremental loop type, which this stub lacks.
	/// </summary>
	public enum LoopType { Restart, Yoyo }

	/// <summary>
	/// Only Linear exists here, and PlugVector3Path ignores its pathType, so every path is straight
	/// segments; HOTween also offers Curved paths.
	/// </summary>
	public enum PathType { Linear }

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static GameObject driver;

		public static void Init()
		{
			if (driver != null) return;
			driver = new GameObject("HOTween");
			driver.AddComponent<HOTweenDriver>();
			Object.DontDestroyOnLoad(driver);
		}

		public static Tweener To(object target, float duration, string propName, object endVal)
		{
			return To(target, duration, new TweenParms().Prop(propName, endVal));
		}

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Init();
			var t = new Tweener(target, duration, parms);
			tweens.Add(t);
			return t;
		}

		internal static void Step(float dt)
		{
			foreach (Tweener t in tweens.ToArray())
				if (t.Advance(dt)) tweens.Remove(t);
		}

		// 0..1 in, eased out; Back and Elastic overshoot.
		internal static float Ease(EaseType type, float t)
		{
			string n = type.ToString();
			if (type == EaseType.Linear) return t;
			if (n.StartsWith("EaseInOut")) { string f = n.Substring(9); return t < 0.5f ? In(f, 2 * t) / 2 : 1 - In(f, 2 - 2 * t) / 2; }
			if (n.StartsWith("EaseOut")) return 1 - In(n.Substring(7), 1 - t);
			return In(n.Substring(6), t);
		}

		static float In(string f, float t)
		{
			switch (f)
			{
				case "Sine": return 1 - (float)Math.Cos(t * Math.PI / 2);
				case "Quad": return t * t;
				case "Cubic": return t * t * t;
				case "Quart": return t * t * t * t;
				case "Quint": return t * t * t * t * t;
				case "Expo": return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
				case "Circ": return 1 - (float)Math.Sqrt(1 - t * t);
				case "Back": return t * t * (2.70158f * t - 1.70158f);
				case "Elastic": return t == 0 || t == 1 ? t : -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
				default: return 1 - BounceOut(1 - t);
			}
		}

		static float BounceOut(float t)
		{
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
		}
	}

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType ease = EaseType.EaseOutQuad; // HOTween's default ease
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal bool speedBased;
		internal TweenDelegate.TweenCallback onComplete, onStepComplete, onRewinded;

		public TweenParms Prop(string propName, object endVal) { props.Add(new KeyValuePair<string, object>(propName, endVal)); return this; }
		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
		public TweenParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
		public TweenParms SpeedBased() { speedBased = true; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback f) { onComplete = f; return this; }
		public TweenParms OnStepComplete(TweenDelegate.TweenCallback f) { onStepComplete = f; return this; }
		public TweenParms OnRewinded(TweenDelegate.TweenCallback f) { onRewinded = f; return this; }
	}

	public class Tweener
	{
		readonly object target;
		readonly TweenParms parms;
		float duration, elapsed; // duration of one loop; elapsed over all loops
		bool started, paused, reversed;
		readonly MemberInfo[] members;
		readonly object[] starts;

		public bool isComplete { get; private set; }

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			// Like HOTween, a property the target does not have is left out with a warning.
			Type type = target.GetType();
			parms.props.RemoveAll(kv => type.GetProperty(kv.Key) == null && type.GetField(kv.Key) == null && Warn(type, kv.Key));
			members = parms.props.ConvertAll(kv => (MemberInfo)type.GetProperty(kv.Key) ?? type.GetField(kv.Key)).ToArray();
			starts = new object[members.Length];
		}

		static bool Warn(Type type, string name) { Debug.Log("HOTween: " + type.Name + " has no property " + name); return true; }

		public void Pause() { paused = true; }

		public void PlayBackwards() { reversed = true; paused = false; }

		float FullDuration => parms.loops < 0 ? float.PositiveInfinity : duration * parms.loops;

		// Returns true once the tween is over (completed, rewound or its target destroyed).
		internal bool Advance(float dt)
		{
			if (target is Object o && o == null) return true;
			if (paused) return false;
			if (!started) Begin();
			int before = Loop(elapsed);
			elapsed = Mathf.Clamp(elapsed + (reversed ? -dt : dt), 0f, FullDuration);
			int after = Loop(elapsed);
			Apply();
			if (before != after) parms.onStepComplete?.Invoke();
			if (!reversed && elapsed >= FullDuration)
			{
				isComplete = true;
				parms.onComplete?.Invoke();
				return true;
			}
			if (reversed && elapsed <= 0f)
			{
				parms.onRewinded?.Invoke();
				return true;
			}
			return false;
		}

		// Completed loops at a time.
		int Loop(float t) => duration <= 0f ? (t > 0 ? parms.loops : 0) : (int)Math.Floor(t / duration);

		void Begin()
		{
			started = true;
			for (int i = 0; i < members.Length; i++)
			{
				starts[i] = Get(members[i]);
				object end = parms.props[i].Value;
				if (end is ABSTweenPlugin plug) plug.Begin(starts[i]);
				else if (end is IConvertible && starts[i] is IConvertible) parms.props[i] = new KeyValuePair<string, object>(parms.props[i].Key, Convert.ChangeType(end, starts[i].GetType()));
			}
			if (parms.speedBased && members.Length > 0)
			{
				object end = parms.props[0].Value;
				// Only the first property sets the speed-based duration. A path gives its length
				// and a Vector3 gives its distance from the start. Anything else gives the speed
				// itself, so at speed 2 a float tween lasts 2 / 2 = 1 second. HOTween instead
				// derives a float tween's duration from how far the value changes.
				float length = end is ABSTweenPlugin plug ? plug.Length : end is Vector3 v ? (v - (Vector3)starts[0]).magnitude : duration;
				duration = duration > 0f ? length / duration : 0f;
			}
		}

		void Apply()
		{
			float t;
			if (duration <= 0f) t = elapsed > 0 ? 1f : 0f;
			else
			{
				int loop = Math.Min(Loop(elapsed), parms.loops < 0 ? int.MaxValue : parms.loops - 1);
				t = (elapsed - loop * duration) / duration;
				if (parms.loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
			}
			float e = HOTween.Ease(parms.ease, t);
			for (int i = 0; i < members.Length; i++)
				Set(members[i], Lerp(starts[i], parms.props[i].Value, e));
		}

		static object Lerp(object a, object b, float t)
		{
			if (b is ABSTweenPlugin plug) return plug.Evaluate(t);
			if (a is float f) return f + ((float)b - f) * t;
			if (a is Vector3 v3) return v3 + ((Vector3)b - v3) * t;
			if (a is Vector2 v2) return v2 + ((Vector2)b - v2) * t;
			if (a is Color c) return c + ((Color)b - c) * t;
			// Only floats, Vector2, Vector3 and Color are interpolated. Any other value, such as
			// an int or a Quaternion, holds its start and jumps to the end value when t reaches 1,
			// whereas HOTween tweens those types smoothly.
			return t < 1f ? a : b;
		}

		object Get(MemberInfo m) => m is PropertyInfo pi ? pi.GetValue(target) : ((FieldInfo)m).GetValue(target);

		void Set(MemberInfo m, object v)
		{
			if (m is PropertyInfo pi) pi.SetValue(target, v);
			else ((FieldInfo)m).SetValue(target, v);
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	// Moves a Vector3 along a path of points, from the current value through each point, evenly by length.
	public class PlugVector3Path : ABSTweenPlugin
	{
		readonly Vector3[] path;
		Vector3[] points;
		float[] lengths; // running length at each point

		public PlugVector3Path(Vector3[] path, PathType pathType)
		{
			this.path = path;
		}

		internal override void Begin(object startVal)
		{
			var list = new List<Vector3>(path);
			Vector3 start = (Vector3)startVal;
			if (list.Count == 0 || list[0] != start) list.Insert(0, start);
			points = list.ToArray();
			lengths = new float[points.Length];
			for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
		}

		internal override float Length => lengths[lengths.Length - 1];

		internal override object Evaluate(float t)
		{
			float d = Mathf.Clamp01(t) * Length;
			for (int i = 1; i < points.Length; i++)
			{
				if (d <= lengths[i])
				{
					float seg = lengths[i] - lengths[i - 1];
					return seg > 0f ? points[i - 1] + (points[i] - points[i - 1]) * ((d - lengths[i - 1]) / seg) : points[i];
				}
			}
			return points[points.Length - 1];
		}
	}
}
