// Stand-in for the Unity 4 player loop (not a Unity API): scenes registered by name and built on load, frames of a
// fixed step (Awake, Start, Update, coroutines, animations, sounds, 2D triggers and collisions, OnGUI, destroys,
// level loads), the mouse fed at world points, and one log of what a person would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static float StepSeconds = 1f / 30f;
		public static event Action<string> OnLog;
		public static readonly List<string> Lines = new List<string>();

		static readonly List<GameObject> all = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static List<Component> pendingAwake;
		internal static string pendingLevel;
		static bool building;
		internal static int frame;
		static bool pressPending, releasePending, held;
		static Collider2D pressed, hovered;
		internal static string guiClick;

		public static IEnumerable<GameObject> Objects { get { return all.Where(g => !g.destroyed && !g.isAsset).ToList(); } }

		public static void Log(string message)
		{
			if (building) return;	// what the scene holds as it is built is not news
			string line = Time.time.ToString("0.00") + " " + message;
			Lines.Add(line);
			if (OnLog != null) OnLog(line);
		}

		// Scenes and resources -----------------------------------------------------------------------------
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }
		/// A GameObject built as an asset (a prefab): out of the scene, never updated, cloned by Instantiate.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.isAsset = true;
			if (pendingAwake != null) pendingAwake.RemoveAll(c => c.gameObject.isAsset);
			return go;
		}

		/// Forgets every object, coroutine, resource and the time: a fresh player, as when the app starts.
		public static void Reset()
		{
			foreach (GameObject g in all) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			all.Clear(); awoken.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear(); resources.Clear(); Lines.Clear();
			pendingLevel = null; pendingAwake = null; frame = 0; held = pressPending = releasePending = false;
			pressed = hovered = null; guiClick = null;
			Time.time = 0f; Application.loadedLevelName = "";
			Random.seed = 0;
		}

		/// Loads a scene at once (the host's start); scripts use Application.LoadLevel, done at the end of a frame.
		public static void LoadScene(string name) { pendingLevel = name; LoadPendingLevel(); }

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			// Objects are destroyed before the scene name is looked up, so an unknown name leaves
			// an empty scene. Unity logs the error and keeps the current scene.
			foreach (GameObject g in all.Where(g => !g.destroyed && !g.isAsset && !g.transform.root.gameObject.keepOnLoad).ToList()) DestroyNow(g);
			contacts.Clear();
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Application.LoadLevel: no scene named " + name); return; }
			Application.loadedLevelName = name;
			Log("scene loaded " + name);
			pendingAwake = new List<Component>();
			building = true;
			try { build(); }
			finally
			{
				List<Component> built = pendingAwake;
				pendingAwake = null;
				building = false;
				foreach (Component c in built) Awaken(c);
			}
		}

		internal static void Register(GameObject go) { all.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			if (pendingAwake != null) pendingAwake.Add(c); else Awaken(c);
		}

		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static void Awaken(Component c)
		{
			if (c.destroyed || c.gameObject.isAsset || !c.gameObject.activeInHierarchy || awoken.Contains(c)) return;
			awoken.Add(c);
			if (c is Animation) ((Animation)c).AutoPlay();
			if (!(c is MonoBehaviour)) return;
			Send(c, "Awake", null);
			if (((MonoBehaviour)c).enabled) Send(c, "OnEnable", null);
		}

		internal static void ActiveChanged(GameObject go)
		{
			bool on = go.activeInHierarchy;
			foreach (Component c in go.GetComponentsInChildren<Component>(true))
			{
				if (on) { if (!awoken.Contains(c)) Awaken(c); else if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnEnable", null); }
				else if (c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnDisable", null);
			}
			if (!on) coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject.isAsset || !b.gameObject.activeInHierarchy || !awoken.Contains(b)) return;
			Send(b, b.enabled ? "OnEnable" : "OnDisable", null);
		}

		// Instantiate: a deep copy of a GameObject hierarchy, references inside it pointing at the copy ---------
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component> created = new List<Component>();
			List<Component> outer = pendingAwake;
			pendingAwake = created;
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			pendingAwake = outer;
			foreach (Component c in created) ComponentAdded(c);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
			copy.tag = source.tag; copy.layer = source.layer;
			if (!source.activeSelf) copy.SetActive(false);
			map[source] = copy; map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = copy;
				copy.components.Add(cc);
				pendingAwake.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Every instance field is copied, including private and non-serialized ones. Unity's
		/// Instantiate copies only serialized fields and leaves the rest at their defaults.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			Func<object, object> remap = v => v != null && map.ContainsKey(v) ? map[v] : v;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Array && f.FieldType.IsArray)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) a.SetValue(remap(a.GetValue(i)), i);
						v = a;
					}
					f.SetValue(to, remap(v));
				}
			to.CopyFrom(from, remap);
		}

		// Destroy ----------------------------------------------------------------------------------------
		internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && awoken.Contains(c)) Send(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
				return;
			}
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			// Only OnDestroy is sent here. Unity first sends OnDisable to enabled scripts on an
			// active object that is being destroyed.
			foreach (Component c in go.components.ToList()) if (c is MonoBehaviour && awoken.Contains(c)) Send(c, "OnDestroy", null);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; awoken.Remove(c); }
			coroutines.RemoveAll(r => r.owner.gameObject == go);
			all.Remove(go);
		}

		// Messages ---------------------------------------------------------------------------------------
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// Calls a script's method by name, as Unity's messages do; true when the component has it.
		internal static bool Send(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null || c.destroyed) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Argument(arg, ps[0].ParameterType) };
			object result;
			// An exception thrown by a message propagates and stops the rest of the frame. Unity
			// logs it and goes on calling the other scripts.
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			return true;
		}

		static object Argument(object arg, Type type)
		{
			AnimationEvent e = arg as AnimationEvent;
			if (e != null && type != typeof(AnimationEvent))
			{
				if (type == typeof(float)) return e.floatParameter;
				if (type == typeof(int)) return e.intParameter;
				if (type == typeof(string)) return e.stringParameter;
				return e.objectReferenceParameter;
			}
			if (arg == null && type.IsValueType) return Activator.CreateInstance(type);
			return arg;
		}

		internal static bool Send(GameObject go, string name, object arg, bool disabledToo)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				if (disabledToo || b.enabled) any |= Send(b, name, arg);
			return any;
		}

		// Coroutines -------------------------------------------------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waiting = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : y;
				co.yieldFrame = frame;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				object w = co.waiting;
				bool ready = endOfFrame ? w is WaitForEndOfFrame
					: w is float ? Time.time >= (float)w - 1e-4f
					: w is Coroutine ? ((Coroutine)w).done
					: !(w is WaitForEndOfFrame) && co.yieldFrame < frame;
				if (ready) Advance(co);
			}
		}

		// The frame --------------------------------------------------------------------------------------
		public static void Run(float seconds) { for (int n = Mathf.Max(1, Mathf.RoundToInt(seconds / StepSeconds)); n > 0; n--) Frame(); }

		public static void Frame()
		{
			frame++;
			Time.deltaTime = StepSeconds;
			Time.time += StepSeconds;
			StartNew();
			// Physics runs once per rendered frame and no FixedUpdate message is ever sent. Unity
			// steps physics and FixedUpdate on their own fixed timestep.
			Physics();
			MouseEvents();
			StartNew();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update", null);
			RunCoroutines(false);
			foreach (Animation a in Live<Animation>()) a.Tick(StepSeconds);
			foreach (AudioSource s in Live<AudioSource>()) s.Tick();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "LateUpdate", null);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "OnGUI", null);
			GUI.EndFrame();
			RunCoroutines(true);
			foreach (var d in destroys.Where(d => d.Value <= Time.time + 1e-4f).ToList()) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null) { Log("load level " + pendingLevel); LoadPendingLevel(); }
			Input.buttonDown = false;
		}

		/// Start comes before a script's first physics message and mouse event, and before its first Update.
		static void StartNew() { foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; Send(b, "Start", null); } }

		static List<MonoBehaviour> Behaviours()
		{
			return all.Where(g => !g.destroyed && !g.isAsset && g.activeInHierarchy).SelectMany(g => g.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed && awoken.Contains(b)).ToList();
		}
		static List<T> Live<T>() where T : Component
		{
			return all.Where(g => !g.destroyed && !g.isAsset && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}

		// Mouse ------------------------------------------------------------------------------------------
		public static void Press(Vector2 world) { MoveTo(world); pressPending = true; }
		public static void Move(Vector2 world) { MoveTo(world); }
		public static void Release() { releasePending = true; }
		public static void ClickGui(string label) { guiClick = label; }

		static void MoveTo(Vector2 world)
		{
			Camera cam = Camera.main;
			Input.mousePosition = cam != null ? cam.WorldToScreenPoint(world) : (Vector3)world;
		}

		static Vector2 MouseWorld()
		{
			Camera cam = Camera.main;
			return cam != null ? cam.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
		}

		/// The front-most enabled 2D collider under a world point (smallest z, then the later sorting order).
		public static Collider2D HitTest(Vector2 world)
		{
			return Live<Collider2D>().Where(c => c.enabled && c.OverlapPoint(world))
				.OrderBy(c => c.transform.position.z)
				.ThenByDescending(c => c.renderer is SpriteRenderer ? c.renderer.sortingOrder : 0)
				.ThenByDescending(c => all.IndexOf(c.gameObject)).FirstOrDefault();
		}

		/// <summary>
		/// Only OnMouseEnter, OnMouseExit, OnMouseDown, OnMouseDrag and OnMouseUp are sent. Unity
		/// also sends OnMouseOver every frame the pointer is over a collider, and OnMouseUpAsButton
		/// on a release over the pressed collider.
		/// </summary>
		static void MouseEvents()
		{
			Collider2D over = HitTest(MouseWorld());
			if (over != hovered)
			{
				if (hovered) Send(hovered.gameObject, "OnMouseExit", null, false);
				hovered = over;
				if (over) Send(over.gameObject, "OnMouseEnter", null, false);
			}
			if (pressPending)
			{
				pressPending = false; held = true; Input.buttonDown = true;
				pressed = over;
				if (pressed) Send(pressed.gameObject, "OnMouseDown", null, false);
			}
			else if (held && pressed) Send(pressed.gameObject, "OnMouseDrag", null, false);
			if (releasePending)
			{
				releasePending = false; held = false;
				if (pressed) Send(pressed.gameObject, "OnMouseUp", null, false);
				pressed = null;
			}
		}

		// 2D physics: triggers and collisions between overlapping colliders, one with a Rigidbody2D -------------
		static void Physics()
		{
			List<Collider2D> colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			Dictionary<Collider2D, Rigidbody2D> body = colliders.ToDictionary(c => c, c => c.attachedRigidbody);
			Dictionary<Collider2D, Bounds> box = colliders.ToDictionary(c => c, c => c.bounds);
			foreach (Collider2D a in colliders.Where(c => body[c] != null))
				foreach (Collider2D b in colliders)
				{
					if (a == b || (body[b] != null && now.Contains((b, a))) || body[a] == body[b]) continue;
					Bounds p = box[a], q = box[b];
					if (p.max.x < q.min.x || q.max.x < p.min.x || p.max.y < q.min.y || q.max.y < p.min.y) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1 && pair.Item2 && (pair.Item1.isTrigger || pair.Item2.isTrigger)) Contact(pair, "OnTriggerExit2D");
			foreach (var pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				// Collisions get only OnCollisionEnter2D in this stub. Unity also sends
				// OnCollisionStay2D while the contact lasts and OnCollisionExit2D when it ends.
				if (!contacts.Contains(pair)) Contact(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
				else if (trigger) Contact(pair, "OnTriggerStay2D");
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Contact((Collider2D, Collider2D) pair, string message)
		{
			Collider2D a = pair.Item1, b = pair.Item2;
			bool collision = message.StartsWith("OnCollision");
			if (a) Send(a.gameObject, message, collision ? (object)new Collision2D(b) : b, false);
			if (a && b) Send(b.gameObject, message, collision ? (object)new Collision2D(a) : a, false);
		}
	}
}
