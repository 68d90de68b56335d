// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Input: keys, the mouse (one finger) and the accelerometer, as the host sets them between frames.
// A press or release shows in GetKeyDown/GetKeyUp for exactly the one frame that follows it.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressedSince = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> releasedSince = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		public static Vector3 acceleration { get; set; } = new Vector3(0, 0, -1);

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}

		public static bool GetMouseButton(int button) {
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button) {
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button) {
			return GetKeyUp(KeyCode.Mouse0 + button);
		}

		/// <summary>Host: presses or releases a key (or Mouse0 for the finger) before the next frame.</summary>
		public static void SetKey(KeyCode key, bool pressed) {
			if (pressed) {
				held.Add(key);
				pressedSince.Add(key);
			} else {
				held.Remove(key);
				releasedSince.Add(key);
			}
		}

		internal static void BeginFrame() {
			down.Clear();
			up.Clear();
			foreach (KeyCode k in pressedSince) {
				if (!heldLastFrame.Contains(k)) {
					down.Add(k);
				}
			}
			foreach (KeyCode k in releasedSince) {
				if (heldLastFrame.Contains(k) || down.Contains(k)) {
					up.Add(k);
				}
			}
			pressedSince.Clear();
			releasedSince.Clear();
		}

		internal static void EndFrame() {
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
		}

		internal static void Reset() {
			held.Clear();
			heldLastFrame.Clear();
			down.Clear();
			up.Clear();
			pressedSince.Clear();
			releasedSince.Clear();
			mousePosition = Vector3.zero;
			acceleration = new Vector3(0, 0, -1);
		}
	}

	public enum KeyCode {
		Escape = 27,
		Space = 32,
		B = 98,
		UpArrow = 273,
		DownArrow = 274,
		Mouse0 = 323
	}
}

namespace UnityEngine {

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
