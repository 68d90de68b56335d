// The host's commands: time passing, a player's taps, keys, tilt and typing, and what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Host {
	/// <summary>The host's frame: 30 frames a second of real time.</summary>
	public const float FRAME = 1f / 30f;

	public void Start(string scene) {
		Engine.Reset();
		Random.seed = 1;
		Screen.width = 480;
		Screen.height = 320;
		Application.internetReachability = Environment.GetEnvironmentVariable("GAME_NETWORK") == "none"
			? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		Scenes.Register(scene);
		Engine.LoadScene(Scenes.BOOT);
		Settle(0);
	}

	/// <summary>After a scene load, one more frame, so that the new scene has started.</summary>
	void Settle(int loads) {
		while (Engine.loadCount != loads) {
			loads = Engine.loadCount;
			Frames(1);
		}
	}

	public void Frames(int n) {
		for (int i = 0; i < n; i++) {
			Engine.Step(FRAME);
		}
	}

	public void Seconds(float t) {
		Frames(Mathf.Max(1, Mathf.RoundToInt(t / FRAME)));
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public bool Execute(string line) {
		string[] words = line.Trim().Split(new[] {' '}, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		string arg = words.Length > 1 ? words[1] : "";
		int loads = Engine.loadCount;
		switch (words[0]) {
		case "frames":
			Frames(int.Parse(arg));
			break;
		case "seconds":
			Seconds(Float(arg));
			break;
		case "click":
			Hold(arg, 0);
			break;
		case "hold": {
			int space = arg.LastIndexOf(' ');
			Hold(arg.Substring(0, space), Float(arg.Substring(space + 1)));
			break;
		}
		case "drag": {
			int space = arg.LastIndexOf(' ');
			Drag(arg.Substring(0, space), Float(arg.Substring(space + 1)));
			break;
		}
		case "key": {
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
			Input.SetKey(key, true);
			Frames(1);
			Input.SetKey(key, false);
			Frames(1);
			break;
		}
		case "tilt": {
			string[] v = arg.Split(' ');
			Input.acceleration = new Vector3(Float(v[0]), Float(v[1]), Float(v[2]));
			Frames(1);
			break;
		}
		case "type":
			TouchScreenKeyboard.Type(arg);
			Frames(1);
			break;
		case "background":
			Engine.SendToAll("OnApplicationPause", true);
			Frames(1);
			Engine.SendToAll("OnApplicationPause", false);
			Frames(1);
			break;
		case "show":
			Print(Show());
			break;
		case "prefs":
			foreach (var pair in PlayerPrefs.All()) {
				Print(pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			break;
		case "quit":
			return false;
		default:
			Print("unknown command: " + words[0]);
			break;
		}
		Settle(loads);
		return true;
	}

	static float Float(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Print(string text) {
		Engine.log(text);
	}

	/// <summary>The element's centre on the screen of the UI camera, or null when it is not there.</summary>
	static Vector3? ScreenPoint(string name) {
		GameObject go = GameObject.Find(name);
		UIEventManager manager = (UIEventManager)Object.FindObjectOfType(typeof(UIEventManager));
		if (go == null || manager == null) {
			Print("no " + name + " to touch");
			return null;
		}
		Collider c = go.GetComponent<Collider>();
		Vector3 centre = c != null ? c.bounds.center : go.transform.position;
		return manager.GetComponent<Camera>().WorldToScreenPoint(centre);
	}

	/// <summary>A finger on the element for t seconds (a tap for 0), then lifted.</summary>
	public void Hold(string name, float t) {
		Vector3? point = ScreenPoint(name);
		if (point == null) {
			return;
		}
		Input.mousePosition = point.Value;
		Input.SetKey(KeyCode.Mouse0, true);
		Frames(1);
		if (t > 0) {
			Seconds(t);
		}
		Input.SetKey(KeyCode.Mouse0, false);
		Frames(1);
	}

	/// <summary>A finger put on the element and moved dx pixels across, then lifted.</summary>
	public void Drag(string name, float dx) {
		Vector3? point = ScreenPoint(name);
		if (point == null) {
			return;
		}
		const int STEPS = 5;
		Input.mousePosition = point.Value;
		Input.SetKey(KeyCode.Mouse0, true);
		Frames(1);
		for (int i = 1; i <= STEPS; i++) {
			Input.mousePosition = point.Value + Vector3.right * (dx * i / STEPS);
			Frames(1);
		}
		Input.SetKey(KeyCode.Mouse0, false);
		Frames(1);
	}

	/// <summary>The active state, each visible text and each visible button, as a player sees them.</summary>
	public static string Show() {
		var lines = new List<string>();
		foreach (Object o in Object.FindObjectsOfType(typeof(UIStatesController))) {
			lines.Add("state: " + ((UIStatesController)o).currentState);
		}
		foreach (Object o in Object.FindObjectsOfType(typeof(UIText))) {
			UIText text = (UIText)o;
			if (text.show) {
				lines.Add(text.name + ": " + text.text);
			}
		}
		foreach (Object o in Object.FindObjectsOfType(typeof(UIButton))) {
			UIButton button = (UIButton)o;
			if (button.show) {
				lines.Add("[" + button.name + "]" + (button.disable ? " [disabled]" : ""));
			}
		}
		return string.Join("\n", lines);
	}
}
