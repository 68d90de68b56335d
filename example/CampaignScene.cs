// The Campaign scene: the cameras, the scene's services, the UI states, the player, the pools of
// effects filled ahead of use, and the MissionLoader (tag MissionLoader) that brings in the chosen
// mission's map and scenario.
using UnityEngine;

public static class CampaignScene {
	public static void Build() {
		Camera uiCamera = Common.UICamera();
		Camera mainCamera = Common.MainCamera(8);
		mainCamera.transform.position = new Vector3(-100, 3, 0);
		Common.SceneResources();
		Common.TitleManager();
		Common.GameMessenger(uiCamera);
		Common.FragsController();
		Common.SoundManager();
		Common.Leaderboards();

		Kit.States("UI",
			Kit.State("HUD", Common.HUD()),
			Kit.State("ObjectiveScreen", CampaignUI.ObjectiveScreen()),
			Kit.State("PauseMenu", CampaignUI.PauseMenu()),
			Kit.State("Statistics", CampaignUI.Statistics()),
			Kit.State("NewPlaneDialog", CampaignUI.NewPlaneDialog()),
			Kit.State("TutorialScreen", CampaignUI.TutorialScreen()),
			Kit.State("Credits", CampaignUI.Credits()),
			Kit.State("AchievementDialog", CampaignUI.AchievementDialog()),
			Kit.State("PurchaseScreen", CampaignUI.PurchaseScreen()));
		Common.Player();

		CampaignUnits.Init();
		BufferingElements buffer = Kit.Make<BufferingElements>("BufferingElements");
		buffer.elements = new[] {CampaignUnits.blast.gameObject, CampaignUnits.explosion.gameObject};
		buffer.count = 3;
		MissionLoader loader = Kit.Make<MissionLoader>("MissionLoader", null, "MissionLoader");
		loader.maps = new[] {CampaignMaps.Map1(), CampaignMaps.Map2(), CampaignMaps.Map3(), CampaignMaps.Map4()};
		loader.missions = CampaignMissions.All(CampaignPlanes.PlayerPlanes());
	}
}
