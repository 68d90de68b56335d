// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// PlayerPrefs: kept in one file (path from GAME_PREFS_FILE, default playerprefs.txt in the working
// folder), written on each change, so that progress lasts from one run to the next.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {

	public static class PlayerPrefs {
		static Dictionary<string, object> values;

		static string path {
			get {return Environment.GetEnvironmentVariable("GAME_PREFS_FILE") ?? "playerprefs.txt";}
		}

		static Dictionary<string, object> store {
			get {
				if (values == null) {
					Load();
				}
				return values;
			}
		}

		internal static void Reload() {
			values = null;
		}

		static void Load() {
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) {
				return;
			}
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) {
					continue;
				}
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				switch (parts[0]) {
				case "i":
					values[key] = int.Parse(text, CultureInfo.InvariantCulture);
					break;
				case "f":
					values[key] = float.Parse(text, CultureInfo.InvariantCulture);
					break;
				default:
					values[key] = text;
					break;
				}
			}
		}

		static void Save() {
			var sb = new StringBuilder();
			foreach (var pair in values) {
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				} else {
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		static void Set(string key, object value) {
			store[key] = value;
			Save();
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		public static void SetString(string key, string value) {
			Set(key, value);
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			object v;
			return store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key) {
			return GetFloat(key, 0);
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key) {
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue) {
			object v;
			return store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) {
			return store.ContainsKey(key);
		}

		public static void DeleteKey(string key) {
			if (store.Remove(key)) {
				Save();
			}
		}

		/// <summary>Host: every key and value, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() {
			return new Dictionary<string, object>(store);
		}
	}
}
