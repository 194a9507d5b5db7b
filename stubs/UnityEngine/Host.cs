// Part of the Unity engine stand-in: Host plays the Unity player. It keeps the scene's objects,
// sends the lifecycle messages, runs coroutines, invokes and frames of simulated time, hands on
// the input that the start or a test feeds it, and switches scenes with the builders registered
// for them (no scene file is read: the start builds each scene in code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		internal class Repeat {
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;
		}

		/// <summary>Seconds of simulated time in one frame, before Time.timeScale.</summary>
		public static float frameTime = 0.02f;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;
		/// <summary>Every error and script exception printed since the last Reset.</summary>
		public static readonly List<string> errors = new List<string>();

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string nextScene;
		static bool loading;
		static int frameCount;
		internal static System.Random random = new System.Random();
		internal static Vector2? touch;
		internal static KeyCode? key;

		/// <summary>Starts over: no objects, time 0, the PlayerPrefs file at prefsPath, random numbers from seed.</summary>
		public static void Reset(string prefsPath, int seed) {
			foreach (GameObject o in scene) MarkDestroyed(o);
			scene.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			builders.Clear();
			resources.Clear();
			errors.Clear();
			nextScene = null;
			quit = false;
			touch = null;
			key = null;
			frameCount = 0;
			Time.time = 0f;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			random = new System.Random(seed);
			PlayerPrefs.Open(prefsPath);
		}

		public static void RegisterScene(string name, Action build) { builders[name] = build; }
		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>An asset object: not in the scene, never run; Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(string name) {
			GameObject o = new GameObject(name) { asset = true };
			scene.Remove(o);
			return o;
		}

		/// <summary>A touch that begins at position in the next frame.</summary>
		public static void Touch(Vector2 position) { touch = position; }
		/// <summary>A key held down for the next frame.</summary>
		public static void Press(KeyCode k) { key = k; }

		/// <summary>The live scene objects, in the order they were made.</summary>
		public static List<GameObject> Live() { return scene.Where(o => !o.destroyed).ToList(); }

		public static string PathOf(GameObject o) {
			Transform p = o.transform.parent;
			return (object)p == null ? o.name : PathOf(p.gameObject) + "/" + o.name;
		}

		public static void Run(float seconds) {
			for (float t = 0f; t < seconds - frameTime / 2; t += frameTime) Frame();
		}

		/// <summary>
		/// Each frame advances simulated time by the fixed frameTime, scaled by Time.timeScale,
		/// unlike Unity, where deltaTime is measured from the real clock. No FixedUpdate is sent
		/// and no physics runs here, while Unity calls FixedUpdate and steps physics.
		/// </summary>
		public static void Frame() {
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started || !Alive(b)) continue;
				b.started = true;
				if (Message(b, "Start") is IEnumerator e) StartRoutine(b, e);
			}
			Each("Update");
			foreach (Repeat r in invokes.ToList()) {
				if (Time.time < r.at || !invokes.Contains(r)) continue;
				r.at += r.rate;
				Message(r.owner, r.method);
			}
			foreach (Coroutine c in routines.ToList()) {
				if (!c.done && Ready(c)) Step(c);
			}
			Each("LateUpdate");
			// OnGUI is sent once a frame here, while Unity may call it several times a frame, once
			// for each GUI event.
			Each("OnGUI");
			touch = null;
			key = null;
			foreach (KeyValuePair<Object, float> d in doomed.ToList()) {
				if (d.Value > Time.time) continue;
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			if (nextScene != null) SwitchScene();
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Behaviours()) {
				if (Alive(b)) Message(b, message);
			}
		}

		static List<MonoBehaviour> Behaviours() {
			return scene.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		internal static void LoadLevel(string name) { nextScene = name; }

		static void SwitchScene() {
			string name = nextScene;
			nextScene = null;
			Action build;
			if (!builders.TryGetValue(name, out build)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject o in Live()) {
				if (!o.kept && (object)o.transform.parent == null) DestroyNow(o);
			}
			int first = scene.Count;
			loading = true;
			try {
				build();
			} finally {
				loading = false;
			}
			foreach (GameObject o in scene.Skip(first).ToList()) {
				if (!o.destroyed && o.activeInHierarchy) Enable(o);
			}
		}

		internal static void Quit() {
			foreach (MonoBehaviour b in Behaviours()) Message(b, "OnApplicationQuit");
			quit = true;
		}

		internal static void Created(GameObject o) { scene.Add(o); }

		internal static void Added(Component c) {
			GameObject o = c.gameObject;
			// While loading is set, Awake and OnEnable are held back: a scene builder's objects
			// are woken only after the whole build, and a copy's only once it is made. This
			// differs from Unity, whose AddComponent on an active object calls Awake at once.
			if (c is MonoBehaviour b && !loading && !o.asset && o.activeInHierarchy) Wake(b);
		}

		internal static GameObject Owner(Object target) {
			return target as GameObject ?? ((Component)target).gameObject;
		}

		static List<GameObject> Tree(GameObject o) {
			List<GameObject> all = new List<GameObject> { o };
			foreach (Transform c in o.transform.children.ToList()) all.AddRange(Tree(c.gameObject));
			return all;
		}

		internal static void SetActive(GameObject o, bool value) {
			if (o.active == value) return;
			List<GameObject> tree = Tree(o);
			List<bool> was = tree.Select(g => g.activeInHierarchy).ToList();
			o.active = value;
			if (loading || o.asset) return;
			for (int i = 0; i < tree.Count; i++) {
				if (tree[i].destroyed || tree[i].activeInHierarchy == was[i]) continue;
				if (value) Enable(tree[i]);
				else Disable(tree[i]);
			}
		}

		static void Enable(GameObject o) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) {
				if (Alive(b)) Wake(b);
			}
		}

		/// <summary>Awake the first time a behaviour is active, then OnEnable.</summary>
		static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Message(b, "Awake");
			}
			if (Alive(b)) Message(b, "OnEnable");
		}

		static void Disable(GameObject o) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) {
				Message(b, "OnDisable");
				Stop(b);
			}
		}

		static void Stop(MonoBehaviour b) {
			foreach (Coroutine c in routines.Where(c => (object)c.owner == b)) c.done = true;
			routines.RemoveAll(c => (object)c.owner == b);
			invokes.RemoveAll(r => (object)r.owner == b);
		}

		internal static Object Clone(Object original, Vector3? position) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = Owner(original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CopyTree(source, map);
			loading = wasLoading;
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>()) {
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue(c) as Object;
						if ((object)v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
					}
				}
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (!loading) {
				foreach (GameObject o in Tree(copy)) {
					if (!o.destroyed && o.activeInHierarchy) Enable(o);
				}
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject o = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = o;
			map[source.transform] = o.transform;
			o.transform.localPosition = source.transform.localPosition;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.Copy();
				copy.gameObject = o;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				o.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) {
				CopyTree(child.gameObject, map).transform.parent = o.transform;
			}
			return o;
		}

		internal static void DestroyLater(Object obj, float t) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Destroying here sends no OnDestroy to any behaviour, and a component destroyed on its
		/// own gets no OnDisable, whereas Unity sends OnDisable and OnDestroy to the behaviours it
		/// destroys.
		/// </summary>
		static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			if (obj is Component c) {
				if (c is MonoBehaviour b) Stop(b);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			List<GameObject> tree = Tree(go);
			foreach (GameObject o in tree) {
				if (o.activeInHierarchy) Disable(o);
			}
			foreach (GameObject o in tree) {
				MarkDestroyed(o);
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) Stop(b);
			}
			go.transform.parent = null;
		}

		static void MarkDestroyed(GameObject o) {
			o.destroyed = true;
			foreach (Component part in o.components) part.destroyed = true;
		}

		internal static Object FindObjectOfType(Type type) {
			foreach (GameObject o in Live()) {
				if (!o.activeInHierarchy) continue;
				Component c = o.components.Find(type.IsInstanceOfType);
				if ((object)c != null) return c;
			}
			return null;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine) {
			if (routine == null) return null;
			if (!Alive(owner)) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c) {
			if (c.waitFor is Coroutine inner) return inner.done;
			if (c.waitFor is WaitForSeconds) return Time.time >= c.wakeAt;
			return frameCount >= c.wakeFrame;
		}

		static void Step(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Report(e);
				more = false;
			}
			if (!more || c.done) {
				c.done = true;
				routines.Remove(c);
				return;
			}
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.wakeAt = Time.time + w.seconds;
			c.wakeFrame = frameCount + 1;
		}

		internal static void SendMessage(GameObject o, string name, object[] args) {
			if (!o.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = Method(b.GetType(), name);
				if (m == null) continue;
				received = true;
				Invoke(b, m, m.GetParameters().Length == 0 ? new object[0] : args);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Calls a method of a behaviour by name, whatever its access; exceptions come out as they are.</summary>
		internal static object Call(MonoBehaviour b, string name, object[] args) {
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) {
				Debug.LogError("Method " + name + " not found on " + b.GetType().Name);
				return null;
			}
			return Invoke(b, m, args);
		}

		static object Invoke(object target, MethodInfo m, object[] args) {
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>A lifecycle message: an exception in the script is printed, and the frame goes on.</summary>
		static object Message(MonoBehaviour b, string name) {
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			try {
				return Invoke(b, m, new object[0]);
			} catch (Exception e) {
				Report(e);
				return null;
			}
		}

		/// <summary>
		/// Only the exception's type, message and first stack line are logged, where Unity logs the
		/// whole stack trace.
		/// </summary>
		public static void Report(Exception e) {
			string first = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + first);
		}

		static MethodInfo Method(Type type, string name) {
			string id = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(id, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			}
			methods[id] = found;
			return found;
		}
	}
}
