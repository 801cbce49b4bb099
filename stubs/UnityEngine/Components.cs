// Stand-in for Unity 4's rendering-free components: renderers that keep state (sprite, colour, enabled, bounds),
// 2D colliders with real shapes, Rigidbody2D, AudioSource, TextMesh, GUIText, Camera (orthographic), Animator,
// MeshFilter. Nothing is drawn; what a person would see or hear changing is written to the player's log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool enabledValue = true;
		public Material material = new Material();
		public int sortingOrder;
		public bool enabled
		{
			get { return enabledValue; }
			set { if (enabledValue != value) { enabledValue = value; Player.Log((value ? "shown " : "hidden ") + name + " renderer"); } }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal override void CopyFrom(Component original, Func<object, object> map) { material = new Material(material); }
	}

	public class MeshRenderer : Renderer
	{
		public override Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				if (f == null || f.mesh == null || f.mesh.vertices.Length == 0) return base.bounds;
				Vector3[] w = f.mesh.vertices.Select(v => transform.TransformPoint(v)).ToArray();
				Bounds b = new Bounds(w[0], Vector3.zero);
				foreach (Vector3 v in w) b.Encapsulate(v);
				return b;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		Sprite spriteValue;
		Color colorValue = Color.white;
		public Sprite sprite
		{
			get { return spriteValue; }
			set { if (spriteValue != value) { spriteValue = value; if (!gameObject.isAsset) Player.Log("sprite " + name + " = " + (value == null ? "none" : value.name)); } }
		}
		public Color color { get { return colorValue; } set { colorValue = value; } }
		public override Bounds bounds
		{
			get
			{
				if (spriteValue == null) return base.bounds;
				Bounds local = spriteValue.bounds;
				Vector3 s = transform.lossyScale;
				// The box ignores the object's rotation, so a rotated sprite keeps its unrotated
				// width and height here, while Unity's bounds grow to enclose the rotated sprite.
				return new Bounds(transform.TransformPoint(local.center), new Vector3(Mathf.Abs(local.size.x * s.x), Mathf.Abs(local.size.y * s.y), Mathf.Abs(local.size.z * s.z)));
			}
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		internal override void CopyFrom(Component original, Func<object, object> map) { if (mesh != null) mesh = mesh.Copy(); }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1f;
	}

	public class Collision2D
	{
		public Collision2D(Collider2D other) { collider = other; }
		public Collider2D collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D r = t.GetComponent<Rigidbody2D>(); if (r != null) return r; } return null; }
		}
		/// The shape's outline in its own object's space.
		internal abstract Vector2[] LocalOutline();
		internal Vector2[] WorldOutline() { return LocalOutline().Select(p => (Vector2)transform.TransformPoint(p)).ToArray(); }
		public Bounds bounds
		{
			get
			{
				Vector2[] w = WorldOutline();
				Bounds b = new Bounds(new Vector3(w[0].x, w[0].y, transform.position.z), Vector3.zero);
				foreach (Vector2 p in w) b.Encapsulate(new Vector3(p.x, p.y, transform.position.z));
				return b;
			}
		}
		public virtual bool OverlapPoint(Vector2 point) { return Inside(WorldOutline(), point); }

		internal bool Overlaps(Collider2D other)
		{
			Bounds a = bounds, b = other.bounds;
			if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) return false;
			Vector2[] p = WorldOutline(), q = other.WorldOutline();
			if (p.Any(v => Inside(q, v)) || q.Any(v => Inside(p, v))) return true;
			for (int i = 0; i < p.Length; i++)
				for (int j = 0; j < q.Length; j++)
					if (SegmentsCross(p[i], p[(i + 1) % p.Length], q[j], q[(j + 1) % q.Length])) return true;
			return false;
		}

		internal static bool Inside(Vector2[] poly, Vector2 pt)
		{
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
				if ((poly[i].y > pt.y) != (poly[j].y > pt.y) && pt.x < (poly[j].x - poly[i].x) * (pt.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
					inside = !inside;
			return inside;
		}
		static float Side(Vector2 a, Vector2 b, Vector2 c) { return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x); }
		static bool SegmentsCross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
		{
			return Side(a, b, c) * Side(a, b, d) < 0 && Side(c, d, a) * Side(c, d, b) < 0;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 center;
		/// As in Unity, a box added to an object that shows a sprite takes the sprite's size and centre.
		internal override void OnAdded()
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) { size = sr.sprite.bounds.size; center = sr.sprite.bounds.center; }
		}
		internal override Vector2[] LocalOutline()
		{
			Vector2 h = size * 0.5f;
			return new[] { center + new Vector2(-h.x, -h.y), center + new Vector2(h.x, -h.y), center + new Vector2(h.x, h.y), center + new Vector2(-h.x, h.y) };
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		List<Vector2[]> paths = new List<Vector2[]> { new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) } };
		public int pathCount { get { return paths.Count; } set { while (paths.Count < value) paths.Add(new Vector2[0]); if (paths.Count > value) paths.RemoveRange(value, paths.Count - value); } }
		public Vector2[] points { get { return paths[0]; } set { paths[0] = value; } }
		public void SetPath(int index, Vector2[] points) { pathCount = Mathf.Max(pathCount, index + 1); paths[index] = points; }
		/// <summary>
		/// Every path is joined into one outline, so overlap tests here treat a collider with
		/// several paths as one polygon, while Unity's physics keeps each path a separate shape.
		/// </summary>
		internal override Vector2[] LocalOutline() { return paths.SelectMany(p => p).ToArray(); }
		internal override void CopyFrom(Component original, Func<object, object> map) { paths = paths.Select(p => (Vector2[])p.Clone()).ToList(); }
		Vector2[][] WorldPaths() { return paths.Where(p => p.Length > 2).Select(p => p.Select(v => (Vector2)transform.TransformPoint(v)).ToArray()).ToArray(); }
		public override bool OverlapPoint(Vector2 point) { return WorldPaths().Count(p => Inside(p, point)) % 2 == 1; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		float startAt = -1f;
		public float time;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			startAt = Time.time + delay; playing = true; time = 0f;
			if (delay <= 0f) Begin();
		}
		public void PlayOneShot(AudioClip one) { PlayOneShot(one, 1f); }
		public void PlayOneShot(AudioClip one, float volumeScale) { if (one != null) Player.Log("sound " + one.name); }
		public void Stop() { playing = false; startAt = -1f; time = 0f; }
		public void Pause() { playing = false; }
		void Begin() { startAt = -1f; if (clip != null) Player.Log("sound " + clip.name + (loop ? " (loop)" : "")); }
		internal void Tick()
		{
			if (!playing) return;
			if (startAt >= 0f) { if (Time.time >= startAt - 1e-4f) Begin(); return; }
			time += Time.deltaTime * pitch;
			if (clip == null || time < clip.length) return;
			if (loop) time -= clip.length; else { playing = false; time = 0f; }
		}
	}

	public class TextMesh : Component
	{
		string textValue = "";
		public Color color = Color.white;
		public string text
		{
			get { return textValue; }
			set { if (textValue != value) { textValue = value; if (!gameObject.isAsset) Player.Log("text " + name + " = \"" + value + "\""); } }
		}
	}

	public class GUIText : Behaviour
	{
		string textValue = "";
		public Color color = Color.white;
		public Material material = new Material();
		public string text
		{
			get { return textValue; }
			set { if (textValue != value) { textValue = value; if (!gameObject.isAsset) Player.Log("text " + name + " = \"" + value + "\""); } }
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		/// <summary>
		/// This is always the screen's ratio and cannot be set, while Unity's aspect can be
		/// assigned and then no longer follows the screen.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		/// <summary>
		/// This takes the first object tagged MainCamera whether or not its camera is enabled,
		/// while Unity returns the first enabled camera with that tag.
		/// </summary>
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		/// <summary>
		/// This always projects orthographically and ignores the camera's rotation, whatever
		/// orthographic says, while Unity uses a perspective projection, with p.z as the distance,
		/// when orthographic is false.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) * 0.5f * Screen.width, ((p.y - c.y) / orthographicSize + 1f) * 0.5f * Screen.height, p.z - c.z);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		void Set(string name, object value)
		{
			object old;
			if (parameters.TryGetValue(name, out old) && Equals(old, value)) return;
			parameters[name] = value;
			Player.Log("animator " + gameObject.name + " " + name + " = " + value);
		}
		public void SetBool(string name, bool value) { Set(name, value); }
		internal override void CopyFrom(Component original, Func<object, object> map)
		{
			parameters = new Dictionary<string, object>(parameters);
		}
	}
}
