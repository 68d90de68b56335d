// The campaign's combat missions: Mission2, destroy the targets while the ally holds; Mission3,
// survive the waves while the headquarters holds.
using System.Collections.Generic;
using UnityEngine;

public static class CampaignBattles {
	const float Y = CampaignMissions.START_Y;

	/// <summary>
	/// Mission2, destroy: bomb the big gun and the depot before the big gun's shells bring down the
	/// Green bunker, whose armor shows in a bar over it. Tanks under the Red General, a fighter,
	/// barrels and a mine; kits and explosive boxes come up ahead of the plane; the support point
	/// reloads the bombs.
	/// </summary>
	public static MissionScenario Destroy(Airplane[] planes) {
		MissionScenario scenario = CampaignMissions.Scenario<MissionScenario>("Mission2", Scenario.Map.Map2,
			"Big gun", "Destroy the big gun and the depot, protect the bunker", planes);
		Transform t = scenario.transform;

		Structure bunker = CampaignUnits.Building("Bunker", CampaignUnits.GREEN, 20, t);
		bunker.transform.position = new Vector3(0, 0.6f, -10);
		CampaignUnits.TitleTargetMark(bunker, "Protect", "Bunker");
		TargetStatus status = bunker.gameObject.AddComponent<TargetStatus>();
		status.target = bunker;
		status.progressBar = Kit.Make<UIProgressBar>("BunkerArmor", bunker.transform);
		status.progressBar.gameObject.AddComponent<MeshRenderer>();
		status.progressBar.SetProgress(1);
		BigCannon cannon = CampaignUnits.BigCannon("BigCannon", CampaignUnits.RED,
			CampaignUnits.AimShell("CannonShell", CampaignUnits.RED, new DamageConfigurator(10, 5, 5, 5)), 1, t);
		cannon.transform.position = new Vector3(0, 0.5f, 0);
		cannon.targets.Add(bunker);
		CampaignUnits.TargetMark(cannon);
		Structure depot = CampaignUnits.Building("RedDepot", CampaignUnits.RED, 10, t);
		depot.transform.position = new Vector3(0, 0.6f, 6);
		CampaignUnits.TargetMark(depot);
		CampaignUnits.Barrel("Barrel", CampaignUnits.RED, 1, t).transform.position = new Vector3(0, 0.3f, 3);
		CampaignUnits.Mine("Mine", CampaignUnits.RED, 1.2f, t).transform.position = new Vector3(0, Y + 1.5f, -6.5f);

		Mount tankShell = Common.Bullet("TankShell", CampaignUnits.RED, new DamageConfigurator(2, 2, 2, 2), 10, 6);
		// The tanks appear at ground height 0.25 and z -4 with facing +1, so they head along +z
		// toward the big gun at z 0 and the depot at z 6.
		UnitTimeSpawner tanks = Spawner("TankSpawner", t, Delegate(t, CampaignUnits.Tank("Tank", CampaignUnits.RED, tankShell), 0.25f, -4, 1));
		tanks.prespawnCount = 2;
		tanks.maxUnitLimit = 2;
		tanks.maxUnitCount = 2;
		tanks.spawnDelay = 1.5f;
		// The fighter goes through Delegate's plane branch and appears at Y 4 and z 11 with the
		// default facing -1, so it flies back toward the player's start at z -9.
		UnitTimeSpawner fighters = Spawner("FighterSpawner", t, Delegate(t, CampaignPlanes.Fighter("Fighter"), Y, 11));
		fighters.maxUnitLimit = 1;
		fighters.maxUnitCount = 2;
		fighters.spawnDelay = 1;
		// Fraction finds the child "RedFraction", which Scenario makes only when planes is not
		// null; with null planes, Find returns null and the GetComponent call throws.
		CampaignMissions.General(t, "RedGeneral", CampaignMissions.Fraction(scenario, CampaignUnits.RED), tanks, fighters);

		BonusSpawner bonuses = Kit.Make<BonusSpawner>("BonusSpawner", t);
		// The bonus area is a child of the bonus spawner, and its offset lifts it to the player's
		// flying height Y, which is 4.
		PlayerPoint ahead = Kit.Make<PlayerPoint>("AheadOfPlayer", bonuses.transform);
		ahead.range = 3;
		ahead.offset = Vector3.up * Y;
		bonuses.spawnArea = ahead;
		bonuses.bonuses = new Bonus[] {CampaignUnits.ExplosionBox("ExplosionBox", CampaignUnits.RED, Y), CampaignUnits.RestoreKit("RestoreKit", Y)};
		bonuses.cooldown = 2;
		PlayerSupport support = Kit.Make<PlayerSupport>("PlayerSupport", t, CampaignUnits.GREEN);
		support.transform.position = new Vector3(0, Y, 9);
		support.range = 1.5f;
		support.cooldown = 1;
		SupportMark supportMark = support.gameObject.AddComponent<SupportMark>();
		supportMark.playerSupport = support;
		supportMark.arrowPrefab = CampaignUnits.arrow;

		DestroyMission mission = Kit.Make<DestroyMission>("Destroy", t);
		// The cannon and the depot go in the targets list, while the bunker that the cannon fires
		// at is the one ally.
		mission.targets = new List<Target> {cannon, depot};
		mission.allies = new List<Target> {bunker};
		scenario.mission = mission;
		// The medal thresholds here are 3000 and 2000, and Result sets the lowest threshold to 1.
		MissionPointsResult result = CampaignMissions.Result(scenario, 3000, 2000);
		// Each Points call adds one component and copies result.elements into a longer array. The
		// elements therefore keep the order of these calls.
		CampaignMissions.Points<TargetPointsLogic>(result).targets = new Target[] {bunker};
		KillsPointsLogic kills = CampaignMissions.Points<KillsPointsLogic>(result);
		kills.unitSpawners = new UnitSpawner[] {tanks, fighters};
		kills.points = 100;
		CampaignMissions.Points<TimePointsLogic>(result);
		CampaignMissions.Points<PlayerHealthRateLogic>(result).bonusPoints = 1000;
		// This frag element gets an empty array instead of the tank and fighter spawners, which
		// the kills element counts above.
		CampaignMissions.Points<FragPointsLogic>(result).unitSpawners = new UnitSpawner[0];
		return scenario;
	}

	/// <summary>
	/// Mission3, survival: waves of fighters, soldiers, an airship and a stream of fighters, each
	/// spawner to its end, while the headquarters holds. The airship bombs the Green convoy that drives
	/// to the hangar; a kit comes after the fighters' waves; barrels keep coming up.
	/// </summary>
	public static MissionScenario Survival(Airplane[] planes) {
		MissionScenario scenario = CampaignMissions.Scenario<MissionScenario>("Mission3", Scenario.Map.Map3,
			"Hold on", "Survive the waves, protect the headquarters", planes);
		Transform t = scenario.transform;
		// The Green fraction is looked up once here because the convoy's General needs it.
		Fraction green = CampaignMissions.Fraction(scenario, CampaignUnits.GREEN);

		Structure headquarters = CampaignUnits.Building("Headquarters", CampaignUnits.GREEN, 30, t);
		headquarters.transform.position = new Vector3(0, 0.6f, -7);
		CampaignUnits.TitleTargetMark(headquarters, "Protect", "HQ");
		// The truck starts at z -11 facing +1, so it drives along +z toward the hangar at z 10.
		UnitTimeSpawner convoy = Spawner("ConvoySpawner", t, Delegate(t, CampaignUnits.Truck("Truck", CampaignUnits.GREEN,
			Common.Bullet("TruckBullet", CampaignUnits.GREEN, new DamageConfigurator(1, 1, 1, 1)), 4), 0.25f, -11, 1));
		convoy.prespawnCount = 1;
		convoy.maxUnitLimit = 1;
		convoy.maxUnitCount = 1;
		CampaignMissions.General(t, "ConvoyGeneral", green, convoy);
		UnitBox hangar = Kit.Make<UnitBox>("Hangar", t, CampaignUnits.GREEN);
		hangar.transform.position = new Vector3(0, 0.25f, 10);
		hangar.range = 1;

		UnitWaveSpawner waves = Kit.Make<UnitWaveSpawner>("FighterWaves", t);
		// Both waves share this one delegate. Each of its spawns picks one of two prefabs and one
		// of two lanes.
		AirplanesSpawnerDelegate pair = waves.gameObject.AddComponent<AirplanesSpawnerDelegate>();
		pair.airplanePrefabs = new[] {CampaignPlanes.Fighter("Raider", 1.5f), CampaignPlanes.Fighter("Striker", 1.5f)};
		SpawnPoints lanes = Kit.Make<SpawnPoints>("Lanes", waves.transform);
		// The lanes sit at heights Y+1 and Y-1, which are 5 and 3, at z 11, and they face -1
		// toward the player's side.
		lanes.points = new[] {CampaignUnits.Point("HighLane", lanes.transform, Y + 1, 11, -1), CampaignUnits.Point("LowLane", lanes.transform, Y - 1, 11, -1)};
		pair.spawnArea = lanes;
		waves.waves = new[] {
			new UnitWaveSpawner.Wave {spawnerDelegate = pair, unitCount = 1, spawnDelay = 0.3f},
			new UnitWaveSpawner.Wave {spawnerDelegate = pair, unitCount = 1, spawnDelay = 0.3f}
		};
		UnitFrameWaveSpawner squads = Kit.Make<UnitFrameWaveSpawner>("SoldierWaves", t);
		squads.waves = new[] {
			new UnitFrameWaveSpawner.Wave {spawnerDelegate = Delegate(t, CampaignUnits.Soldier("Soldier", CampaignUnits.RED,
				Common.Bullet("RifleBullet", CampaignUnits.RED, new DamageConfigurator(1, 1, 1, 1), 10, 5), 1), 0.3f, 7, -1), unitCount = 2, spawnDelay = 0.3f}
		};
		squads.time = 30;
		UnitTimeLimitSpawner airships = Kit.Make<UnitTimeLimitSpawner>("AirshipSpawner", t);
		AirshipSpawnerDelegate airship = airships.gameObject.AddComponent<AirshipSpawnerDelegate>();
		// The mask holds a single bit, the one for the Vehicles armor type. Airship hands the mask
		// to its Bombardier, and the number 3 becomes the airship's TargetLifeTime.
		airship.airshipPrefab = CampaignPlanes.Airship("Airship", 1 << (int)Armor.Type.Vehicles, 3);
		// The airship appears at height Y+3, which is 7, at z 4, above the convoy's road.
		airship.spawnArea = CampaignUnits.SpawnPoint("AirshipPoint", airships.transform, Y + 3, 4, -1);
		airships.spawnerDelegate = airship;
		airships.deactivate = true;
		airships.time = 0.5f;
		airships.maxUnitLimit = 1;
		airships.spawnDelay = 0.2f;
		UnitFrameSpawner stream = Kit.Make<UnitFrameSpawner>("FighterStream", t);
		AirplaneSpawnerDelegate single = stream.gameObject.AddComponent<AirplaneSpawnerDelegate>();
		single.airplanePrefab = CampaignPlanes.Fighter("Scout", 1.2f);
		// LookRotation(Vector3.back) turns the zone to face -z from z 11. Its offset of Y+2 puts
		// the scouts at height 6.
		SpawnZone zone = Kit.Make<SpawnZone>("ScoutZone", stream.transform);
		zone.transform.position = new Vector3(0, 0, 11);
		zone.transform.rotation = Quaternion.LookRotation(Vector3.back);
		zone.range = 1;
		zone.offset = Vector3.up * (Y + 2);
		single.spawnArea = zone;
		stream.spawnerDelegate = single;
		stream.deactivate = true;
		stream.lifeTime = 1;
		stream.spawnDelay = 0.4f;
		stream.maxUnitLimit = 1;
		// If a spawner is added to this General, it also has to go into mission.spawners and
		// frags.unitSpawners below to take part in the same way.
		CampaignMissions.General(t, "RedGeneral", CampaignMissions.Fraction(scenario, CampaignUnits.RED), waves, squads, airships, stream);

		BonusSpawner bonuses = Kit.Make<BonusSpawner>("BonusSpawner", t);
		bonuses.spawnArea = CampaignUnits.SpawnPoint("KitPoint", bonuses.transform, Y, 2);
		bonuses.bonuses = new Bonus[] {CampaignUnits.RestoreKit("RestoreKit", Y)};
		// With autoSpawn off, kits come only from the two triggers added to the fighter waves.
		bonuses.autoSpawn = false;
		BonusSpawnTrigger afterWave = waves.gameObject.AddComponent<BonusSpawnTrigger>();
		afterWave.bonusSpawner = bonuses;
		afterWave.waveSpawner = waves;
		BonusSpawnWaveTrigger lastWave = waves.gameObject.AddComponent<BonusSpawnWaveTrigger>();
		lastWave.bonusSpawner = bonuses;
		lastWave.waveSpawner = waves;
		// The waves array has two entries, and this list names the one at position 1.
		lastWave.waves = new List<int> {1};
		BarrelSpawner barrels = Kit.Make<BarrelSpawner>("BarrelSpawner", t);
		SpawnZone field = Kit.Make<SpawnZone>("BarrelField", barrels.transform);
		field.transform.position = new Vector3(0, 0, 4);
		field.range = 2;
		field.offset = Vector3.up * 0.3f;
		barrels.spawnArea = field;
		// The field barrels come from the RED barrel prefab without a parent. The BarrelSpawner
		// places them inside the field, which is 2 wide at z 4 and raised 0.3.
		barrels.barrels = new[] {CampaignUnits.Barrel("FieldBarrel", CampaignUnits.RED)};
		barrels.cooldown = 1;
		barrels.barrelMaxLimit = 2;

		SurvivalMission mission = Kit.Make<SurvivalMission>("Survival", t);
		// The same four spawners make up the mission's spawner list and the frag element's list.
		mission.spawners = new List<MissionUnitSpawner> {waves, squads, airships, stream};
		mission.defenceTargets = new List<Target> {headquarters};
		scenario.mission = mission;
		MissionPointsResult result = CampaignMissions.Result(scenario, 2000, 1000);
		FragPointsLogic frags = CampaignMissions.Points<FragPointsLogic>(result);
		frags.unitSpawners = new UnitSpawner[] {waves, squads, airships, stream};
		// The frag bonus of 2000 equals the awesome threshold set on the next line.
		frags.bonusPoints = 2000;
		CampaignMissions.Points<BonusPointLogic>(result).bonusSpawner = bonuses;
		CampaignMissions.Points<PlayerHealthRateLogic>(result).bonusPoints = 1000;
		return scenario;
	}

	/// <summary>A spawner of a limited number of units that waits for the mission's start.</summary>
	static UnitTimeSpawner Spawner(string name, Transform parent, MissionUnitSpawnerDelegate spawnerDelegate) {
		// Destroy and Survival use this helper for the tanks and the convoy, which Destroy then
		// tunes with counts and delays.
		UnitTimeSpawner spawner = Kit.Make<UnitTimeSpawner>(name, parent);
		spawner.spawnerDelegate = spawnerDelegate;
		spawner.deactivate = true;
		return spawner;
	}

	/// <summary>Spawns the prefab (a ground unit) or plane at a point facing along z (+1 or -1).</summary>
	static MissionUnitSpawnerDelegate Delegate(Transform parent, Target prefab, float y, float z, float facing = -1) {
		// The `as` cast gives null for any prefab that is not a Unit, which sends it to the plane
		// branch.
		Unit unit = prefab as Unit;
		if (unit != null) {
			UnitSpawnerDelegate spawn = Kit.Make<UnitSpawnerDelegate>(prefab.name + "Delegate", parent);
			spawn.unitPrefab = unit;
			// The names come from the prefab's name, so a "Tank" prefab gives "TankDelegate" and
			// "TankPoint".
			spawn.spawnLocation = CampaignUnits.Point(prefab.name + "Point", spawn.transform, y, z, facing);
			return spawn;
		}
		AirplaneSpawnerDelegate fly = Kit.Make<AirplaneSpawnerDelegate>(prefab.name + "Delegate", parent);
		// A prefab that is neither a Unit nor an Airplane fails this cast with an
		// InvalidCastException.
		fly.airplanePrefab = (Airplane)prefab;
		fly.spawnArea = CampaignUnits.SpawnPoint(prefab.name + "Point", fly.transform, y, z, facing);
		return fly;
	}
}
