// The Unity player's stand-in: keeps the live objects, runs Awake/Start/Update by reflection, the
// coroutines and the tweens, one simulated frame at a time (1/60 s), and loads scenes through the
// builders that the host registers. Instantiate clones hierarchies as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStub {

	public static class Engine {
		/// <summary>Objects created while this is true are prefabs: never found, started or updated.</summary>
		public static bool BuildingPrefabs;
		/// <summary>Scene builders by scene name; each creates the scene's objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>What the stand-ins were asked to do (ads shown, links opened, clips played...).</summary>
		public static readonly List<string> Events = new List<string>();
		/// <summary>Exceptions the scripts threw; like Unity, the player logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Tween> tweens = new List<Tween>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static List<MonoBehaviour> awakeQueue;
		internal static string pendingLevel;

		public static void Reset() {
			foreach (GameObject go in live.ToList()) Destroy(go);
			live.Clear(); routines.Clear(); tweens.Clear(); Events.Clear(); Errors.Clear();
			pendingLevel = null; awakeQueue = null; BuildingPrefabs = false;
			Time.time = 0; Time.frameCount = 0;
			Application.loadedLevelName = string.Empty;
			Application.isQuitting = false;
			Input.pressed.Clear();
		}

		public static void Record(string what) {
			Events.Add(what);
			Console.WriteLine("[stand-in] " + what);
		}

		internal static void Register(GameObject go) { if (!go.isPrefab) live.Add(go); }

		public static IEnumerable<GameObject> Objects { get { return live.Where(g => !g.destroyed); } }

		public static void Run(float seconds) {
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames && !Application.isQuitting; i++) Frame();
		}

		/// <summary>
		/// Each frame runs only Start, Update, coroutines and tweens. Unity would also send
		/// FixedUpdate, LateUpdate, OnEnable, OnDisable and OnDestroy, but the engine never calls
		/// any of these on its own.
		/// </summary>
		public static void Frame() {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = live.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in behaviours) {
				if (!mb.started && mb.awoken && mb.enabled && Alive(mb)) { mb.started = true; Call(mb, "Start", null, false); }
			}
			foreach (MonoBehaviour mb in behaviours) {
				if (mb.started && mb.enabled && Alive(mb)) Call(mb, "Update", null, false);
			}
			foreach (Routine r in routines.ToList()) {
				if (!Alive(r.owner)) { routines.Remove(r); continue; }
				if (r.Ready()) Step(r);
			}
			foreach (Tween t in tweens.ToList()) t.Advance(Time.deltaTime);
			Input.pressed.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		static void Fail(Exception e) {
			Errors.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		/// <summary>Destroys every scene object that is not kept, builds the scene, then wakes it.</summary>
		public static void LoadLevelNow(string level) {
			if (!Scenes.TryGetValue(level, out Action build)) throw new InvalidOperationException("no scene " + level);
			foreach (GameObject go in live.ToList()) {
				if (!go.destroyed && go.transform.parent == null && !go.keep) Destroy(go);
			}
			Application.loadedLevelName = level;
			awakeQueue = new List<MonoBehaviour>();
			try { build(); }
			finally {
				List<MonoBehaviour> queue = awakeQueue;
				awakeQueue = null;
				foreach (MonoBehaviour mb in queue) {
					if (!mb.awoken && Alive(mb)) Awake(mb);
				}
			}
		}

		internal static Component AddComponent(GameObject go, Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			FillSerializedDefaults(c);
			if (c is MonoBehaviour mb && !go.isPrefab) {
				if (awakeQueue != null) awakeQueue.Add(mb);
				else if (go.activeInHierarchy) Awake(mb);
			}
			return c;
		}

		static void Awake(MonoBehaviour mb) {
			mb.awoken = true;
			Call(mb, "Awake", null, false);
		}

		/// <summary>An object set active wakes the behaviours below it that have not woken yet.</summary>
		internal static void Activated(GameObject go) {
			if (go.isPrefab || awakeQueue != null || !go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in Hierarchy(go).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) {
				if (!mb.awoken && Alive(mb)) Awake(mb);
			}
		}

		static IEnumerable<GameObject> Hierarchy(GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
		}

		internal static GameObject Find(string name) {
			foreach (GameObject go in live) {
				if (!go.destroyed && go.activeInHierarchy && (go.name == name || PathOf(go).EndsWith("/" + name))) return go;
			}
			return null;
		}

		public static string PathOf(GameObject go) {
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		/// <summary>
		/// Destruction takes effect at once, in the middle of the frame. Unity's Object.Destroy
		/// waits until after the current Update loop, so there a just-destroyed object still
		/// compares unequal to null for the rest of that frame, while here it is null immediately.
		/// </summary>
		internal static void Destroy(Object obj) {
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject go) {
				if (go.transform.parent != null) go.transform.parent = null;
				foreach (GameObject g in Hierarchy(go).ToList()) {
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					live.Remove(g);
				}
				tweens.RemoveAll(t => t.go.destroyed);
			}
			else if (obj is Component comp) {
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		// ---- method calls by name, as Unity's messages do ----

		static MethodInfo[] Methods(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo[] found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				}
				found = list.ToArray();
				methods[(type, name)] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name with the argument (or without it, or with its default);
		/// an IEnumerator result is started as a coroutine. False when there is no such method.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg) {
			MethodInfo[] candidates = Methods(mb.GetType(), name);
			if (candidates.Length == 0) return false;
			MethodInfo m = null;
			object[] args = null;
			if (withArg) {
				m = candidates.FirstOrDefault(c => c.GetParameters().Length == 1 && (arg == null
					? !c.GetParameters()[0].ParameterType.IsValueType : c.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
				if (m != null) args = new object[] { arg };
			}
			if (m == null) {
				m = candidates.FirstOrDefault(c => c.GetParameters().Length == 0);
				if (m != null) args = new object[0];
			}
			if (m == null) {
				m = candidates.FirstOrDefault(c => c.GetParameters()[0].IsOptional);
				if (m == null) return false;
				args = new object[] { m.GetParameters()[0].DefaultValue };
			}
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return true; }
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
			return true;
		}

		// ---- coroutines ----

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle;
			public int frame;
			public double resumeAt;
			public Coroutine waitFor;

			public bool Ready() {
				if (frame >= Time.frameCount) return false;
				if (waitFor != null) return waitFor.done;
				return Time.time + 1e-6 >= resumeAt;
			}
		}

		/// <summary>Runs the routine to its first yield at once.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body, handle = new Coroutine() };
			if (!Alive(owner)) {
				// An inactive owner gives only a plain log line here, whereas Unity reports this
				// case as an error.
				Debug.Log("Coroutine couldn't be started because " + owner.name + " is inactive");
				return r.handle;
			}
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r) {
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { routines.Remove(r); Fail(e); return; }
			if (!more) {
				routines.Remove(r);
				r.handle.done = true;
				return;
			}
			object y = r.body.Current;
			r.frame = Time.frameCount;
			r.waitFor = null;
			r.resumeAt = 0;
			if (y is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
			else if (y is Coroutine c) r.waitFor = c;
			else if (y is IEnumerator nested) r.waitFor = StartCoroutine(r.owner, nested);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasPrefab = BuildingPrefabs;
			BuildingPrefabs = false;
			GameObject root;
			try { root = CloneObject(source, null, map); }
			finally { BuildingPrefabs = wasPrefab; }
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			foreach (GameObject g in Hierarchy(root)) {
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) {
					if (awakeQueue != null) awakeQueue.Add(mb);
					else if (!mb.awoken && Alive(mb)) Awake(mb);
				}
			}
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name);
			go.active = source.active;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.parent = parent;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneObject(child.gameObject, go.transform, map);
			return go;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type) {
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false)) {
						if (Serializable(f.FieldType)) yield return f;
					}
				}
			}
		}

		/// <summary>
		/// Only value types, strings, Object references and one-dimensional arrays of these count.
		/// List&lt;T&gt; fields and fields of [Serializable] classes, which Unity does serialize,
		/// therefore get no defaults and are not copied by Instantiate, so a clone keeps whatever
		/// its constructor and field initialisers set.
		/// </summary>
		static bool Serializable(Type t) {
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
		}

		/// <summary>Unity's serialization leaves no string or array field null.</summary>
		static void FillSerializedDefaults(Component c) {
			foreach (FieldInfo f in SerializedFields(c.GetType())) {
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map) {
			foreach (FieldInfo f in SerializedFields(source.GetType())) f.SetValue(copy, Remap(f.GetValue(source), map));
			if (source is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
