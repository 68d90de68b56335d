// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Time: game time that timeScale scales, the fixed step, and real time.
namespace UnityEngine {

	public static class Time {
		static float frameDelta;
		static float scale = 1;
		internal static bool inFixedStep;

		/// <summary>Game time; inside FixedUpdate, the time of the fixed step.</summary>
		public static float time {
			get {return inFixedStep ? fixedTime : currentTime;}
			internal set {currentTime = value;}
		}

		static float currentTime;

		public static float fixedTime { get; internal set; }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		/// <summary>The frame's game time; inside FixedUpdate, the fixed step.</summary>
		public static float deltaTime {
			get {return inFixedStep ? fixedDeltaTime : frameDelta;}
			internal set {frameDelta = value;}
		}

		public static float timeScale {
			get {return scale;}
			set {scale = value < 0 ? 0 : value;}
		}

		public static float realtimeSinceStartup { get; internal set; }

		public static int frameCount { get; internal set; }

		internal static void Reset() {
			currentTime = 0;
			fixedTime = 0;
			frameDelta = 0;
			scale = 1;
			fixedDeltaTime = 0.02f;
			realtimeSinceStartup = 0;
			frameCount = 0;
			inFixedStep = false;
		}
	}
}
