// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Application: level loading through the host's scene builders; OpenURL and Quit are reported.
namespace UnityEngine {

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Set by the host: the kind of network the device has.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static int quitCount { get; private set; }

		/// <summary>The level is loaded at the end of the frame, as the engine does.</summary>
		public static void LoadLevel(string name) {
			Engine.LoadLevel(name);
		}

		public static void OpenURL(string url) {
			Engine.log("[engine] OpenURL " + url);
		}

		public static void Quit() {
			quitCount++;
			Engine.log("[engine] Quit");
		}

		internal static void Reset() {
			loadedLevel = -1;
			loadedLevelName = "";
			quitCount = 0;
		}
	}

	/// <summary>What the host registered under each path.</summary>
	public static class Resources {
		static readonly System.Collections.Generic.Dictionary<string, Object> entries = new System.Collections.Generic.Dictionary<string, Object>();

		public static void Register(string path, Object asset) {
			entries[path] = asset;
		}

		public static Object Load(string path) {
			Object o;
			return entries.TryGetValue(path, out o) && o ? o : null;
		}

		public static Object Load(string path, System.Type type) {
			Object o = Load(path);
			return o != null && type.IsInstanceOfType(o) ? o : null;
		}

		internal static void Clear() {
			entries.Clear();
		}
	}
}
