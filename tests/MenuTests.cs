/*
 * Drives the main menu from Boot: Menu() starts the program and lets two frames pass, State()
 * reads the MenuStates controller, and Lit() samples a renderer frame by frame. Prefs are set
 * before Menu(), since the menu reads them at start; calling Menu() a second time restarts the
 * program, so a test can check what was kept across a restart.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>The program started at Boot, the menu up.</summary>
	void Menu() {
		Start();
		Run("frames 2");
	}

	/// <summary>
	/// Looks the object up by name and returns its component of type T.
	/// </summary>
	static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static string State() {
		return Get<UIStatesController>("MenuStates").currentState;
	}

	[Fact]
	public void EveryMenuButtonReachesItsScreenAndBackOrEscapeReturns() {
		Menu();
		Run("click CampaignButton");
		Assert.Equal("CampaignScreen", State());
		Run("click CampaignBack");
		Assert.Equal("MainMenu", State());
		Run("click MultiplayerButton");
		Assert.Equal("MultiplayerScreen", State());
		Assert.Contains("MultiplayerSlot2Title: Assault", Show());
		Run("key Escape");
		Assert.Equal("MainMenu", State());
		Run("click AchievementsButton", "click AchievementsBack", "click AchievementInfoButton");
		Assert.Equal("AchievementsScreen", State());
		Run("key Escape");
		Assert.Equal("MainMenu", State());
		// Escape only went back here, since the quit count stays 0.
		Assert.Equal(0, Application.quitCount);
		// GameCenterButton is not shown in the menu.
		Assert.DoesNotContain("GameCenterButton", Show());
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits() {
		Menu();
		Run("key Escape");
		// Escape on the main menu quits once and logs the quit.
		Assert.Equal(1, Application.quitCount);
		Assert.True(Logged("[engine] Quit"));
	}

	[Fact]
	public void MultiplayerIsDisabledWithoutALocalNetwork() {
		// The variable is set only for this start and cleared in finally, so the tests that follow
		// see a normal network even if Menu() throws.
		Environment.SetEnvironmentVariable("GAME_NETWORK", "none");
		try {
			Menu();
		} finally {
			Environment.SetEnvironmentVariable("GAME_NETWORK", null);
		}
		Assert.Contains("[MultiplayerButton] [disabled]", Show());
		// Tapping the disabled button leaves the menu where it is.
		Run("click MultiplayerButton");
		Assert.Equal("MainMenu", State());

		// Checked again every few physics steps while the menu is shown.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Run("seconds 0.3");
		Assert.DoesNotContain("[MultiplayerButton] [disabled]", Show());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Run("seconds 0.3");
		Assert.Contains("[MultiplayerButton] [disabled]", Show());
	}

	[Fact]
	public void AMultiplayerScenarioLoadsTheMultiplayerScene() {
		Menu();
		// Slot 2 loads the Multiplayer scene with the Assault scenario, stored as "assault".
		Run("click MultiplayerButton", "click MultiplayerSlot2");
		Assert.True(Logged("[engine] LoadLevel Multiplayer"));
		Assert.Equal((int)Scenario.Multiplayer.Assault, MultiplayerScenarioLoader.multiplayerScenario);
		Assert.Equal("assault", PlayerPrefs.GetString("GameType"));
	}

	[Fact]
	public void TheCampaignPagesThroughTheMissionsWithTheMedalsOfEachPage() {
		// Mission 1 at Awesome gives 3 medals and Mission 2 is opened. Mission 3 has no status, so
		// its slot is disabled.
		PlayerPrefs.SetInt("Status[Mission1]", (int)MissionData.Status.Awesome);
		PlayerPrefs.SetInt("Status[Mission2]", (int)MissionData.Status.Open);
		Menu();
		Run("click CampaignButton");
		string page1 = Show();
		Assert.Contains("CampaignSlot1Title: 1", page1);
		Assert.Contains("CampaignSlot1Medals: 3 medals", page1);
		// Each listed mission counts up to 3 medals: 9 for this page's three, 3 for the second
		// page's one, and 6 once a second mission shows there.
		Assert.Contains("CampaignMedals: 3/9", page1);
		// The trailing newline shows that slot 2 carries no disabled mark.
		Assert.Contains("[CampaignSlot2]\n", page1);
		Assert.Contains("[CampaignSlot3] [disabled]", page1);
		// The first page has no left arrow, and the last page has neither a right arrow nor slots
		// 2 and 3.
		Assert.DoesNotContain("[CampaignLeft]", page1);
		Assert.Equal(0, Get<PageIndicator>("CampaignPages").pageIndex);

		Run("click CampaignRight");
		string page2 = Show();
		Assert.Contains("CampaignSlot1Title: 4", page2);
		Assert.Contains("CampaignMedals: 0/3", page2);
		Assert.DoesNotContain("[CampaignSlot2]", page2);
		Assert.DoesNotContain("[CampaignSlot3]", page2);
		Assert.DoesNotContain("[CampaignRight]", page2);
		Assert.True(Get<UIToggle>("CampaignPage2").selected);

		// The screen opens again on its last page.
		Run("click CampaignBack", "click CampaignButton");
		Assert.Contains("CampaignSlot1Title: 4", Show());

		// A last mission that is not hidden is listed and its medals counted.
		CampaignData.Find().missionData[4].hidden = false;
		Run("click CampaignBack", "click CampaignButton");
		Assert.Contains("CampaignSlot2Title: 5", Show());
		Assert.Contains("CampaignMedals: 0/6", Show());
	}

	[Fact]
	public void AMissionStartsByLoadingTheCampaignScene() {
		PlayerPrefs.SetInt("Status[Mission2]", (int)MissionData.Status.Open);
		Menu();
		// The locked slot 3 loads nothing, while slot 2 loads Campaign with Mission2.
		Run("click CampaignButton", "click CampaignSlot3");
		Assert.False(Logged("[engine] LoadLevel Campaign"));
		Run("click CampaignSlot2");
		Assert.True(Logged("[engine] LoadLevel Campaign"));
		Assert.Equal((int)Scenario.Campaign.Mission2, MissionLoader.mission);
	}

	[Fact]
	public void LoadCampaignScreenOpensTheCampaignOnce() {
		// With the flag set, the first menu opens on the campaign screen. A later LoadMainMenu
		// opens on the main menu.
		MainMenu.showCampaignAtStart = true;
		Menu();
		Assert.Equal("CampaignScreen", State());
		Run("key Escape");
		Assert.Equal("MainMenu", State());
		Game.LoadMainMenu();
		Run("frames 2");
		Assert.Equal("MainMenu", State());
	}

	[Fact]
	public void TheCampaignButtonBlinksUntilAMissionIsCompleted() {
		Menu();
		// While no mission is done, the button view is seen both on and off.
		Assert.Equal(2, Lit("CampaignButtonView").Count);
		PlayerPrefs.SetInt("Status[Mission1]", (int)MissionData.Status.Done);
		Menu();
		// Once a mission is Done, the view stays lit on every sampled frame.
		Assert.Equal(new HashSet<bool> {true}, Lit("CampaignButtonView"));
	}

	/// <summary>Whether the view's renderer was on, off or both over a second and a half.</summary>
	HashSet<bool> Lit(string view) {
		// Samples r.enabled after each of 45 single frames and collects the values seen.
		Renderer r = Get<Renderer>(view);
		HashSet<bool> seen = new HashSet<bool>();
		for (int i = 0; i < 45; i++) {
			Run("frames 1");
			seen.Add(r.enabled);
		}
		return seen;
	}

	[Fact]
	public void APlaneBeyondTheMedalsShowsItsPriceAndTheOthersAreChosenAndKept() {
		Menu();
		// With no medals, Hawk shows its price of 3 and cannot be tapped, so plane type stays 0.
		Run("click PlaneRight");
		Assert.Contains("PlaneName: Hawk", Show());
		Assert.Contains("PlanePrice: 3", Show());
		Assert.True(Get<UITapZone>("PlaneTapZone").disable);
		Assert.Equal(0, Player.planeType);

		// Three medals meet the price: the price is cleared, Hawk becomes plane 1, and its speed
		// bar reads 4.
		PlayerPrefs.SetInt("Status[Mission1]", (int)MissionData.Status.Awesome);
		Menu();
		Assert.Contains("PlayerMedals: 3", Show());
		Run("click PlaneRight");
		Assert.Contains("PlanePrice: \n", Show());
		Assert.Equal(1, Player.planeType);
		Assert.Equal(4, Get<UIParamBar>("SpeedBar").value);
		// The next plane costs 6, and since it is the last one the right arrow is disabled.
		Run("click PlaneRight");
		Assert.Contains("PlanePrice: 6", Show());
		Assert.Contains("[PlaneRight] [disabled]", Show());
		// After a restart Hawk is still chosen, because landing on the unaffordable plane did not
		// change the choice.
		Menu();
		Assert.Contains("PlaneName: Hawk", Show());
	}

	[Fact]
	public void ThePlaneTapOpensTheCampaign() {
		Menu();
		Run("click PlaneTapZone");
		Assert.Equal("CampaignScreen", State());
	}

	[Fact]
	public void TheNicknameIsTypedFilteredAndKept() {
		Menu();
		// The space and the "!" are filtered out of the nickname.
		Run("click NickButton", "type Ace Pilot!");
		Assert.Contains("Nickname: AcePilot", Show());
		// A name that filters down to nothing falls back to "Player".
		Run("type  \u00e9 ");
		Assert.Contains("Nickname: Player", Show());
		Run("type Maverick");
		// The typed nickname survives a restart.
		Menu();
		Assert.Contains("Nickname: Maverick", Show());
	}

	[Fact]
	public void SoundTogglesAndIsKept() {
		Menu();
		// The sound setting is kept across a restart, and the view follows each toggle.
		Run("click SoundButton");
		Assert.False(Game.sound);
		Menu();
		Assert.False(Game.sound);
		Assert.False(Get<UISoundButtonView>("SoundButtonView").isOn);
		Run("click SoundButton");
		Assert.True(Game.sound);
		Assert.True(Get<UISoundButtonView>("SoundButtonView").isOn);
	}

	[Fact]
	public void TheControlTypeTogglesAndIsKept() {
		Menu();
		Assert.Contains("Control: buttons", Show());
		Run("click ControlButton");
		Assert.Contains("Control: tilt", Show());
		Menu();
		Assert.Contains("Control: tilt", Show());
		// The tilt choice is kept across restarts as control type 1.
		Assert.Equal(1, PlayerControlController.playerControlType);
	}

	[Fact]
	public void ResetAsksAndThenClearsTheProgress() {
		// Seeds progress, an achievement, a plane choice and a plane state for the reset to clear.
		PlayerPrefs.SetInt("Status[Mission1]", (int)MissionData.Status.Great);
		PlayerPrefs.SetFloat("Multikill", 1f);
		PlayerPrefs.SetInt("PlaneType", 1);
		AirplaneData.SetPlaneState(1, 1);
		Menu();
		Run("click ResetButton");
		Assert.Contains("ConfirmText: Do you really want reset profile data?", Show());
		// Answering No keeps the progress and returns to the main menu.
		Run("click ConfirmNo");
		Assert.Equal("MainMenu", State());
		Assert.True(PlayerPrefs.HasKey("Status[Mission1]"));

		// Answering Yes clears every seeded key, resets the plane type and reloads the menu, so
		// the log holds exactly two MainMenu loads.
		Run("click ResetButton", "click ConfirmYes", "frames 2");
		Assert.False(PlayerPrefs.HasKey("Status[Mission1]"));
		Assert.False(PlayerPrefs.HasKey("Multikill"));
		Assert.False(PlayerPrefs.HasKey("Plane1Notifier"));
		Assert.Equal(0, Player.planeType);
		Assert.Equal(2, log.FindAll(line => line == "[engine] LoadLevel MainMenu").Count);
		Assert.Contains("PlayerMedals: 0", Show());
	}

	[Fact]
	public void TheAchievementsShowTheirProgressAndOpenAnInfoDialog() {
		// A full Multikill counts as one medal; a half-done TripleKill counts as none.
		PlayerPrefs.SetFloat("Multikill", 1f);
		PlayerPrefs.SetFloat("TripleKill", 0.5f);
		Menu();
		Assert.Contains("PlayerMedals: 1", Show());
		Run("click AchievementsButton");
		string shown = Show();
		Assert.Contains("AchievementsMedals: 1/3", shown);
		Assert.Contains("AchievementsSlot1Title: Double kill", shown);
		Assert.DoesNotContain("AchievementsSlot2Title", shown);
		// Slot 2 shows no title but reports a progress of 0.5, and slot 4 is disabled.
		Assert.Contains("[AchievementsSlot4] [disabled]", shown);
		Assert.Equal(0.5f, Get<UIAchievementButtonView>("AchievementsSlot2View").progress);
		Assert.Equal(0.5f, Get<UIProgressBar>("AchievementsSlot2Progress").progress);

		// Slot 2 opens an info dialog for Triple kill, and closing it leaves the achievements
		// screen showing.
		Run("click AchievementsSlot2");
		Assert.Contains("InfoTitle: Triple kill", Show());
		Assert.Contains("InfoText: Shoot down three planes at once", Show());
		Run("click InfoClose");
		Assert.DoesNotContain("InfoTitle", Show());
		Assert.Equal("AchievementsScreen", State());
	}

	[Fact]
	public void MoreGamesAndRateMeOpenTheirPagesAndButtonsClick() {
		Menu();
		Run("click MoreGamesButton", "click RateMeButton", "click HighscoresButton");
		// The pages open through OpenURL, and the button taps play the click clip.
		Assert.True(Logged("[engine] OpenURL market://search?q=pub:Example+Studio"));
		Assert.True(Logged("[engine] OpenURL market://details?id=com.examplestudio.game"));
		Assert.Equal("click", Get<AudioSource>("SoundManager").clip.name);
	}

	[Fact]
	public void TheProjectorWhirrsAtItsVolumeFromTheStart() {
		Menu();
		ProjectorEffect projector = (ProjectorEffect)UnityEngine.Object.FindObjectOfType(typeof(ProjectorEffect));
		Assert.True(projector.audioSource.isPlaying);
		// The projector sound is already playing at full maxVolume from the start.
		Assert.Equal(projector.maxVolume, projector.audioSource.volume);
	}

	[Fact]
	public void DemoPlanesFlyAcrossBehindTheMenu() {
		Menu();
		DemoAirplane plane = (DemoAirplane)UnityEngine.Object.FindObjectOfType(typeof(DemoAirplane));
		float z = plane.transform.position.z;
		Run("seconds 1");
		// A demo plane covers more than 4 units of z in a second, carries the Baron title, and
		// plays its sound at 0.1–0.4 volume, while the theme plays.
		Assert.True(plane.transform.position.z > z + 4);
		Assert.Contains("DemoTitle: Baron", Show());
		Assert.InRange(plane.GetComponent<AudioSource>().volume, 0.1f, 0.4f);
		Assert.True(Get<AudioSource>("Theme").isPlaying);

		// Each goes back to the pool after its life and comes out again: a few planes in all.
		HashSet<DemoAirplane> planes = new HashSet<DemoAirplane>();
		HashSet<string> titles = new HashSet<string>();
		// Over 40 seconds only 2–5 distinct planes appear, showing exactly the three titles.
		for (int i = 0; i < 40; i++) {
			Run("seconds 1");
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(DemoAirplane))) {
				planes.Add((DemoAirplane)o);
				titles.Add(((DemoAirplane)o).label.text);
			}
		}
		Assert.InRange(planes.Count, 2, 5);
		Assert.Equal(new HashSet<string> {"Baron", "Ace", "Ghost"}, titles);
	}

	[Fact]
	public void ThePlaneModelBobsMovesToTheChosenPlaneAndTurnsWhenDragged() {
		PlayerPrefs.SetInt("Status[Mission1]", (int)MissionData.Status.Awesome);
		Menu();
		// The camera starts at the chosen plane, and the layers behind stand still until it moves.
		Assert.Equal(0f, GameObject.Find("Clouds").transform.position.z);
		Transform body = GameObject.Find("PlaneModel1Body").transform;
		float y = body.localPosition.y;
		Run("seconds 0.5");
		// The plane body's local height changes over half a second.
		Assert.NotEqual(y, body.localPosition.y);

		Transform model = GameObject.Find("PlaneModel1").transform;
		// A 60-unit drag on the touch pad rotates the model.
		Run("drag PlaneTouchPad 60");
		Assert.NotEqual(0f, Quaternion.Angle(Quaternion.identity, model.rotation));

		float clouds = GameObject.Find("Clouds").transform.position.z;
		// After PlaneRight and five seconds, the camera's PlaneModel sits on PlaneModel2, the
		// clouds have moved 1–19, and the dragged model has turned back to identity.
		Run("click PlaneRight", "seconds 5");
		Assert.True(Vector3.Distance(GameObject.Find("PlaneModel").transform.position, GameObject.Find("PlaneModel2").transform.position) < 0.1f);
		Assert.InRange(GameObject.Find("Clouds").transform.position.z - clouds, 1f, 19f);
		Assert.Equal(Quaternion.identity, model.localRotation);
	}
}
