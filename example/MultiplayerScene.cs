// The Multiplayer scene, which is also the Server scene: the search for a game and, when none is
// found, this peer's own game, whose map and scenario the server brings in; the player, the HUD,
// the multiplayer screens as states of one UIStatesController, and the scene's services.
using System.Collections.Generic;
using UnityEngine;

public static class MultiplayerScene {
	/// <summary>Seconds the search waits for a game before this peer hosts one.</summary>
	public const float SEARCHING_TIME_OUT = 2;

	public static void Build() {
		Common.MainCamera();
		Camera uiCamera = Common.UICamera();
		Common.SceneResources();
		Kit.Make<NetworkSceneResources>("NetworkSceneResources");
		Common.TitleManager();
		Common.GameMessenger(uiCamera);
		Common.FragsController();
		Common.SoundManager();
		Common.Leaderboards();
		Common.Player();

		HUD hud = Common.HUD();
		Latency latency = Kit.Make<Latency>("Latency");
		latency.label = Kit.Text("LatencyLabel", hud.transform, "0");
		latency.array = new List<int>();
		Scores scores = Kit.Make<Scores>("Scores", null, "Scores");
		scores.network = scores.gameObject.AddComponent<NetworkView>();
		scores.scoresView = Kit.Make<ScoresView>("ScoresView", hud.transform);
		scores.scoresView.playerScoreLabel = Kit.Text("PlayerScore", scores.scoresView.transform, "0");
		scores.scoresView.bestScoreLabel = Kit.Text("BestScore", scores.scoresView.transform, "0");

		NetworkInfoScreen info = Kit.Controller<NetworkInfoScreen>("NetworkInfoScreen", null, "NetworkInfoScreen");
		info.message = Kit.Text("NetworkMessage", info.transform);
		PlayersStatisticsScreen statistics = MultiplayerScreens.PlayersStatistics();
		TeamSelection teams = MultiplayerScreens.TeamSelection();
		SpawnScreen spawn = Kit.Controller<SpawnScreen>("SpawnScreen", null, "SpawnScreen");
		spawn.spawnButton = Kit.Button("SpawnButton", spawn.transform);
		Kit.States("UI",
			Kit.State("HUD", hud),
			Kit.State("NetworkInfoScreen", info),
			Kit.State("PlayersStatisticsScreen", statistics),
			Kit.State("TeamSelection", teams),
			Kit.State("Spawn", hud, spawn));

		GameObject go = Kit.Make("MultiplayerManager");
		MasterServerConfiguration master = go.AddComponent<MasterServerConfiguration>();
		master.ipAddress = "127.0.0.1";
		MultiplayerManager manager = go.AddComponent<MultiplayerManager>();
		manager.client = go.AddComponent<Client>();
		manager.client.searchingTimeOut = SEARCHING_TIME_OUT;
		manager.server = go.AddComponent<Server>();
		manager.server.connections = 3;

		MultiplayerPrefabs.Side green = new MultiplayerPrefabs.Side(MultiplayerPrefabs.GREEN);
		MultiplayerPrefabs.Side red = new MultiplayerPrefabs.Side(MultiplayerPrefabs.RED);
		Airplane[] greenPlanes = MultiplayerPrefabs.PlayerPlanes(green);
		MultiplayerScenarioLoader loader = Kit.Make<MultiplayerScenarioLoader>("MultiplayerScenarioLoader");
		loader.maps = new[] {MultiplayerPrefabs.Map("Map1"), MultiplayerPrefabs.Map("Map2")};
		loader.scenarios = new MultiplayerScenario[] {
			MultiplayerScenarios.Deathmatch(greenPlanes, MultiplayerPrefabs.BotPlane("RedBot", red),
				new MPBonus[] {MultiplayerPrefabs.AmmoKit(), MultiplayerPrefabs.RepairKit()}),
			MultiplayerScenarios.Assault(greenPlanes, MultiplayerPrefabs.PlayerPlanes(red))
		};
	}
}
