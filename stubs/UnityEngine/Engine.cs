// Stand-in for the Unity player's runtime (scene registry, frame loop, lifecycle calls, Instantiate's cloning, input feed); not Unity itself. The host (player, tests) drives it through UnityEngine.Host.Engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Host {
	public static class Engine {
		public static Action<string> Log = new Action<string>(Console.WriteLine);
		public static string PrefsPath = "PlayerPrefs.txt";
		public static DeviceType DeviceType = DeviceType.Handheld;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static Camera mainCam;
		internal static bool quit;
		internal static float time;
		internal static int frame;
		internal static Touch[] touches = new Touch[0];
		internal static Vector3 mousePos;
		internal static bool mouseHeld, mouseUp;
		internal static List<KeyCode> keysDown = new List<KeyCode>();

		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string current, pending;
		static bool building;
		static List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static Vector2[] fingers = new Vector2[0];
		static List<KeyCode> keysPending = new List<KeyCode>();
		static Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();
		/// <summary>
		/// Only these five messages are ever sent. Unlike Unity, scripts here never receive
		/// OnEnable, OnDisable, OnDestroy, FixedUpdate or any other message.
		/// </summary>
		static readonly string[] names = { "Awake", "Start", "Update", "LateUpdate", "OnGUI" };
		const int AWAKE = 0, START = 1, UPDATE = 2, LATEUPDATE = 3, ONGUI = 4;

		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		public static void LoadScene(string name) {
			pending = name;
		}

		public static string CurrentScene {
			get { return current; }
		}

		public static bool QuitRequested {
			get { return quit; }
		}

		public static List<GameObject> SceneObjects {
			get { return new List<GameObject>(objects); }
		}

		public static GameObject CreatePrefab(string name) {
			return new GameObject(name, true);
		}

		public static void SetTouches(params Vector2[] screenPositions) {
			fingers = (Vector2[])screenPositions.Clone();
		}

		public static void PressKey(KeyCode key) {
			keysPending.Add(key);
		}

		public static void Reset() {
			Unload();
			scenes.Clear();
			current = null;
			pending = null;
			building = false;
			deferred.Clear();
			time = 0;
			frame = 0;
			fingers = new Vector2[0];
			touches = new Touch[0];
			mousePos = new Vector3(0, 0, 0);
			mouseHeld = mouseUp = false;
			keysPending.Clear();
			keysDown.Clear();
			quit = false;
			PlayerPrefs.prefs = null;
			UnityPlayerActivity.current = new UnityPlayerActivity();
		}

		// one frame (spec/engine.md §4)
		public static void Step() {
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
			frame++;
			// Time.time is the frame count divided by 60, so it advances exactly one sixtieth of a
			// second per frame. It ignores both the real clock and Time.timeScale, unlike Unity,
			// where a timeScale of 0 stops it.
			time = (float)(frame / 60.0);
			touches = new Touch[fingers.Length];
			for (int i = 0; i < fingers.Length; i++) touches[i].position = fingers[i];
			mouseUp = mouseHeld && fingers.Length == 0;
			mouseHeld = fingers.Length > 0;
			if (mouseHeld) mousePos = fingers[0];
			keysDown = keysPending;
			keysPending = new List<KeyCode>();
			RunStarts();
			RunAll(UPDATE);
			RunStarts();
			RunAll(LATEUPDATE);
			RunAll(ONGUI);
		}

		static void Load(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Log("Scene not registered: " + name);
				return;
			}
			Unload();
			current = name;
			Log("Scene loaded: " + name);
			building = true;
			try {
				build();
			} catch (Exception e) {
				Log("Exception while building " + name + ": " + e);
			}
			building = false;
			List<MonoBehaviour> woken = deferred;
			deferred = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in woken) if (!b.go.template && b.go.activeInHierarchy) Wake(b);
		}

		// the scene's objects become fake-null
		static void Unload() {
			// Unloading only marks objects and components as destroyed. No OnDestroy is sent,
			// unlike a scene load in Unity.
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			startQueue.Clear();
			mainCam = null;
		}

		internal static Component Add(GameObject g, Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = g;
			g.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !g.template) {
				if (building) deferred.Add(b);
				else if (g.activeInHierarchy) Wake(b);
			}
			return c;
		}

		static void Wake(MonoBehaviour b) {
			if (b.awoken) return;
			b.awoken = true;
			startQueue.Add(b);
			Call(b, AWAKE);
		}

		// Awake for what has just become active in the hierarchy (parent first)
		internal static void Activate(GameObject g) {
			if (building || g.template || !g.activeInHierarchy) return;
			WakeTree(g.transform);
		}

		static void WakeTree(Transform t) {
			if (!t.go.selfActive) return;
			List<Component> cs = t.go.components;
			for (int i = 0; i < cs.Count; i++) if (cs[i] is MonoBehaviour) Wake((MonoBehaviour)cs[i]);
			for (int i = 0; i < t.children.Count; i++) WakeTree(t.children[i]);
		}

		// a child put under a prefab becomes part of the prefab; one put under an active object may wake
		internal static void Reparented(Transform t) {
			if ((object)t.par != null && t.par.go.template && !t.go.template) MakeTemplate(t);
			else Activate(t.go);
		}

		static void MakeTemplate(Transform t) {
			t.go.template = true;
			objects.Remove(t.go);
			foreach (Transform child in t.children) MakeTemplate(child);
		}

		static void RunStarts() {
			bool ran = true;
			while (ran) {
				ran = false;
				MonoBehaviour[] queue = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour b in queue) {
					if (b.destroyed || b.go.template) continue;
					if (!b.go.activeInHierarchy) {
						startQueue.Add(b);
						continue;
					}
					b.started = true;
					Call(b, START);
					ran = true;
				}
			}
		}

		static void RunAll(int method) {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				foreach (Component c in g.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.started && b.go.activeInHierarchy) Call(b, method);
		}

		// lifecycle methods by name, any access, base classes included; an exception is logged and the frame goes on
		static void Call(MonoBehaviour b, int method) {
			MethodInfo[] ms;
			Type type = b.GetType();
			if (!methods.TryGetValue(type, out ms)) {
				ms = new MethodInfo[names.Length];
				for (int i = 0; i < names.Length; i++)
					for (Type t = type; ms[i] == null && t != typeof(MonoBehaviour); t = t.BaseType)
						ms[i] = t.GetMethod(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[type] = ms;
			}
			if (ms[method] == null) return;
			try {
				ms[method].Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Log("Exception in " + type.Name + "." + names[method] + ": " + e);
			}
		}

		// Instantiate: a fresh tree in the current scene, the root at position/rotation with the prefab's scale, then Awake (parent first)
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation) {
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> pairs = new List<Component>();
			GameObject root = CloneTree(source.transform, null, map, pairs);
			root.name = source.name + "(Clone)";
			Transform t = root.transform;
			t.lp = position;
			t.lr = rotation;
			for (int i = 0; i < pairs.Count; i += 2) CopyFields(pairs[i], pairs[i + 1], map);
			Activate(root);
			return root;
		}

		static GameObject CloneTree(Transform s, Transform parent, Dictionary<object, object> map, List<Component> pairs) {
			GameObject g = new GameObject(s.go.name, false);
			g.selfActive = s.go.selfActive;
			Transform t = g.transform;
			map[s.go] = g;
			map[s] = t;
			t.lp = s.lp;
			t.lr = s.lr;
			t.ls = s.ls;
			if ((object)parent != null) {
				t.par = parent;
				parent.children.Add(t);
			}
			for (int i = 1; i < s.go.components.Count; i++) {
				Component sc = s.go.components[i];
				Component c = (Component)Activator.CreateInstance(sc.GetType(), true);
				c.go = g;
				g.components.Add(c);
				map[sc] = c;
				pairs.Add(sc);
				pairs.Add(c);
				if (building && c is MonoBehaviour) deferred.Add((MonoBehaviour)c);
			}
			foreach (Transform child in s.children) CloneTree(child, t, map, pairs);
			return g;
		}

		// the public fields Unity would serialize; arrays are cloned, references into the cloned tree remapped, other objects shared
		static void CopyFields(Component source, Component c, Dictionary<object, object> map) {
			if (!(source is MonoBehaviour)) {
				source.CopyTo(c);
				return;
			}
			for (Type t = source.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					// Only public fields of these types are copied. A private [SerializeField]
					// field, a List<T> field or a field of a [Serializable] class keeps the
					// clone's own initial value, unlike Unity's Instantiate, which copies all of
					// these.
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serialized(f.FieldType)) continue;
					object v = f.GetValue(source);
					Array a = v as Array;
					if (a != null) {
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
						v = a;
					}
					f.SetValue(c, Remap(v, map));
				}
		}

		static bool Serialized(Type t) {
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serialized(t.GetElementType());
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
		}

		static object Remap(object v, Dictionary<object, object> map) {
			object to;
			if (v is Object && map.TryGetValue(v, out to)) return to;
			return v;
		}
	}
}
