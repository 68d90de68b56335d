// The scene builders, one per scene name that the code loads, and the Resources entries.
using UnityEngine;

public static class Scenes {
	public const string BOOT = "Boot";

	/// <summary>Boot loads the first scene: the menu, or the scene the start names.</summary>
	public static void Register(string first) {
		Engine.Build(GameData.RegisterResources);
		Engine.AddScene(BOOT, () => BootScene.Build(first == BOOT ? Game.mainMenuScene : first));
		Engine.AddScene(Game.mainMenuScene, MenuScene.Build);
		Engine.AddScene("ServerMenu", ServerMenuScene.Build);
		Engine.AddScene("Campaign", CampaignScene.Build);
		Engine.AddScene("Multiplayer", MultiplayerScene.Build);
		Engine.AddScene("Server", MultiplayerScene.Build);
	}
}
