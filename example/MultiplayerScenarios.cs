// The two multiplayer scenario prefabs, in Scenario.Multiplayer order, which the server brings in
// through Network.Instantiate: the deathmatch against bots and the assault of two teams.
using System.Collections.Generic;
using UnityEngine;

public static class MultiplayerScenarios {
	public const int FRAGS_FOR_WIN = 12;

	/// <summary>
	/// Deathmatch on Map1: the player spawns at z -20 flying +z; up to two of three bots fly in from
	/// z 20; the kits come on the player's way; a tank's assists share 10 points by damage done.
	/// </summary>
	public static DeathmatchScenario Deathmatch(Airplane[] planes, AirplaneMP botPlane, MPBonus[] bonuses) {
		GameObject go = Kit.Prefab("Deathmatch");
		go.tag = "Scenario";
		Transform t = go.transform;
		DeathmatchScenario scenario = go.AddComponent<DeathmatchScenario>();
		scenario.map = Scenario.Map.Map1;
		scenario.title = "DEATHMATCH";
		scenario.fragsForWin = FRAGS_FOR_WIN;
		scenario.scenarioTimer = go.AddComponent<ScenarioTimer>();

		PlayerSpawner spawner = Kit.Make<PlayerSpawner>("PlayerSpawner", t);
		spawner.prefabs = planes;
		spawner.spawnArea = MultiplayerPrefabs.Point("PlayerSpawn", t, 3, -20);
		scenario.playerSpawner = spawner;

		PlayersStatistics statistics = Kit.Make<PlayersStatistics>("PlayersStatistics", t);
		statistics.network = statistics.gameObject.AddComponent<NetworkView>();
		statistics.players = new List<PlayersStatistics.PlayerInfo>();
		scenario.playersStatistics = statistics;

		BotSpawner bots = Kit.Make<BotSpawner>("BotSpawner", t);
		SpawnPoints botSpawn = MultiplayerPrefabs.Points("BotSpawn", t, 3, new float[] {20, 26}, true);
		bots.bots = new List<MultiplayerBot>();
		for (int i = 0; i < 3; i++) {
			MultiplayerBot bot = Kit.Make<MultiplayerBot>("Bot" + (i + 1), bots.transform);
			bot.id = 100 + i;
			bot.airplanePrefab = botPlane;
			bot.spawnArea = botSpawn;
			bots.bots.Add(bot);
		}
		scenario.botSpawner = bots;

		BonusController bonus = Kit.Make<BonusController>("BonusController", t);
		bonus.spawnArea = MultiplayerPrefabs.Points("BonusSpawn", t, 3, new float[] {-12, -6});
		bonus.bonuses = bonuses;
		bonus.cooldown = 1;
		bonus.bonusMaxLimit = 2;

		MultiplayerFragInfo fragInfo = Kit.Make<MultiplayerFragInfo>("FragInfo", t);
		fragInfo.playersStatistics = statistics;
		fragInfo.maxFragCount = FRAGS_FOR_WIN;

		foreach (float z in new float[] {-14, 8}) {
			UnitMP tank = MultiplayerPrefabs.Unit(z < 0 ? "Tank1" : "Tank2", MultiplayerPrefabs.RED, t, z);
			FragBonus frag = tank.gameObject.AddComponent<FragBonus>();
			frag.target = tank;
			frag.fragType = FragsController.FragType.Tank;
			frag.points = 10;
			frag.enableAssist = true;
		}
		return scenario;
	}

	/// <summary>
	/// Assault on Map2: Green (team 0) spawns at z -20 flying +z and must destroy Red's airfield and
	/// tank at z 16.5 and 13; Red (team 1) the other way round. The loader's entry (map and title)
	/// stands after the assault, which Scenario.Find gives; the HUD's menu button leaves to the menu.
	/// </summary>
	public static MultiplayerScenario Assault(Airplane[] greenPlanes, Airplane[] redPlanes) {
		GameObject go = Kit.Prefab("Assault");
		go.tag = "Scenario";
		Transform t = go.transform;
		MultiplayerAssaultScenario scenario = go.AddComponent<MultiplayerAssaultScenario>();
		MultiplayerScenario entry = go.AddComponent<MultiplayerScenario>();
		entry.map = Scenario.Map.Map2;
		entry.title = "ASSAULT";
		MenuButton menu = go.AddComponent<MenuButton>();
		menu.sceneName = Game.mainMenuScene;
		menu.menuButton = HUD.Find().menuButton;
		scenario.network = go.AddComponent<NetworkView>();
		scenario.playerSpawnController = go.AddComponent<PlayerSpawnWithDelay>();

		Team green = Team("GreenTeam", t, MultiplayerPrefabs.GREEN, greenPlanes, -20);
		Team red = Team("RedTeam", t, MultiplayerPrefabs.RED, redPlanes, 20);
		green.targets.AddRange(Targets(MultiplayerPrefabs.RED, t, 1));
		red.targets.AddRange(Targets(MultiplayerPrefabs.GREEN, t, -1));
		scenario.teams = new[] {green, red};
		return entry;
	}

	static Team Team(string name, Transform parent, string tag, Airplane[] planes, float z) {
		Team team = Kit.Make<Team>(name, parent);
		PlayerSpawner spawner = Kit.Make<PlayerSpawner>(tag + "Spawner", team.transform);
		spawner.prefabs = planes;
		spawner.spawnArea = MultiplayerPrefabs.Point(tag + "Spawn", spawner.transform, 3, z, z > 0);
		team.spawner = spawner;
		team.targets = new List<Target>();
		return team;
	}

	/// <summary>A side's airfield and its tank, at the side's end (sign of z).</summary>
	static Target[] Targets(string tag, Transform parent, float side) {
		UnitMP airfield = MultiplayerPrefabs.Unit(tag + "Airfield", tag, parent, 16.5f * side);
		UnitMP tank = MultiplayerPrefabs.Unit(tag + "Tank", tag, parent, 13 * side);
		return new Target[] {airfield, tank};
	}
}
