// The scene builders, one per scene name that the code loads, and the Resources entries.
using UnityEngine;

public static class Scenes {
	public const string BOOT = "Boot";

	public static void Register() {
		Engine.Build(GameData.RegisterResources);
		Engine.AddScene(BOOT, BootScene.Build);
		Engine.AddScene(Game.mainMenuScene, MenuScene.Build);
		Engine.AddScene("Campaign", CampaignScene.Build);
		Engine.AddScene("Multiplayer", MultiplayerScene.Build);
		Engine.AddScene("Server", MultiplayerScene.Build);
	}
}
