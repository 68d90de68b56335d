// The menu scene (Game.mainMenuScene): the main menu with the profile, the plane and the control
// choice; the campaign, multiplayer and achievements screens; the dialogs, the full-version purchase
// and the loading screen, each a state of one UIStatesController; the sounds and
// the theme, the leaderboards, the demo planes flying behind the menu, the plane model with the
// camera that follows it, and the scenery behind. Art is blank.
using System.Collections.Generic;
using UnityEngine;

public static class MenuScene {
	public static void Build() {
		Kit.UICamera();
		Camera camera = Kit.MainCamera();
		Kit.Make<SceneResources>("SceneResources");
		GameData.Campaign(Kit.Make("CampaignData", null, "CampaignData"));
		GameData.Airplanes(Kit.Make("AirplaneData", null, "AirplaneData"));

		CampaignScreen campaign = Campaign();
		MultiplayerScreen multiplayer = Multiplayer();
		AchievementsScreen achievements = Achievements();
		PurchaseScreen purchase = Purchase();
		ConfirmDialog confirm = Confirm();
		LoadingScreen loading = Loading();
		Info();
		AchievementDialog();

		UIController profile = Profile();
		PlayerPlaneSelector planes = Planes();
		camera.transform.parent = planes.planeModel.transform;
		camera.transform.localPosition = new Vector3(-100, 30, 0);
		PlayerControlSelector control = Control();
		PlayerAchievementInfo achievementInfo = Kit.Controller<PlayerAchievementInfo>("AchievementInfo", null);
		achievementInfo.achievementButton = Kit.Button("AchievementInfoButton", achievementInfo.transform);
		achievementInfo.scoreButton = Kit.Button("HighscoresButton", achievementInfo.transform);
		achievementInfo.achievementsScreen = achievements;

		MainMenu menu = Kit.Controller<MainMenu>("MainMenu", null);
		Transform t = menu.transform;
		menu.campaignButton = Kit.Button("CampaignButton", t);
		menu.multiplayerButton = Kit.Button("MultiplayerButton", t);
		menu.achievementButton = Kit.Button("AchievementsButton", t);
		menu.gameCenterButton = Kit.Button("GameCenterButton", t);
		menu.moreGamesButton = Kit.Button("MoreGamesButton", t);
		menu.campaignScreen = campaign;
		menu.multiplayerScreen = multiplayer;
		menu.achievementsScreen = achievements;
		menu.planeTapZone = planes.airplaneTapZone;

		// Made last, so that the screens have started before it shows the first state.
		Kit.States("MenuStates",
			Kit.State("MainMenu", menu, profile, planes, control, achievementInfo),
			Kit.State(campaign.pageController.id, campaign.pageController),
			Kit.State(multiplayer.pageController.id, multiplayer.pageController),
			Kit.State(achievements.pageController.id, achievements.pageController),
			Kit.State("PurchaseScreen", purchase),
			Kit.State("ConfirmDialog", confirm),
			Kit.State("LoadingScreen", loading));

		Sounds();
		Kit.Make<MedalsLeaderboard>("MedalsLeaderboard").id = "Medals";
		Kit.Make<HighscoresLeaderboard>("HighscoresLeaderboard").id = "Highscore";
		DemoAirplanes();
		Background(camera.transform);
	}

	/// <summary>
	/// A paged list screen: its slot buttons (PREFIXSlot1…) with views of kind TView, the page arrows
	/// (PREFIXLeft, PREFIXRight), Back (PREFIXBack) and a dot a page. Its id names its state.
	/// </summary>
	static PageController Pages<TView>(string prefix, int slots, int pages, List<TView> views) where TView : UIView {
		PageController page = Kit.Controller<PageController>(prefix + "Screen", null);
		Transform t = page.transform;
		page.id = prefix + "Screen";
		page.buttons = new List<UIButton>();
		for (int i = 1; i <= slots; i++) {
			TView view;
			page.buttons.Add(Kit.Button(prefix + "Slot" + i, t, out view));
			views.Add(view);
		}
		page.leftButton = Kit.Button(prefix + "Left", t);
		page.rightButton = Kit.Button(prefix + "Right", t);
		page.backButton = Kit.Button(prefix + "Back", t);
		page.pageIndicator = Kit.Make<PageIndicator>(prefix + "Pages", t);
		page.pageIndicator.indicators = new UIToggle[pages];
		for (int i = 0; i < pages; i++) {
			page.pageIndicator.indicators[i] = Kit.Make<UIToggle>(prefix + "Page" + (i + 1), page.pageIndicator.transform);
		}
		return page;
	}

	/// <summary>A medal count label (NAME: 2/9).</summary>
	static MedalsInfo Medals(string name, Transform parent, string format) {
		MedalsInfo info = Kit.Make<MedalsInfo>(name + "Info", parent);
		info.label = Kit.Text(name, info.transform);
		info.icon = Kit.View(name + "Icon", info.transform);
		info.format = format;
		return info;
	}

	/// <summary>Three missions a page: each slot's number, and its medals (CampaignSlotNMedals: 2 medals).</summary>
	static CampaignScreen Campaign() {
		List<UIMissionButtonView> views = new List<UIMissionButtonView>();
		PageController page = Pages("Campaign", 3, 2, views);
		for (int i = 0; i < views.Count; i++) {
			string slot = "CampaignSlot" + (i + 1);
			UIMissionButtonView view = views[i];
			view.titleLabel = Kit.Text(slot + "Title", view.transform);
			view.medals = Kit.Make<UIIndicator>(slot + "Medals", view.transform);
			view.medals.stateViews = new UIView[4];
			for (int m = 0; m < 4; m++) {
				view.medals.stateViews[m] = Kit.View(slot + "Medals" + m, view.medals.transform);
				if (m > 0) {
					Kit.Text(slot + "Medals", view.medals.stateViews[m].transform, m + (m == 1 ? " medal" : " medals"));
				}
			}
		}
		CampaignScreen screen = page.gameObject.AddComponent<CampaignScreen>();
		screen.pageController = page;
		screen.medalsInfo = Medals("CampaignMedals", page.transform, "{0}/{1}");
		page.dataProvider = screen;
		return screen;
	}

	static MultiplayerScreen Multiplayer() {
		List<UIMultiplayerButtonView> views = new List<UIMultiplayerButtonView>();
		PageController page = Pages("Multiplayer", 2, 1, views);
		for (int i = 0; i < views.Count; i++) {
			views[i].titleLabel = Kit.Text("MultiplayerSlot" + (i + 1) + "Title", views[i].transform);
		}
		MultiplayerScreen screen = page.gameObject.AddComponent<MultiplayerScreen>();
		screen.pageController = page;
		screen.scenarios = new[] {
			new MultiplayerScreen.MultiplayerScenario {name = "Deathmatch", gameType = "deathmatch", scenario = Scenario.Multiplayer.Deathmatch},
			new MultiplayerScreen.MultiplayerScenario {name = "Assault", gameType = "assault", scenario = Scenario.Multiplayer.Assault}
		};
		page.dataProvider = screen;
		return screen;
	}

	/// <summary>Four achievements a page: a completed one shows its title, any other its progress bar.</summary>
	static AchievementsScreen Achievements() {
		List<UIAchievementButtonView> views = new List<UIAchievementButtonView>();
		PageController page = Pages("Achievements", 4, 1, views);
		for (int i = 0; i < views.Count; i++) {
			string slot = "AchievementsSlot" + (i + 1);
			views[i].titleLabel = Kit.Text(slot + "Title", views[i].transform);
			views[i].titleLabel.show = false;
			views[i].progressBar = Kit.Make<UIProgressBar>(slot + "Progress", views[i].transform);
		}
		AchievementsScreen screen = page.gameObject.AddComponent<AchievementsScreen>();
		screen.pageController = page;
		screen.medalsInfo = Medals("AchievementsMedals", page.transform, "{0}/{1}");
		page.dataProvider = screen;
		return screen;
	}

	/// <summary>One slide of the purchase screen, with its text.</summary>
	static UIView Slide(string name, Transform parent, string text) {
		UIView view = Kit.View(name + "Slide", parent);
		Kit.Text(name, view.transform, text);
		return view;
	}

	/// <summary>
	/// The full-version purchase (tag PurchaseScreen): the slides INFO (with Upgrade and Cancel),
	/// CONNECTING, THANKS and FAILED; Continue and Close are always there. The restore at start.
	/// </summary>
	static PurchaseScreen Purchase() {
		PurchaseScreen screen = Kit.Controller<PurchaseScreen>("PurchaseScreen", null, "PurchaseScreen");
		Transform t = screen.transform;
		screen.purchaseLogic = screen.gameObject.AddComponent<PurchaseLogic>();
		screen.slider = Kit.Make<UISlide>("PurchaseSlides", t);
		Transform s = screen.slider.transform;
		UIView info = Slide("PurchaseInfo", s, "Get the full version to fly every mission");
		screen.slider.slides = new[] {info, Slide("PurchaseConnecting", s, "CONNECTING"),
			Slide("PurchaseThanks", s, "THANK YOU"), Slide("PurchaseFailed", s, "FAILED")};
		screen.upgradeButton = Kit.Button("UpgradeButton", info.transform);
		screen.cancelButton = Kit.Button("CancelButton", info.transform);
		screen.continueButton = Kit.Button("ContinueButton", t);
		screen.closeButton = Kit.Button("CloseButton", t);
		Kit.Make<PurchaseRestoreLogic>("PurchaseRestore").productID = GameData.FULL_VERSION_PRODUCT;
		return screen;
	}

	static ConfirmDialog Confirm() {
		ConfirmDialog dialog = Kit.Controller<ConfirmDialog>("ConfirmDialog", null, "ConfirmDialog");
		dialog.dialogText = Kit.Text("ConfirmText", dialog.transform);
		dialog.confirmButton = Kit.Button("ConfirmYes", dialog.transform);
		dialog.cancelButton = Kit.Button("ConfirmNo", dialog.transform);
		return dialog;
	}

	/// <summary>The info dialog (tag InfoDialog) over the screen that opens it; hidden at first.</summary>
	static void Info() {
		InfoDialog dialog = Kit.Controller<InfoDialog>("InfoDialog", null, "InfoDialog");
		dialog.titleText = Kit.Text("InfoTitle", dialog.transform);
		dialog.dialogText = Kit.Text("InfoText", dialog.transform);
		dialog.closeButton = Kit.Button("InfoClose", dialog.transform);
		dialog.view.show = false;
	}

	/// <summary>The achievement message (tag AchievementDialog), queued by its controller; hidden at first.</summary>
	static void AchievementDialog() {
		AchievementDialog dialog = Kit.Controller<AchievementDialog>("AchievementDialog", null, "AchievementDialog");
		dialog.label = Kit.Text("AchievementDialogText", dialog.transform);
		dialog.timer = dialog.gameObject.AddComponent<Timer>();
		dialog.autoRemoveTime = 2;
		dialog.gameObject.AddComponent<AchievementDialogController>().achievementDialog = dialog;
		dialog.view.show = false;
	}

	static LoadingScreen Loading() {
		LoadingScreen screen = Kit.Controller<LoadingScreen>("LoadingScreen", null, "LoadingScreen");
		Kit.Text("Loading", screen.transform, "LOADING");
		screen.indicator = Kit.Make<UIIndicator>("LoadingIndicator", screen.transform);
		screen.indicator.stateViews = new UIView[screen.stateCount];
		for (int i = 0; i < screen.stateCount; i++) {
			screen.indicator.stateViews[i] = Kit.View("LoadingDot" + i, screen.indicator.transform);
		}
		return screen;
	}

	/// <summary>The profile: nickname (NickButton, Nickname), sound, reset and rate me.</summary>
	static UIController Profile() {
		UIController profile = Kit.Controller<UIController>("Profile", null);
		Transform t = profile.transform;
		PlayerProfileEditor editor = profile.gameObject.AddComponent<PlayerProfileEditor>();
		editor.nickButton = Kit.Button("NickButton", t);
		editor.nickLabel = Kit.Text("Nickname", t);
		UISoundButtonView soundView;
		editor.soundButton = Kit.Button("SoundButton", t, out soundView);
		editor.resetButton = Kit.Button("ResetButton", t);
		editor.rateMeButton = Kit.Button("RateMeButton", t);
		editor.rateMe = profile.gameObject.AddComponent<RateMe>();
		return profile;
	}

	/// <summary>
	/// The plane choice: arrows, name, price of a plane beyond the medals, the medals, the bars, and
	/// the tap zone over the plane; the plane model turned by dragging on PlaneTouchPad.
	/// </summary>
	static PlayerPlaneSelector Planes() {
		PlayerPlaneSelector selector = Kit.Controller<PlayerPlaneSelector>("PlaneSelector", null);
		Transform t = selector.transform;
		selector.leftButton = Kit.Button("PlaneLeft", t);
		selector.rightButton = Kit.Button("PlaneRight", t);
		selector.airplaneTapZone = Kit.Button<UITapZone>("PlaneTapZone", t);
		selector.infoIcon = Kit.View("PriceIcon", t);
		selector.info = Kit.Text("PlanePrice", t);
		selector.medalsInfo = Medals("PlayerMedals", t, "{0}");
		PlaneParams parameters = Kit.Make<PlaneParams>("PlaneParams", t);
		parameters.planeNameLabel = Kit.Text("PlaneName", parameters.transform);
		parameters.armorBar = Kit.Make<UIParamBar>("ArmorBar", parameters.transform);
		parameters.speedBar = Kit.Make<UIParamBar>("SpeedBar", parameters.transform);
		parameters.attackBar = Kit.Make<UIParamBar>("AttackBar", parameters.transform);
		selector.planeParams = parameters;
		selector.planeModel = PlaneModel();
		PlaneModelRotation rotation = Kit.Make<PlaneModelRotation>("PlaneModelRotation");
		rotation.touchPad = Kit.Button<UITouchPad>("PlaneTouchPad", t);
		rotation.planeModel = selector.planeModel;
		rotation.sensitivity = 0.5f;
		rotation.smooth = 3;
		return selector;
	}

	/// <summary>A model of each plane in a row, bobbing; PlaneModel moves to the chosen one.</summary>
	static PlaneModel PlaneModel() {
		PlaneModel model = Kit.Make<PlaneModel>("PlaneModel");
		model.models = new Transform[3];
		for (int i = 0; i < model.models.Length; i++) {
			GameObject go = Kit.Make("PlaneModel" + (i + 1));
			go.transform.position = new Vector3(0, -30, -20 + 20 * i);
			PlaneModelIdleAnimation idle = Kit.Make<PlaneModelIdleAnimation>("PlaneModel" + (i + 1) + "Body", go.transform);
			idle.gameObject.AddComponent<MeshRenderer>();
			idle.plane = idle.transform;
			idle.scale = 0.5f;
			idle.rotateDirection = Vector3.forward;
			model.models[i] = go.transform;
		}
		return model;
	}

	/// <summary>Buttons or tilt: the indicator shows "Control: buttons" or "Control: tilt".</summary>
	static PlayerControlSelector Control() {
		PlayerControlSelector selector = Kit.Controller<PlayerControlSelector>("ControlSelector", null);
		selector.switchButton = Kit.Button("ControlButton", selector.transform);
		selector.indicator = Kit.Make<UIIndicator>("ControlIndicator", selector.transform);
		string[] names = {"buttons", "tilt"};
		selector.indicator.stateViews = new UIView[names.Length];
		for (int i = 0; i < names.Length; i++) {
			selector.indicator.stateViews[i] = Kit.View("Control" + i, selector.indicator.transform);
			Kit.Text("Control", selector.indicator.stateViews[i].transform, names[i]);
		}
		return selector;
	}

	/// <summary>The click of every button as it is touched, and the menu's theme.</summary>
	static void Sounds() {
		SoundManager manager = Kit.Make<SoundManager>("SoundManager");
		manager.audioSource = manager.gameObject.AddComponent<AudioSource>();
		manager.themeAudioSource = Kit.Make<AudioSource>("Theme", manager.transform);
		manager.themeAudioSource.clip = Kit.Clip("theme", 60);
		manager.themeAudioSource.loop = true;
		manager.buttonClick = Kit.Clip("click", 0.1f);
		List<UIButton> buttons = new List<UIButton>();
		foreach (Object o in Object.FindObjectsOfType(typeof(UIButton))) {
			buttons.Add((UIButton)o);
		}
		manager.gameObject.AddComponent<SoundButtonsEvent>().buttons = buttons.ToArray();
	}

	/// <summary>
	/// Planes with pilots' names crossing behind the menu, from either side, pooled; the engine's
	/// sound fades in and wavers, and now and then a fly-by sounds as one comes.
	/// </summary>
	static void DemoAirplanes() {
		GameObject prefab = Kit.Prefab("DemoAirplane");
		prefab.AddComponent<MeshRenderer>();
		DemoAirplane plane = prefab.AddComponent<DemoAirplane>();
		plane.lifeTime = 12;
		plane.label = Kit.Text("DemoTitle", prefab.transform);
		PlaneMovement movement = prefab.AddComponent<PlaneMovement>();
		movement.plane = prefab.transform;
		AudioSource engine = prefab.AddComponent<AudioSource>();
		engine.clip = Kit.Clip("engine", 2);
		engine.loop = true;
		SoundEffectFade fade = prefab.AddComponent<SoundEffectFade>();
		fade.audioSource = engine;
		fade.volume = new Interval(0, 0.5f);
		fade.time = 2;
		SoundPitchEffect pitch = prefab.AddComponent<SoundPitchEffect>();
		pitch.audioSource = engine;
		pitch.pitch = new Interval(0.9f, 1.1f);
		SoundEffectRandomizer flyBy = prefab.AddComponent<SoundEffectRandomizer>();
		flyBy.audioSource = engine;
		flyBy.clips = new[] {Kit.Clip("flyby1"), Kit.Clip("flyby2")};
		flyBy.rate = 0.5f;
		DemoAirplaneSpawner spawner = Kit.Make<DemoAirplaneSpawner>("DemoAirplanes");
		spawner.demoAirplane = plane;
		spawner.points = new[] {
			Point("DemoPointLeft", new Vector3(0, 20, -60), Vector3.forward),
			Point("DemoPointRight", new Vector3(0, 35, 60), Vector3.back)
		};
		spawner.titles = new[] {"Baron", "Ace", "Ghost"};
		spawner.delay = new Interval(3, 5);
	}

	static Transform Point(string name, Vector3 position, Vector3 forward) {
		Transform point = Kit.Make(name).transform;
		point.position = position;
		point.rotation = Quaternion.LookRotation(forward);
		return point;
	}

	/// <summary>
	/// Behind the menu, layers that trail the camera as it moves to the chosen plane: the clouds and,
	/// nearer, the hills with a swinging searchlight and a smoke column. Old film's lines and dust
	/// over the camera, and the projector's whirr, which stays for every scene after the menu and
	/// quietens during play.
	/// </summary>
	static void Background(Transform camera) {
		ParallaxEffect clouds = Kit.Make<ParallaxEffect>("Clouds");
		clouds.gameObject.AddComponent<MeshRenderer>();
		clouds.position = new Vector3(50, 0, 0);
		clouds.ratio = 0.8f;
		ParallaxEffect hills = Kit.Make<ParallaxEffect>("Hills");
		hills.gameObject.AddComponent<MeshRenderer>();
		hills.position = new Vector3(20, -40, 0);
		hills.ratio = 0.4f;
		Kit.Make<PingPongRotateAnimation>("Searchlight", hills.transform).gameObject.AddComponent<MeshRenderer>();
		UVAnimation smoke = Kit.Make<UVAnimation>("Smoke", hills.transform);
		smoke.material = smoke.gameObject.AddComponent<MeshRenderer>().material;
		smoke.offset = new Vector2(0.25f, 0.5f);
		smoke.speed = 8;
		NoiseEffect noise = Kit.Make<NoiseEffect>("FilmNoise", camera);
		noise.material = noise.gameObject.AddComponent<MeshRenderer>().material;
	}
}
