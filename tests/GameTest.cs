// The base of the tests: the example host on a fresh prefs file, its log kept, and no script
// exception allowed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	protected readonly Host host = new Host();
	protected readonly List<string> log = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	protected GameTest() {
		Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefs);
		Engine.log = log.Add;
	}

	/// <summary>
	/// Starts the program on a scene, as `dotnet run --project example -- SCENE` does. A new process
	/// starts with no handlers on the scripts' static events; this one drops those of earlier starts.
	/// </summary>
	protected void Start(string scene = Scenes.BOOT) {
		typeof(Scenario).GetField("onLoaded", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		host.Start(scene);
	}

	/// <summary>Starts on the scene and taps the full-version mission on the campaign screen.</summary>
	protected void OpenPurchase(string scene = Scenes.BOOT) {
		Start(scene);
		Run("frames 2", "click CampaignButton", "click CampaignRight", "click CampaignSlot1");
	}

	/// <summary>
	/// Starts on the Campaign scene with the mission MissionData.Load would set. The mission that needs
	/// the full version is reached as a player reaches it: bought on the campaign screen, with the
	/// billing stand-in told by this test to answer paid.
	/// </summary>
	protected void StartMission(int mission) {
		if (mission == (int)Scenario.Campaign.Mission4) {
			OpenPurchase();
			AndroidJavaObject.AnswerPaid();
			Run("click UpgradeButton", "frames 2", "click ContinueButton");
			return;
		}
		PlayerPrefs.SetInt("Mission", mission);
		Start("Campaign");
	}

	/// <summary>Types the commands, one a line, as a player at the host's prompt.</summary>
	protected void Run(params string[] commands) {
		foreach (string command in commands) {
			host.Execute(command);
		}
	}

	protected static string Show() {
		return Host.Show();
	}

	protected bool Logged(string text) {
		return log.Exists(line => line.Contains(text));
	}

	public void Dispose() {
		List<Exception> thrown = new List<Exception>(Engine.exceptions);
		Engine.Reset();
		Engine.log = Console.WriteLine;
		File.Delete(prefs);
		Assert.Empty(thrown);
	}
}
