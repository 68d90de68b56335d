using UnityEngine;

/// <summary>
/// Game-wide state: scene loading, pause, sound and the flags Boot sets.
/// </summary>
public static class Game {
	/// <summary>
	/// The menu scene that LoadMainMenu and LoadCampaignScreen load.
	/// </summary>
	public static string mainMenuScene = "MainMenu";

	public static bool freeVersion;
	public static bool debugMode;

	/// <summary>
	/// Play time of the last scenario, in seconds.
	/// </summary>
	public static float time;

	/// <summary>
	/// Stops game time: Time.timeScale 0 while paused, 1 otherwise.
	/// </summary>
	public static bool pause {
		get {return Time.timeScale == 0f;}
		set {Time.timeScale = value ? 0f : 1f;}
	}

	/// <summary>
	/// All audio on or off through the listener volume.
	/// </summary>
	public static bool sound {
		get {return AudioListener.volume > 0f;}
		set {AudioListener.volume = value ? 1f : 0f;}
	}

	/// <summary>
	/// Shows the scene's loading screen, if it has one, and loads the level.
	/// </summary>
	public static void LoadLevel(string name) {
		LoadingScreen loadingScreen = LoadingScreen.Find();
		if (loadingScreen != null) {
			loadingScreen.Show();
		}
		Application.LoadLevel(name);
	}

	public static void LoadMainMenu() {
		LoadLevel(mainMenuScene);
	}

	/// <summary>
	/// Loads the menu with the campaign screen open.
	/// </summary>
	public static void LoadCampaignScreen() {
		MainMenu.showCampaignAtStart = true;
		LoadLevel(mainMenuScene);
	}

	public static void RestartLevel() {
		LoadLevel(Application.loadedLevelName);
	}
}
