// Campaign play through the Campaign scene as the host runs it: the mission chosen in the prefs,
// the player's taps, keys and tilt, and what the screen then shows.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts a mission with StartMission, drives the host through Run commands in game time,
/// and then checks the text that Show() returns along with component fields found in the scene. The
/// tests keep nothing between them except what the base class gives each instance.
/// </summary>
public class CampaignTests : GameTest {
	/// <summary>
	/// Mission indices as StartMission takes them; finishing DESTROY is expected to set
	/// MissionLoader.mission to SURVIVAL, so the order here follows the campaign.
	/// </summary>
	const int TUTORIAL = 0, DESTROY = 1, SURVIVAL = 2, TRANSPORT = 3, FINAL = 4;

	/// <summary>
	/// The plane is read again on every access rather than held, so it is null before StartButton
	/// and after the plane is destroyed, which the briefing, crash and armor tests assert.
	/// </summary>
	static Airplane Plane {
		get {return Player.Find().plane;}
	}

	/// <summary>
	/// Returns the first component of type T that the search yields and that is active in the
	/// hierarchy, so inactive copies never match. Returns null when nothing matches, which lets
	/// tests check that RedDepot or FlakGun is gone.
	/// </summary>
	static T Find<T>(string name = null) where T : Component {
		foreach (Object o in Object.FindObjectsOfType(typeof(T))) {
			T t = (T)o;
			// A null name matches a component of any name.
			if ((name == null || t.name == name) && t.gameObject.activeInHierarchy) {
				return t;
			}
		}
		return null;
	}

	/// <summary>Mission2's run: two tanks, the big gun and the depot, one bomb each, and on to the support point.</summary>
	void BombingRun() {
		// The three bombs drop 0.5, 1.1 and 2.2 seconds after the start tap (0.5, then +0.6, then
		// +1.1), which leaves the launcher empty.
		Run("click StartButton", "seconds 0.5", "click BombButton", "seconds 0.6", "click BombButton", "seconds 1.1", "click BombButton");
	}

	[Fact]
	public void TheBriefingStartsTheMission() {
		StartMission(TRANSPORT);
		Assert.Contains("state: ObjectiveScreen", Show());
		Assert.Contains("ObjectiveTitle: Supply run", Show());
		Assert.Contains("ObjectiveText: Carry the box to the warehouse", Show());
		// A second on the briefing spawns no plane and leaves the scenario timer at 0, because the
		// timer only runs after StartButton.
		Run("seconds 1");
		Assert.Null(Plane);
		Assert.Equal(0f, ScenarioTimer.Find().value);

		Run("click StartButton");
		Assert.Contains("state: HUD", Show());
		Assert.Contains("Title: Player", Show());
		Assert.Equal("Sparrow", Plane.name);
		// The spawn point is (0, 4, -9).
		Assert.Equal(new Vector3(0, 4, -9), Plane.position);
		Run("seconds 1");
		// The timer counts from the start tap, so one second reads 1 within ±0.1.
		Assert.InRange(ScenarioTimer.Find().value, 0.9f, 1.1f);
	}

	[Fact]
	public void ThePlaneFliesStraightClimbsAndDives() {
		StartMission(TRANSPORT);
		Run("click StartButton", "seconds 0.4");
		Airplane plane = Plane;
		// With no input the plane holds y = 4 to three decimals; z moved from -9 to about -7 in
		// 0.4 s, which is roughly 5 units a second.
		Assert.Equal(4f, plane.position.y, 3);
		Assert.InRange(plane.position.z, -7.2f, -6.8f);

		Run("hold UpButton 0.5");
		// Half a second of UpButton pitches forward.y to 0.6–0.8, about 37–53 degrees of climb,
		// and banks the Model child 5–10 degrees about z.
		Assert.InRange(plane.forward.y, 0.6f, 0.8f);
		Assert.InRange(plane.transform.Find("Model").localEulerAngles.z, 5f, 10f);
		float y = plane.position.y;
		Run("seconds 0.3");
		// Once the nose is up, 0.3 s of flight gains more than 0.5 in height.
		Assert.True(plane.position.y > y + 0.5f);

		Run("hold DownButton 1");
		// A one-second DownButton hold turns the climb into a dive with forward.y between -0.8 and
		// -0.5.
		Assert.InRange(plane.forward.y, -0.8f, -0.5f);
	}

	[Fact]
	public void TheGunFiresUntilItOverheatsAndCoolsDown() {
		StartMission(TRANSPORT);
		Run("click StartButton", "hold FireButton 0.3");
		MachineGun gun = Plane.machineGun;
		// After 0.3 s of fire the heat is 0.2–0.6, still below the level at which OVERHEAT
		// appears.
		Assert.InRange(gun.overheat, 0.2f, 0.6f);
		Assert.DoesNotContain("OVERHEAT", Show());

		Run("hold FireButton 1");
		// Another second pushes the heat past 1.2. The gun then reports not ready and the HUD
		// shows OVERHEAT.
		Assert.True(gun.overheat > 1.2f);
		Assert.False(gun.ready);
		Assert.Contains("OverheatText: OVERHEAT", Show());
		float heat = gun.overheat;
		Run("hold FireButton 0.5");
		// Holding fire while the gun is overheated adds no heat, so the heat keeps falling.
		Assert.True(gun.overheat < heat);

		// Three idle seconds cool the gun until it is ready and the warning is cleared.
		Run("seconds 3");
		Assert.True(gun.ready);
		Assert.DoesNotContain("OVERHEAT", Show());
	}

	[Fact]
	public void BombsRunOutAndTheSupportPointReloadsThem() {
		StartMission(DESTROY);
		BombingRun();
		BombLauncher launcher = Plane.bombLauncher;
		Assert.Equal(0, launcher.bombCount);
		Assert.Equal(0, HUD.Find().bombsIndicator.count);
		// A fourth tap on an empty launcher drops nothing, and the count stays 0.
		Run("seconds 0.6", "click BombButton");
		Assert.Equal(0, launcher.bombCount);

		// About 1.2 s later the plane reaches the support point, which sets the launcher and the
		// HUD indicator back to 3.
		Run("seconds 1.2");
		Assert.Contains("Message: Reloaded", Show());
		Assert.Equal(3, launcher.bombCount);
		Assert.Equal(3, HUD.Find().bombsIndicator.count);
	}

	[Fact]
	public void EnemiesMoveAimFireAndDieWithPointsInTheInfoBar() {
		StartMission(DESTROY);
		// The bunker is looked up before the start so that its armor can be read later.
		Structure bunker = Find<Structure>("Bunker");
		Run("click StartButton", "seconds 1.3");
		Airplane fighter = Find<Airplane>("Fighter");
		// 1.3 s after the start the enemy fighter has reached z 9–10.9.
		Assert.InRange(fighter.position.z, 9f, 10.9f);
		// The info bar shows the score as five zero-padded digits.
		Assert.Contains("InfoText: 00000", Show());
		Assert.Matches("Title: (Baron|Ghost|Viper|Talon|Raven)", Show());
		Run("seconds 0.9");
		// By 2.2 s the bunker has lost half its armor, and the BunkerArmor bar mirrors that rate.
		Assert.Equal(0.5f, bunker.armorRate);
		Assert.Equal(0.5f, Find<UIProgressBar>("BunkerArmor").progress);

		Run("hold FireButton 0.3");
		// 0.3 s of fire downs the fighter, which removes its pilot title and adds 250 points.
		Assert.False(fighter.alive);
		Assert.DoesNotMatch("Title: (Baron|Ghost|Viper|Talon|Raven)", Show());
		Assert.Contains("InfoText: 00250", Show());
		Run("click BombButton", "seconds 1");
		// The bomb on the depot adds 500 more (750 - 250) and removes RedDepot.
		Assert.Contains("InfoText: 00750", Show());
		Assert.Null(Find<Structure>("RedDepot"));
	}

	[Fact]
	public void TheDestroyMissionFailsWhenTheAllyIsLost() {
		StartMission(DESTROY);
		// With no player action the bunker, already at half armor by 2.2 s, is lost by 3.2 s, and
		// the mission fails.
		Run("click StartButton", "seconds 3.2");
		Assert.False(Find<Structure>("Bunker") != null);
		Assert.Contains("Message: Mission failed", Show());
	}

	[Fact]
	public void SurvivalSpawnersAndWavesRunToTheirEndAndTheMissionCompletes() {
		StartMission(SURVIVAL);
		UnitWaveSpawner waves = Find<UnitWaveSpawner>();
		UnitFrameWaveSpawner squads = Find<UnitFrameWaveSpawner>();
		UnitTimeLimitSpawner airships = Find<UnitTimeLimitSpawner>();
		UnitFrameSpawner stream = Find<UnitFrameSpawner>();
		// ConvoySpawner is found by name, because the test reads only its unitLimit and does not
		// count it among the four finishing spawners.
		UnitTimeSpawner convoy = Find<UnitTimeSpawner>("ConvoySpawner");
		int finished = 0, kits = 0;
		// Counts the kits the bonus spawner hands out.
		Find<BonusSpawner>().onBonusSpawned += (spawner, bonus) => kits++;
		foreach (MissionUnitSpawner s in new MissionUnitSpawner[] {waves, squads, airships, stream}) {
			s.onFinished += spawner => finished++;
		}
		// Two seconds on the briefing spawn nothing from any of the four spawners.
		Run("seconds 2");
		Assert.Equal(0, waves.unitCount + squads.unitCount + airships.unitCount + stream.unitCount);

		Run("click StartButton", "seconds 1");
		Assert.Equal(new[] {1, 2, 1, 1}, new[] {waves.unitCount, squads.unitCount, airships.unitCount, stream.unitCount});
		Assert.Equal(0, waves.waveIndex);
		Assert.Equal(1, convoy.unitLimit);
		Run("seconds 3");
		Assert.Equal(new[] {2, 2, 1, 1}, new[] {waves.unitCount, squads.unitCount, airships.unitCount, stream.unitCount});
		// Three seconds later every limit has reached 0, each of the four spawners has raised
		// onFinished once, and the convoy limit has gone from 1 to 0.
		Assert.Equal(0, waves.unitLimit + squads.unitLimit + airships.unitLimit + stream.unitLimit);
		Assert.Equal(4, finished);
		Assert.Equal(0, convoy.unitLimit);
		Assert.Equal(2, kits);
		Assert.Equal(2, Find<BarrelSpawner>().barrelLimit);
		Assert.Contains("Message: Mission completed", Show());
		// Three seconds after the completion message the results show VICTORY.
		Run("seconds 3");
		Assert.Contains("ResultTitle: VICTORY", Show());
	}

	[Fact]
	public void TheBoxIsCarriedToTheWarehouseAndTheAssaultIsWon() {
		StartMission(TRANSPORT);
		Run("click StartButton", "seconds 0.8", "click BombButton", "seconds 0.2");
		SupportBox box = Find<SupportBox>();
		// The bomb tap at 0.8 s leaves the supply box hooked to the player's plane instead of
		// dropping a bomb.
		Assert.Same(Plane, box.airplane);
		Assert.Contains("InfoText: 00000", Show());
		Run("seconds 1.5");
		// Delivering the box 1.5 s later scores 100 and completes the mission.
		Assert.Contains("InfoText: 00100", Show());
		Assert.Contains("Message: Mission completed", Show());
		Run("seconds 2");
		Assert.Contains("Message: Victory", Show());
		// Turning down the new-plane offer with CancelPlaneButton still reaches the results and
		// keeps plane type 0.
		Run("seconds 1.5", "click CancelPlaneButton");
		Assert.Contains("ResultTitle: VICTORY", Show());
		Assert.Equal(0, Player.planeType);
	}

	[Fact]
	public void TheAssaultIsLostWhenTheFlakGunIsLeftAlone() {
		StartMission(TRANSPORT);
		// If the flak gun is left alone for five seconds, the assault ends in defeat.
		Run("click StartButton", "seconds 5");
		Assert.Contains("Message: Defeat", Show());
	}

	[Fact]
	public void HittingTheGroundFailsTheMission() {
		StartMission(TRANSPORT);
		// Diving for a second and then flying one more second hits the ground, which destroys the
		// plane.
		Run("click StartButton", "hold DownButton 1", "seconds 1");
		Assert.Null(Plane);
		Assert.Contains("Message: Mission failed", Show());
		Run("seconds 3");
		string show = Show();
		Assert.Contains("ResultTitle: DEFEAT", show);
		// A defeat gives no medal, an empty points line and a disabled Next button, and writes no
		// status for the next mission.
		Assert.Contains("MedalsText0: no medal", show);
		Assert.Contains("PointsText: \n", show);
		Assert.Contains("[NextButton] [disabled]", show);
		Assert.False(PlayerPrefs.HasKey("Status[Mission4]"));
	}

	[Fact]
	public void LosingTheArmorFailsTheMission() {
		StartMission(DESTROY);
		Run("click StartButton");
		// The reference is kept because Plane turns null once the plane is gone.
		Airplane plane = Plane;
		// In the destroy mission, climbing for 0.4 s and flying 0.3 s more leaves the plane dead
		// with the health bar at 0.
		Run("hold UpButton 0.4", "seconds 0.3");
		Assert.False(plane.alive);
		Assert.Null(Plane);
		Assert.Equal(0f, HUD.Find().healthBar.progress);
		Assert.Contains("Message: Mission failed", Show());
	}

	[Fact]
	public void ThePauseMenuResumesRestartsAndReturnsToTheMissions() {
		StartMission(TRANSPORT);
		Run("click StartButton", "click MenuButton");
		Assert.Contains("state: PauseMenu", Show());
		Assert.Contains("PauseTitle: Supply run", Show());
		float z = Plane.position.z;
		Run("seconds 1");
		// While paused, a full second moves the plane not at all.
		Assert.Equal(z, Plane.position.z);

		Run("click ResumeButton", "seconds 0.2");
		Assert.Contains("state: HUD", Show());
		Assert.True(Plane.position.z > z);
		// Escape on the HUD opens the pause menu; after a second Escape and a trip to the
		// background, the pause menu is showing again.
		Run("key Escape");
		Assert.Contains("state: PauseMenu", Show());
		Run("key Escape", "background");
		Assert.Contains("state: PauseMenu", Show());
		// Restart needs a frame to reload, comes back to the briefing, and clears Game.pause.
		Run("click RestartButton", "frames 1");
		Assert.Contains("state: ObjectiveScreen", Show());
		Assert.False(Game.pause);

		// The Missions button loads the main menu scene and clears Game.pause.
		Run("click StartButton", "click MenuButton", "click MissionsButton", "frames 1");
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
		Assert.False(Game.pause);
	}

	[Fact]
	public void TheResultsShowTheMedalsSaveTheProgressAndOfferANewPlaneAndTheNextMission() {
		StartMission(DESTROY);
		BombingRun();
		Run("seconds 1");
		Assert.Contains("Message: Mission completed", Show());
		Run("seconds 3");
		// Three seconds after completion the unlocked plane is offered, with the game paused.
		Assert.Contains("state: NewPlaneDialog", Show());
		Assert.Contains("NewPlaneTitle: New plane: Hawk", Show());
		Assert.True(Game.pause);

		Run("click SelectPlaneButton");
		string show = Show();
		Assert.Contains("state: Statistics", show);
		Assert.Contains("ResultTitle: VICTORY", show);
		Assert.Contains("MedalsText3: 3 medals", show);
		// The total is the sum of points and bonus: 1550 + 3300 = 4850.
		Assert.Contains("PointsText: Your points : 1550", show);
		Assert.Contains("BonusText: Mission bonus : 3300", show);
		Assert.Contains("TotalText: Total points : 4850", show);
		Assert.Contains("TipText: New record", show);
		// The mission is saved as Awesome, the next one is opened, and the best score is stored.
		Assert.Equal((int)MissionData.Status.Awesome, PlayerPrefs.GetInt("Status[Mission2]"));
		Assert.Equal((int)MissionData.Status.Open, PlayerPrefs.GetInt("Status[Mission3]"));
		Assert.Equal(4850, PlayerPrefs.GetInt("BestScore[Mission2]"));
		// The mission's three medals and the Tank buster's.
		Assert.Equal(4, MedalsLeaderboard.Find().score);
		Assert.Equal(4850, HighscoresLeaderboard.Find().score);
		// The highscore is also cached in prefs under LeaderboardsCache.
		Assert.Contains("Highscore&4850;", PlayerPrefs.GetString("LeaderboardsCache"));
		// Choosing the offered plane makes it the player's plane, type 1.
		Assert.Equal(1, Player.planeType);

		// Next loads SURVIVAL's briefing after one frame, with the game unpaused.
		Run("click NextButton", "frames 1");
		Assert.Equal(SURVIVAL, MissionLoader.mission);
		Assert.Contains("ObjectiveTitle: Hold on", Show());
		Assert.False(Game.pause);
	}

	[Fact]
	public void TheResultsComeAtOnceWhenTheNewPlaneIsAlreadyTheChosenOne() {
		StartMission(DESTROY);
		BombingRun();
		Run("seconds 1");
		// When the offered plane is already chosen, the dialog is skipped and the results come
		// straight away.
		Player.planeType = 1;
		Run("seconds 3");
		Assert.Contains("state: Statistics", Show());
		Assert.Contains("ResultTitle: VICTORY", Show());
	}

	[Fact]
	public void TheTutorialWalksItsStages() {
		StartMission(TUTORIAL);
		// The first slide appears within three frames, and BombButton is hidden at this stage.
		Run("click StartButton", "frames 3");
		Assert.Contains("SlideText1: Hold fire to shoot the barrel", Show());
		Assert.DoesNotContain("[BombButton]", Show());
		// Shooting the barrel leaves the plane at 0.75 armor and moves on to the repair slide.
		Run("hold FireButton 0.3");
		Assert.Equal(0.75f, Plane.armorRate);
		Assert.Contains("SlideText2: Fly through the kit to repair", Show());

		// Flying through the kit for 1.3 s restores full armor and brings up the bomb slide and
		// hint.
		Run("seconds 1.3");
		Assert.Equal(1f, Plane.armorRate);
		Assert.Contains("SlideText3: Tap bomb to bomb the barrack", Show());
		Assert.Contains("BombHintText: Press bomb", Show());
		// Three bombs empty the launcher and clear the hint.
		Run("click BombButton", "seconds 0.5", "click BombButton", "seconds 0.5", "click BombButton");
		Assert.DoesNotContain("BombHintText", Show());
		Assert.Equal(0, Plane.bombLauncher.bombCount);
		// The Restore Kit refills the launcher to 3 within 0.3 s.
		Run("seconds 0.3");
		Assert.Contains("Message: Restore Kit", Show());
		Assert.Equal(3, Plane.bombLauncher.bombCount);

		// One more bomb hits the barrack, which removes the slides and completes the tutorial.
		Run("seconds 0.2", "click BombButton", "seconds 0.6");
		Assert.DoesNotContain("SlideText", Show());
		Assert.Contains("Message: Mission completed", Show());
	}

	[Fact]
	public void TheFinalMissionShowsTheCreditsAndExitsToTheCampaignScreen() {
		StartMission(FINAL);
		// The final mission opens the credits with no plane. ExitButton loads the main menu after
		// one frame.
		Assert.Contains("state: Credits", Show());
		Assert.Contains("CreditsText: Thanks for playing", Show());
		Assert.Null(Plane);
		Run("click ExitButton", "frames 1");
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);

		// Escape on the credits also returns to the main menu.
		StartMission(FINAL);
		Run("key Escape", "frames 1");
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
	}

	[Fact]
	public void TiltControlFliesThePlaneWhenSelected() {
		// The key is spelled as the game stores it; the value 1 is the tilt setting that MenuTests
		// also reads as "Control: tilt".
		PlayerPrefs.SetInt("PlayerContolType", 1);
		StartMission(TRANSPORT);
		Run("click StartButton");
		// Tilt disables UpButton but not FireButton; the appended newline lets the plain
		// "[FireButton]" line match even if it ends the output.
		Assert.Contains("[UpButton] [disabled]", Show());
		Assert.Contains("[FireButton]\n", Show() + "\n");
		// Tilting 0.5 on y pitches the nose up within 0.3 s.
		Run("tilt 0 0.5 0", "seconds 0.3");
		Assert.True(Plane.forward.y > 0.3f);
		// After a second of level tilt the heading holds steady, and at about 5 units a second,
		// 0.2 s covers more than 0.8.
		Run("tilt 0 0 0", "seconds 1");
		Vector3 position = Plane.position;
		Vector3 forward = Plane.forward;
		Run("seconds 0.2");
		Assert.Equal(forward, Plane.forward);
		Assert.True(Vector3.Distance(position, Plane.position) > 0.8f);
	}

	[Fact]
	public void TheLevelToolsShapeTheMaps() {
		StartMission(SURVIVAL);
		// One frame lets the level tools place the ground points.
		Run("frames 1");
		Landscape landscape = Landscape.Find();
		Transform points = landscape.transform;
		// The first point stays at 0. Points 1–3 sit at most 0.5 up, each matching GetHeight, and
		// their sum shows that at least one is raised.
		Assert.Equal(0f, points.GetChild(0).position.y);
		float raised = 0;
		for (int i = 1; i < 4; i++) {
			Transform point = points.GetChild(i);
			Assert.InRange(point.position.y, 0f, 0.5f);
			Assert.Equal(point.position.y, landscape.GetHeight(point.position), 3);
			raised += point.position.y;
		}
		Assert.True(raised > 0);
		Vector3[] road = landscape.GetComponent<MeshFilter>().sharedMesh.vertices;
		Assert.True(road.Length > 40);
		// The road mesh's middle vertex lies at the ground height of the third point, to one
		// decimal.
		Assert.Equal(landscape.GetHeight(points.GetChild(2).position), road[road.Length / 2].y, 1);

		StartMission(DESTROY);
		Run("frames 1");
		Transform scenery = GameObject.Find("Scenery").transform;
		// The scenery pieces are ordered by z and each one rests on the ground height.
		Assert.InRange(scenery.childCount, 2, 20);
		for (int i = 1; i < scenery.childCount; i++) {
			Assert.True(scenery.GetChild(i).position.z > scenery.GetChild(i - 1).position.z);
			Assert.Equal(Landscape.Find().GetHeight(scenery.GetChild(i).position), scenery.GetChild(i).position.y, 3);
		}
		// At z = -7 the destroy map's ground is 0.3 high.
		Assert.Equal(0.3f, Landscape.Find().GetHeight(new Vector3(0, 0, -7)), 3);

		// A road's curve: a line's velocity is its span, and its length runs to the end point.
		Curve3D line = new Curve3D(new[] {Vector3.zero, new Vector3(0, 3, 4)});
		Assert.Equal(new Vector3(0, 3, 4), line.Velocity(0.5f));
		// The length is that of the (0, 3, 4) span: √(9 + 16) = 5.
		Assert.Equal(5f, line.GetLengthWithAccuracy(0.25f), 3);
		// A curve with a single point has zero velocity.
		Assert.Equal(Vector3.zero, new Curve3D(new[] {Vector3.one}).Velocity(0.5f));
	}

	[Fact]
	public void AMultikillOnTheCampaignShowsItsAchievement() {
		// Starts at Boot and loads the destroy mission through MissionData.Load, as a menu tap
		// would, instead of through StartMission.
		Start();
		Run("frames 2");
		CampaignData.Find().missionData[DESTROY].Load();
		Run("frames 2", "click StartButton", "seconds 0.5", "click BombButton", "seconds 0.5");
		// One bomb at 0.5 s earns Tank buster and stores it as 1.
		Assert.Contains("AchievementText: Tank buster", Show());
		Assert.Equal(1f, PlayerPrefs.GetFloat("TankBuster"));
	}

	[Fact]
	public void AFragIsCountedOnceWhenTheMissionHoldsTwoScenarios() {
		StartMission(TRANSPORT);
		Run("click StartButton", "seconds 0.8", "click BombButton", "seconds 0.5");
		// The bomb at 0.8 s destroys FlakGun, yet Tank buster is neither shown nor stored.
		Assert.Null(Find<Unit>("FlakGun"));
		Assert.DoesNotContain("Tank buster", Show());
		Assert.Equal(0f, PlayerPrefs.GetFloat("TankBuster"));
	}
}
