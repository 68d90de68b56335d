// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Social: the sign-in service is not here, so the local user is never signed in and nothing is shown.
using System;

namespace UnityEngine {

	public interface ILocalUser {
		bool authenticated { get; }
	}

	public static class Social {
		class LocalUser : ILocalUser {
			public bool authenticated {
				get {return false;}
			}
		}

		static readonly ILocalUser user = new LocalUser();

		public static ILocalUser localUser {
			get {return user;}
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			callback(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			callback(false);
		}

		public static void ShowLeaderboardUI() {
		}
	}

	/// <summary>The on-screen keyboard; the host types its text.</summary>
	public class TouchScreenKeyboard {
		static TouchScreenKeyboard current;
		public string text;
		public bool active;

		TouchScreenKeyboard(string text) {
			this.text = text;
			active = true;
		}

		public static TouchScreenKeyboard Open(string text) {
			current = new TouchScreenKeyboard(text);
			return current;
		}

		/// <summary>Host: types into the open keyboard, or closes it when text is null.</summary>
		public static void Type(string text) {
			if (current == null || !current.active) {
				return;
			}
			if (text == null) {
				current.active = false;
			} else {
				current.text = text;
			}
		}

		internal static void Reset() {
			current = null;
		}
	}
}
