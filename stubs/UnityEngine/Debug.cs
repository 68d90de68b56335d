// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Debug prints what the game logs; Gizmos draw nothing (editor only).
namespace UnityEngine {

	public static class Debug {
		public static void Log(object message) {
			Engine.log(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message) {
			Engine.log("[error] " + message);
		}
	}

	public static class Gizmos {
		public static Color color { get; set; } = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) {
		}

		public static void DrawSphere(Vector3 center, float radius) {
		}

		public static void DrawWireSphere(Vector3 center, float radius) {
		}

		public static void DrawCube(Vector3 center, Vector3 size) {
		}

		public static void DrawWireCube(Vector3 center, Vector3 size) {
		}
	}
}
