// Stand-in for Unity 4's legacy Animation: clips with a length, a wrap mode, events (function names sent with
// SendMessage when the time passes them) and float curves on a script's field or a transform's localPosition;
// states with time, speed (negative plays backwards) and normalizedTime; Play, Stop, IsPlaying, PlayQueued, AddClip. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public float floatParameter;
		public int intParameter;
		public string stringParameter;
		public Object objectReferenceParameter;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public sealed class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }
		/// Piecewise linear between the keys, held before the first and after the last.
		public float Evaluate(float time)
		{
			// Keys are joined by straight lines that ignore tangents. Unity's curves interpolate
			// with each key's tangents, which are smooth by default, so only AnimationCurve.Linear
			// behaves the same here as in Unity.
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].value;
		}
	}

	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly List<Tuple<string, Type, string, AnimationCurve>> curves = new List<Tuple<string, Type, string, AnimationCurve>>();
		float fixedLength;
		public WrapMode wrapMode;

		public AnimationClip() { }
		/// A clip as the host declares it: its length and wrap mode (the scenes' art has no more to tell).
		public AnimationClip(string name, float length, WrapMode wrapMode) { this.name = name; fixedLength = length; this.wrapMode = wrapMode; }
		public float length
		{
			get { return Math.Max(fixedLength, Math.Max(events.Select(e => e.time).DefaultIfEmpty(0f).Max(), curves.Select(c => c.Item4.keys.Select(k => k.time).DefaultIfEmpty(0f).Max()).DefaultIfEmpty(0f).Max())); }
		}
		public void AddEvent(AnimationEvent e) { events.Add(e); }
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add(Tuple.Create(relativePath, type, propertyName, curve));
		}
	}

	public sealed class AnimationState
	{
		internal Animation owner;
		internal bool playing, fresh;
		public AnimationClip clip;
		public string name;
		/// <summary>
		/// weight is stored but never read, so states are not blended as they are in Unity.
		/// </summary>
		public float time, speed = 1f, weight = 1f;
		public bool enabled { get { return playing; } set { playing = value; } }
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode; } }
		internal bool Finished { get { return !playing || (Wrap == WrapMode.ClampForever && (speed >= 0 ? time >= length : time <= 0f)); } }

		internal void Tick(float dt)
		{
			float len = length, prev = time;
			time += dt * speed;
			WrapMode wrap = Wrap;
			// PingPong and ClampForever both fall to the last branch, where time keeps running and
			// the sample is clamped to the clip. So PingPong holds the end pose instead of
			// bouncing back as in Unity.
			if (wrap == WrapMode.Loop && len > 0f && (time >= len || time < 0f))
			{
				Fire(prev, speed > 0 ? len : 0f);
				time = speed > 0 ? time - len : time + len;
				fresh = true;
				Fire(speed > 0 ? 0f : len, time);
			}
			else if ((wrap == WrapMode.Once || wrap == WrapMode.Default) && (speed > 0 ? time >= len : time <= 0f))
			{
				time = speed > 0 ? len : 0f;
				Fire(prev, time);
				Sample(time);
				if (playing && owner.Current(this) == this) { playing = false; time = 0f; }
				return;
			}
			else Fire(prev, time);
			Sample(Mathf.Clamp(time, 0f, len));
		}

		void Fire(float from, float to)
		{
			bool first = fresh;
			fresh = false;
			foreach (AnimationEvent e in clip.events.ToList())
			{
				bool passed = to >= from ? (e.time > from || (first && e.time >= from)) && e.time <= to
					: (e.time < from || (first && e.time <= from)) && e.time >= to;
				if (!passed || !playing) continue;
				if (!Player.Send(owner.gameObject, e.functionName, e, true))
					Debug.LogError("AnimationEvent " + e.functionName + " on " + clip.name + " has no receiver on " + owner.gameObject.name);
			}
		}

		internal void Sample(float t)
		{
			foreach (var c in clip.curves)
			{
				Transform target = c.Item1 == "" ? owner.transform : owner.transform.Find(c.Item1);
				Component comp = target == null ? null : target.GetComponent(c.Item2);
				if (comp == null) continue;
				float v = c.Item4.Evaluate(t);
				// On a Transform only localPosition.x, y and z are handled. Unity also animates
				// rotation and scale, but such a curve here falls through to reflection by that
				// name.
				if (comp is Transform && c.Item3.StartsWith("localPosition."))
				{
					Vector3 p = ((Transform)comp).localPosition;
					if (c.Item3.EndsWith("x")) p.x = v; else if (c.Item3.EndsWith("y")) p.y = v; else p.z = v;
					((Transform)comp).localPosition = p;
					continue;
				}
				FieldInfo f = c.Item2.GetField(c.Item3, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null) f.SetValue(comp, f.FieldType == typeof(bool) ? (object)(v != 0f) : v);	// a bool field: non-zero is true
				else c.Item2.GetProperty(c.Item3).SetValue(comp, v);
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Queue<string> queued = new Queue<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name gets a new one-second Once state with an empty clip, where
				// Unity's indexer returns null.
				if (!states.TryGetValue(name, out s)) { AddClip(new AnimationClip(name, 1f, WrapMode.Once), name); s = states[name]; }
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
		/// A name that has a state already gets the new clip in that state (a playing text clip re-added in Start plays on).
		public void AddClip(AnimationClip c, string name) { AnimationState s; if (states.TryGetValue(name, out s)) s.clip = c; else states[name] = new AnimationState { owner = this, clip = c, name = name }; }
		internal AnimationState Current(AnimationState s) { AnimationState c; return states.TryGetValue(s.name, out c) ? c : null; }

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			if (clip != null && name == clip.name && !states.ContainsKey(name)) AddClip(clip, name);
			AnimationState s = this[name];
			foreach (AnimationState other in states.Values) if (other != s) other.playing = false;
			if (!s.playing)
			{
				s.playing = true; s.fresh = true;
				if (!gameObject.isAsset) Player.Log("anim " + gameObject.name + " " + name + (s.speed < 0 ? " (backwards)" : ""));
			}
			// This returns true even for a name with no clip, which Unity reports by returning
			// false.
			return true;
		}
		public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string name, QueueMode mode)
		{
			if (mode == QueueMode.PlayNow || !isPlaying) Play(name); else queued.Enqueue(name);
			return this[name];
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0f; } queued.Clear(); }

		internal void AutoPlay() { if (playAutomatically && clip != null && enabled) Play(); }

		internal void Tick(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values.ToList()) if (s.playing) s.Tick(dt);
			if (queued.Count > 0 && states.Values.All(s => s.Finished)) Play(queued.Dequeue());
		}

		internal override void CopyFrom(Component original, Func<object, object> map)
		{
			states = ((Animation)original).states.ToDictionary(p => p.Key, p => new AnimationState { owner = this, clip = p.Value.clip, name = p.Key, speed = p.Value.speed, wrapMode = p.Value.wrapMode });
			queued = new Queue<string>();
		}
	}
}
