// The Campaign scene's screens, each a state of the scene's UIStatesController: the briefing, the
// pause menu, the results, the new plane dialog, the tutorial's slides, the credits and the
// achievement dialog.
using UnityEngine;

public static class CampaignUI {
	/// <summary>The briefing (tag ObjectiveScreen): title, objective text and image, and the start button.</summary>
	public static ObjectiveScreen ObjectiveScreen() {
		ObjectiveScreen screen = Kit.Controller<ObjectiveScreen>("ObjectiveScreen", null, "ObjectiveScreen");
		Transform t = screen.transform;
		screen.titleLabel = Kit.Text("ObjectiveTitle", t);
		screen.descriptionLabel = Kit.Text("ObjectiveText", t);
		screen.imageView = Kit.View("ObjectiveImage", t);
		screen.startButton = Kit.Button("StartButton", t);
		return screen;
	}

	/// <summary>The pause menu (tag PauseMenu): the mission's title; resume, restart, back to the missions.</summary>
	public static PauseMenu PauseMenu() {
		PauseMenu menu = Kit.Controller<PauseMenu>("PauseMenu", null, "PauseMenu");
		Transform t = menu.transform;
		menu.title = Kit.Text("PauseTitle", t);
		menu.resumeButton = Kit.Button("ResumeButton", t);
		menu.restartButton = Kit.Button("RestartButton", t);
		menu.missionsButton = Kit.Button("MissionsButton", t);
		return menu;
	}

	/// <summary>
	/// The results (tag Statistics): VICTORY or DEFEAT, the medals won, points, bonus, total and tip;
	/// back to the missions, replay, next mission.
	/// </summary>
	public static MissionStatistics Statistics() {
		MissionStatistics statistics = Kit.Controller<MissionStatistics>("MissionStatistics", null, "Statistics");
		Transform t = statistics.transform;
		statistics.title = Kit.Text("ResultTitle", t);
		statistics.points = Kit.Text("PointsText", t);
		statistics.bonusPoints = Kit.Text("BonusText", t);
		statistics.totalPoints = Kit.Text("TotalText", t);
		statistics.tip = Kit.Text("TipText", t);
		statistics.status = Indicator("Medals", t, "no medal", "1 medal", "2 medals", "3 medals");
		statistics.missionsButton = Kit.Button("ResultMissionsButton", t);
		statistics.replayButton = Kit.Button("ReplayButton", t);
		statistics.nextButton = Kit.Button("NextButton", t);
		return statistics;
	}

	/// <summary>An indicator whose states are views, each with its label.</summary>
	static UIIndicator Indicator(string name, Transform parent, params string[] labels) {
		UIIndicator indicator = Kit.Make<UIIndicator>(name, parent);
		indicator.view = Kit.View(name + "View", indicator.transform);
		indicator.stateViews = new UIView[labels.Length];
		for (int i = 0; i < labels.Length; i++) {
			UIView view = Kit.View(name + i, indicator.transform);
			Kit.Text(name + "Text" + i, view.transform, labels[i]);
			indicator.stateViews[i] = view;
		}
		indicator.SetState(-1);
		return indicator;
	}

	/// <summary>The new plane dialog (tag NewPlaneDialog): the plane's name and picture; select or cancel.</summary>
	public static NewPlaneDialog NewPlaneDialog() {
		NewPlaneDialog dialog = Kit.Controller<NewPlaneDialog>("NewPlaneDialog", null, "NewPlaneDialog");
		Transform t = dialog.transform;
		dialog.title = Kit.Text("NewPlaneTitle", t);
		dialog.picture = Kit.View("NewPlanePicture", t);
		dialog.selectButton = Kit.Button("SelectPlaneButton", t);
		dialog.cancelButton = Kit.Button("CancelPlaneButton", t);
		AirplaneData.AirplaneInfo[] planes = AirplaneData.Find().airplaneList;
		dialog.names = new string[planes.Length];
		dialog.paths = new string[planes.Length];
		for (int i = 0; i < planes.Length; i++) {
			dialog.names[i] = "New plane: " + planes[i].name;
			dialog.paths[i] = "Planes/" + planes[i].name;
		}
		return dialog;
	}

	/// <summary>The tutorial's slides over the HUD (tag TutorialScreen), and the hints at the HUD's buttons.</summary>
	public static TutorialScreen TutorialScreen() {
		TutorialScreen screen = Kit.Controller<TutorialScreen>("TutorialScreen", null, "TutorialScreen");
		Transform t = screen.transform;
		screen.slides = Indicator("Slide", t,
			"Hold up and down to climb and dive",
			"Hold fire to shoot the barrel",
			"Fly through the kit to repair",
			"Tap bomb to bomb the barrack");
		screen.buttonUpAnimation = Hint("UpHint", t, "up");
		screen.buttonDownAnimation = Hint("DownHint", t, "down");
		screen.buttonFireAnimation = Hint("FireHint", t, "fire");
		screen.buttonBombAnimation = Hint("BombHint", t, "bomb");
		return screen;
	}

	static UIAnimationClip Hint(string name, Transform parent, string text) {
		UIAnimationClip clip = Kit.Make<UIAnimationClip>(name, parent);
		clip.view = Kit.View(name + "View", clip.transform);
		Kit.Text(name + "Text", clip.view.transform, "Press " + text);
		return clip;
	}

	/// <summary>
	/// The full-version purchase (tag PurchaseScreen), which the next button opens for a mission of
	/// the full version: the slides INFO (Upgrade, Cancel), CONNECTING, THANKS, FAILED; Continue, Close.
	/// </summary>
	public static PurchaseScreen PurchaseScreen() {
		PurchaseScreen screen = Kit.Controller<PurchaseScreen>("PurchaseScreen", null, "PurchaseScreen");
		Transform t = screen.transform;
		screen.purchaseLogic = screen.gameObject.AddComponent<PurchaseLogic>();
		screen.slider = Kit.Make<UISlide>("PurchaseSlides", t);
		string[] texts = {"Get the full version to fly every mission", "CONNECTING", "THANK YOU", "FAILED"};
		screen.slider.slides = new UIView[texts.Length];
		for (int i = 0; i < texts.Length; i++) {
			screen.slider.slides[i] = Kit.View("PurchaseSlide" + i, screen.slider.transform);
			Kit.Text("PurchaseText" + i, screen.slider.slides[i].transform, texts[i]);
		}
		screen.upgradeButton = Kit.Button("UpgradeButton", screen.slider.slides[0].transform);
		screen.cancelButton = Kit.Button("CancelButton", screen.slider.slides[0].transform);
		screen.continueButton = Kit.Button("ContinueButton", t);
		screen.closeButton = Kit.Button("CloseButton", t);
		return screen;
	}

	/// <summary>The credits of the final mission, with the exit button.</summary>
	public static Credits Credits() {
		Credits credits = Kit.Controller<Credits>("Credits", null);
		Kit.Text("CreditsText", credits.transform, "Thanks for playing");
		credits.exitButton = Kit.Button("ExitButton", credits.transform);
		return credits;
	}

	/// <summary>The achievement dialog (tag AchievementDialog) that queues its texts, each shown a while.</summary>
	public static AchievementDialog AchievementDialog() {
		AchievementDialog dialog = Kit.Controller<AchievementDialog>("AchievementDialog", null, "AchievementDialog");
		dialog.label = Kit.Text("AchievementText", dialog.transform);
		dialog.timer = dialog.gameObject.AddComponent<Timer>();
		dialog.autoRemoveTime = 2;
		dialog.animationClip = Kit.Make<UIAnimationClip>("AchievementAnimation", dialog.transform);
		dialog.animationClip.view = Kit.View("AchievementGlow", dialog.animationClip.transform);
		dialog.gameObject.AddComponent<AchievementDialogController>().achievementDialog = dialog;
		return dialog;
	}
}
