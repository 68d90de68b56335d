// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Engine: the player loop that the host program steps, scene loading through the host's builders,
// object lifetime and the messages sent to scripts by name.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<MonoBehaviour, State> states = new Dictionary<MonoBehaviour, State>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly HashSet<long> overlaps = new HashSet<long>();
		static readonly List<Action> later = new List<Action>();
		static int loading;
		static string pendingLevel;

		/// <summary>How many scenes have been loaded since the start.</summary>
		public static int loadCount { get; private set; }

		/// <summary>Where the game's log and the stand-in's reports go.</summary>
		public static Action<string> log = Console.WriteLine;
		/// <summary>Exceptions thrown by the scripts, logged and kept, as the engine logs them.</summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		class State {
			public bool awoken, started, live;
		}

		class Timer {
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		// ---- host API ----

		/// <summary>Registers the builder of a scene; the order of registration gives the level index.</summary>
		public static void AddScene(string name, Action build) {
			if (!sceneBuilders.ContainsKey(name)) {
				sceneNames.Add(name);
			}
			sceneBuilders[name] = build;
		}

		/// <summary>Loads a scene now: the current scene's objects go, the builder makes the new ones.</summary>
		public static void LoadScene(string name) {
			pendingLevel = null;
			Action build;
			if (!sceneBuilders.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			log("[engine] LoadLevel " + name);
			loadCount++;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null && !go.asset && !go.persistent) {
					DestroyNow(go);
				}
			}
			ProcessDestroys(true);
			// The scene that the engine starts with gets no OnLevelWasLoaded.
			bool first = Application.loadedLevel < 0;
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			Build(build);
			if (!first) {
				SendToAll("OnLevelWasLoaded", Application.loadedLevel);
			}
		}

		/// <summary>Builds objects as a scene file holds them: Awake and OnEnable come once all are made.</summary>
		public static void Build(Action build) {
			loading++;
			try {
				build();
			} finally {
				loading--;
			}
			if (loading == 0) {
				foreach (GameObject go in objects.ToArray()) {
					if (go.transform.parent == null) {
						Activate(go);
					}
				}
			}
		}

		/// <summary>A prefab: a template outside the scene that only Instantiate brings in.</summary>
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name, false);
			go.asset = true;
			return go;
		}

		/// <summary>One frame of dt seconds of real time.</summary>
		public static void Step(float dt) {
			Time.frameCount++;
			Time.realtimeSinceStartup += dt;
			float scaled = dt * Time.timeScale;
			Input.BeginFrame();
			foreach (Action action in later.ToArray()) {
				later.Remove(action);
				Invoke(action);
			}
			RunStarts();
			Time.time += scaled;
			// The loop runs every whole fixed step that fits in the frame's scaled time, with no
			// limit, and deltaTime below takes the full scaled dt. Unity caps a frame's time at
			// Time.maximumDeltaTime, so after a long dt it runs fewer fixed steps and reports a
			// smaller deltaTime than this stub.
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f) {
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try {
					Call("FixedUpdate");
					Physics.Step();
				} finally {
					Time.inFixedStep = false;
				}
				RunStarts();
			}
			Time.deltaTime = scaled;
			Call("Update");
			RunTimers();
			Call("LateUpdate");
			ProcessDestroys(false);
			Input.EndFrame();
			if (pendingLevel != null) {
				LoadScene(pendingLevel);
			}
		}

		/// <summary>Sends a message to every live script, as the engine sends OnApplicationPause.</summary>
		public static void SendToAll(string message, object value) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				State s;
				if (states.TryGetValue(b, out s) && s.live) {
					Send(b, message, value);
				}
			}
		}

		/// <summary>Back to an empty engine: no objects, time zero, no input, no network, prefs reloaded.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null) {
					DestroyNow(go);
				}
			}
			objects.Clear();
			behaviours.Clear();
			states.Clear();
			timers.Clear();
			pendingDestroys.Clear();
			later.Clear();
			overlaps.Clear();
			exceptions.Clear();
			pendingLevel = null;
			loading = 0;
			Time.Reset();
			Input.Reset();
			Resources.Clear();
			PlayerPrefs.Reload();
			Application.Reset();
			Network.Reset();
			TouchScreenKeyboard.Reset();
			AndroidJavaObject.Reset();
			Random.seed = 0;
			AudioListener.volume = 1;
		}

		// ---- lifetime, used by the objects ----

		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects() {
			foreach (GameObject go in objects.ToArray()) {
				if (go.inScene) {
					yield return go;
				}
			}
		}

		internal static IEnumerable<Object> FindAll(Type type) {
			foreach (GameObject go in SceneObjects()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				if (type.IsInstanceOfType(go)) {
					yield return go;
				}
				foreach (Component c in go.components.ToArray()) {
					if (type.IsInstanceOfType(c) && !c.destroyed) {
						yield return c;
					}
				}
			}
		}

		/// <summary>Runs at the start of the next frame, as answers from outside the game arrive.</summary>
		internal static void Later(Action action) {
			later.Add(action);
		}

		internal static void LoadLevel(string name) {
			pendingLevel = name;
		}

		internal static void OnCreated(GameObject go) {
			if (loading == 0) {
				Activate(go);
			}
		}

		internal static void OnComponentAdded(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) {
				return;
			}
			behaviours.Add(b);
			states[b] = new State();
			if (loading == 0) {
				Refresh(b);
			}
		}

		internal static void OnEnabledChanged(Behaviour c) {
			if (loading > 0) {
				return;
			}
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && states.ContainsKey(b)) {
				Refresh(b);
			}
			AudioSource audio = c as AudioSource;
			if (audio != null) {
				audio.Refresh();
			}
		}

		internal static List<Behaviour> ActiveStates(GameObject go) {
			var list = new List<Behaviour>();
			foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true)) {
				if (b is MonoBehaviour || b is AudioSource) {
					list.Add(b);
				}
			}
			return list;
		}

		internal static void ApplyActiveChange(List<Behaviour> changed) {
			if (loading > 0) {
				return;
			}
			foreach (Behaviour b in changed) {
				MonoBehaviour script = b as MonoBehaviour;
				if (script != null) {
					Refresh(script);
				} else {
					((AudioSource)b).Refresh();
				}
			}
		}

		static void Activate(GameObject go) {
			if (!go.inScene) {
				return;
			}
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true)) {
				if (!states.ContainsKey(b)) {
					behaviours.Add(b);
					states[b] = new State();
				}
				Refresh(b);
			}
			foreach (AudioSource audio in go.GetComponentsInChildren<AudioSource>(true)) {
				audio.Refresh();
			}
		}

		/// <summary>Brings a script's messages in line with its state: Awake once active, OnEnable/OnDisable.</summary>
		static void Refresh(MonoBehaviour b) {
			State s;
			if (b.destroyed || !states.TryGetValue(b, out s)) {
				return;
			}
			bool active = b.gameObject.activeInHierarchy;
			if (active && !s.awoken) {
				s.awoken = true;
				Send(b, "Awake", null);
				if (b.destroyed) {
					return;
				}
			}
			bool live = active && b.enabled;
			if (live != s.live) {
				s.live = live;
				Send(b, live ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static bool IsLive(MonoBehaviour b) {
			State s;
			return states.TryGetValue(b, out s) && s.live && !b.destroyed;
		}

		static void RunStarts() {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				State s;
				if (states.TryGetValue(b, out s) && s.live && !s.started && !b.destroyed) {
					s.started = true;
					Send(b, "Start", null);
				}
			}
		}

		static void Call(string message) {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				State s;
				if (states.TryGetValue(b, out s) && s.live && s.started && !b.destroyed) {
					Action<object> call = Method0(b.GetType(), message);
					if (call != null) {
						Invoke(() => call(b));
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) {
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void ProcessDestroys(bool all) {
			foreach (var pair in pendingDestroys.ToArray()) {
				if (all || pair.Value <= Time.time) {
					pendingDestroys.Remove(pair);
					if (pair.Key) {
						DestroyNow(pair.Key);
					}
				}
			}
		}

		internal static void DestroyNow(Object obj) {
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) {
				foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true)) {
					Retire(b);
				}
				MarkDestroyed(go.transform);
				if (go.transform.parent != null) {
					go.transform.parent.RemoveChild(go.transform);
				}
			} else if (c != null) {
				if (c is Transform) {
					// Destroying a Transform is ignored here and nothing is logged. Unity also
					// keeps the Transform, but it logs an error.
					return;
				}
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) {
					Retire(b);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else {
				obj.destroyed = true;
			}
		}

		static void Retire(MonoBehaviour b) {
			State s;
			if (b.destroyed || !states.TryGetValue(b, out s)) {
				return;
			}
			if (s.live) {
				s.live = false;
				Send(b, "OnDisable", null);
			}
			if (s.awoken) {
				Send(b, "OnDestroy", null);
			}
			states.Remove(b);
			behaviours.Remove(b);
			timers.RemoveAll(t => t.target == b);
		}

		static void MarkDestroyed(Transform t) {
			foreach (Transform child in t) {
				MarkDestroyed(child);
			}
			foreach (Component c in t.gameObject.components) {
				c.destroyed = true;
			}
			t.gameObject.destroyed = true;
			objects.Remove(t.gameObject);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time) {
			timers.Add(new Timer {target = target, method = method, time = Time.time + time});
		}

		internal static void CancelInvoke(MonoBehaviour target, string method) {
			timers.RemoveAll(t => t.target == target && (method == null || t.method == method));
		}

		static void RunTimers() {
			foreach (Timer t in timers.ToArray()) {
				if (t.time > Time.time || !timers.Contains(t)) {
					continue;
				}
				timers.Remove(t);
				if (!t.target.destroyed) {
					Send(t.target, t.method, null);
				}
			}
		}

		// ---- messages by name ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<(Type, string), Action<object>> calls = new Dictionary<(Type, string), Action<object>>();

		internal static MethodInfo FindMethod(Type type, string name) {
			var key = (type, name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && !m.IsAbstract && m.GetParameters().Length <= 1) {
						found = m;
						if (m.GetParameters().Length == 0) {
							break;
						}
					}
				}
			}
			methods[key] = found;
			return found;
		}

		static Action<object> Method0(Type type, string name) {
			var key = (type, name);
			Action<object> call;
			if (calls.TryGetValue(key, out call)) {
				return call;
			}
			MethodInfo m = FindMethod(type, name);
			if (m != null && m.GetParameters().Length == 0) {
				ParameterExpression p = Expression.Parameter(typeof(object));
				call = Expression.Lambda<Action<object>>(Expression.Call(Expression.Convert(p, m.DeclaringType), m), p).Compile();
			}
			calls[key] = call;
			return call;
		}

		/// <summary>Calls the named method if the script has it; true when it had one.</summary>
		internal static bool Send(Component target, string name, object value) {
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) {
				return false;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] {value};
			Invoke(() => m.Invoke(target, args));
			return true;
		}

		internal static void Invoke(Action action) {
			try {
				action();
			} catch (TargetInvocationException e) {
				Report(e.InnerException ?? e);
			} catch (Exception e) {
				Report(e);
			}
		}

		static void Report(Exception e) {
			exceptions.Add(e);
			log("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- triggers ----

		internal static void CheckTriggers(List<Collider> colliders) {
			var now = new HashSet<long>();
			int n = colliders.Count;
			bool[] receives = new bool[n];
			Bounds[] bounds = new Bounds[n];
			for (int i = 0; i < n; i++) {
				receives[i] = colliders[i].hasTriggerReceiver;
				bounds[i] = colliders[i].bounds;
			}
			for (int i = 0; i < n; i++) {
				Collider a = colliders[i];
				Bounds ba = bounds[i];
				for (int j = i + 1; j < n; j++) {
					Collider b = colliders[j];
					if (!(receives[i] || receives[j]) || a.gameObject == b.gameObject) {
						continue;
					}
					if (!a.Overlaps(b, ba, bounds[j])) {
						continue;
					}
					long key = PairKey(a, b);
					now.Add(key);
					// Only OnTriggerEnter is sent, once when a pair starts to overlap. Unity also
					// sends OnTriggerStay while the overlap lasts and OnTriggerExit when it ends,
					// and this stub sends neither.
					if (!overlaps.Contains(key)) {
						SendTrigger(a, b);
						SendTrigger(b, a);
					}
				}
			}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		static long PairKey(Collider a, Collider b) {
			long x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		static void SendTrigger(Collider self, Collider other) {
			if (!self || !other || !self.enabled || !other.enabled || !self.gameObject.activeInHierarchy) {
				return;
			}
			foreach (Component c in self.gameObject.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && IsLive(b)) {
					Send(b, "OnTriggerEnter", other);
				}
			}
		}
	}
}
