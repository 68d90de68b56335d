// The campaign's mission scenarios, one prefab for each MissionData of the CampaignData, in the
// order of their mission values: the parts every mission shares, the tutorial, the transport
// mission and the final mission (the destroy and survival missions are in CampaignBattles).
using System.Collections.Generic;
using UnityEngine;

public static class CampaignMissions {
	/// <summary>Where the player's plane starts: left, at flying height, heading along +z.</summary>
	public const float START_Y = 4;
	public const float START_Z = -9;

	/// <summary>The five scenarios, indexed by Scenario.Campaign.</summary>
	public static MissionScenario[] All(Airplane[] planes) {
		return new MissionScenario[] {
			Tutorial(planes),
			CampaignBattles.Destroy(planes),
			CampaignBattles.Survival(planes),
			Transport(planes),
			Final()
		};
	}

	/// <summary>
	/// A mission scenario (tag Scenario, with its timer) on a map; with the player's planes, the two
	/// sides' fractions, the player's spawner with its start point, and the Green General over it,
	/// which puts the player's plane among the enemies' enemies.
	/// </summary>
	public static T Scenario<T>(string name, Scenario.Map map, string title, string description, Airplane[] planes) where T : MissionScenario {
		GameObject go = Kit.Prefab(name);
		go.tag = "Scenario";
		T scenario = go.AddComponent<T>();
		scenario.map = map;
		scenario.title = title;
		scenario.description = description;
		scenario.scenarioTimer = go.AddComponent<ScenarioTimer>();
		scenario.scenarioTimer.pause = true;
		if (planes != null) {
			Fraction green = Kit.Make<Fraction>("GreenFraction", go.transform, CampaignUnits.GREEN);
			Kit.Make<Fraction>("RedFraction", go.transform, CampaignUnits.RED);
			PlayerSpawner spawner = Kit.Make<PlayerSpawner>("PlayerSpawner", go.transform);
			spawner.prefabs = planes;
			spawner.spawnArea = CampaignUnits.SpawnPoint("PlayerStart", spawner.transform, START_Y, START_Z);
			scenario.playerSpawner = spawner;
			General(go.transform, "GreenGeneral", green, spawner);
		}
		return scenario;
	}

	/// <summary>A General of a fraction over its spawners, with its attack and safe points.</summary>
	public static General General(Transform parent, string name, Fraction fraction, params UnitSpawner[] spawners) {
		General general = Kit.Make<General>(name, parent);
		general.fraction = fraction;
		general.unitSpawners = spawners;
		float ahead = fraction.tag == CampaignUnits.GREEN ? 1 : -1;
		general.attackPoint = Kit.Make<ControlPoint>("AttackPoint", general.transform);
		general.attackPoint.transform.position = new Vector3(0, 0, 6 * ahead);
		general.attackPoint.radius = 3;
		general.safePoint = Kit.Make<ControlPoint>("SafePoint", general.transform);
		general.safePoint.transform.position = new Vector3(0, 0, -8 * ahead);
		general.safePoint.radius = 2;
		return general;
	}

	public static Fraction Fraction(MissionScenario scenario, string tag) {
		return scenario.transform.Find(tag + "Fraction").GetComponent<Fraction>();
	}

	/// <summary>The points of the mission, counted by its elements, with the medals' thresholds.</summary>
	public static MissionPointsResult Result(MissionScenario scenario, int awesome, int great) {
		MissionPointsResult result = Kit.Make<MissionPointsResult>("Points", scenario.transform);
		result.awesomePoints = awesome;
		result.greatPoints = great;
		result.goodPoints = 1;
		result.elements = new PointsLogicElement[0];
		scenario.missionResult = result;
		return result;
	}

	public static T Points<T>(MissionPointsResult result) where T : PointsLogicElement {
		T element = result.gameObject.AddComponent<T>();
		List<PointsLogicElement> elements = new List<PointsLogicElement>(result.elements);
		elements.Add(element);
		result.elements = elements.ToArray();
		return element;
	}

	/// <summary>
	/// Mission1, the tutorial, in stages: shoot the barrel (move, then fire), fly through the repair
	/// kit, bomb the barrack (a restore kit comes when the bombs are out).
	/// </summary>
	static MissionScenario Tutorial(Airplane[] planes) {
		MissionScenario scenario = Scenario<MissionScenario>("Mission1", global::Scenario.Map.Map1,
			"Training", "Learn to fly, shoot, repair and bomb", planes);
		Transform t = scenario.transform;
		TutorialMission mission = Kit.Make<TutorialMission>("Tutorial", t);
		TuturialTargetStage target = Kit.Make<TuturialTargetStage>("TargetStage", mission.transform);
		target.barrelPrefab = CampaignUnits.Barrel("TargetBarrel", CampaignUnits.RED).gameObject;
		target.spawnPoint = CampaignUnits.Point("BarrelPoint", target.transform, START_Y, -2);
		TutorialRepairStage repair = Kit.Make<TutorialRepairStage>("RepairStage", mission.transform);
		repair.repairKitPrefab = CampaignUnits.RestoreKit("RepairKit", START_Y);
		repair.spawnPoint = CampaignUnits.Point("KitPoint", repair.transform, START_Y, 0);
		TuturialBomberStage bomber = Kit.Make<TuturialBomberStage>("BomberStage", mission.transform);
		bomber.barrakPrefab = CampaignUnits.Building("Barrack", CampaignUnits.RED, 10).gameObject;
		bomber.barrakSpawnPoint = CampaignUnits.Point("BarrackPoint", bomber.transform, 0.6f, 11.5f);
		bomber.restoreKit = CampaignUnits.RestoreKit("BomberKit", START_Y);
		bomber.bonusSpawnPoint = CampaignUnits.Point("BomberKitPoint", bomber.transform, START_Y, 7);
		mission.stages = new List<TutorialStage> {target, repair, bomber};
		scenario.mission = mission;
		MissionPointsResult result = Result(scenario, 2000, 1000);
		Points<TimePointsLogic>(result);
		Points<PlayerHealthRateLogic>(result).bonusPoints = 1000;
		return scenario;
	}

	/// <summary>
	/// Mission4, transport: carry the supply box to the warehouse (the box rides below the plane
	/// that flies into it). On the side, an assault: the Red flak gun against the Green depot; the big
	/// gun on the flak gun brings the depot down unless the flak gun is bombed first.
	/// </summary>
	static MissionScenario Transport(Airplane[] planes) {
		MissionScenario scenario = Scenario<MissionScenario>("Mission4", global::Scenario.Map.Map4,
			"Supply run", "Carry the box to the warehouse", planes);
		Transform t = scenario.transform;
		Warehouse warehouse = Kit.Make<Warehouse>("Warehouse", t);
		warehouse.transform.position = new Vector3(0, 1, 4);
		warehouse.gameObject.AddComponent<MeshRenderer>();
		warehouse.boxPrefab = SupportBox("SupportBox");
		warehouse.spawnArea = CampaignUnits.SpawnPoint("BoxPoint", warehouse.transform, START_Y, -5);
		warehouse.boxCount = 1;
		warehouse.spawnDelay = 0.2f;
		TransportationMission mission = Kit.Make<TransportationMission>("Transportation", t);
		mission.warehouses = new List<Warehouse> {warehouse};
		scenario.mission = mission;
		MissionPointsResult result = Result(scenario, 3000, 2000);
		Points<BoxPointsLogic>(result).warehouse = warehouse;
		Points<TimePointsLogic>(result);
		Points<PlayerHealthRateLogic>(result).bonusPoints = 1000;
		AssaultScenario assault = Kit.Make<AssaultScenario>("Assault", t);
		Unit flak = CampaignUnits.Flak("FlakGun", CampaignUnits.RED, CampaignUnits.Burst("FlakBurst", CampaignUnits.RED, new DamageConfigurator(0, 0, 0, 2)), assault.transform);
		flak.transform.position = new Vector3(0, 0.3f, -2);
		flak.transform.rotation = Quaternion.LookRotation(Vector3.back);
		flak.gameObject.AddComponent<UnitMovementMissionActivator>().movement = flak.movement;
		flak.movement.enabled = false;
		CampaignUnits.TargetMark(flak);
		Structure depot = CampaignUnits.Building("Depot", CampaignUnits.GREEN, 20, assault.transform);
		depot.transform.position = new Vector3(0, 0.6f, -11);
		AimShell shell = CampaignUnits.AimShell("FlakShell", CampaignUnits.RED, new DamageConfigurator(20, 0, 0, 0));
		shell.range = 4;
		CampaignUnits.BigCannon("FlakCannon", CampaignUnits.RED, shell, 1.4f, flak.transform).targets.Add(depot);
		assault.enemyTargets = new List<Target> {flak};
		assault.playerTargets = new List<Target> {depot};
		return scenario;
	}

	/// <summary>The supply box, its mark, and the box that drops onto the warehouse on delivery.</summary>
	static SupportBox SupportBox(string name) {
		GameObject go = Kit.Prefab(name);
		go.tag = CampaignUnits.GREEN;
		go.layer = Common.HITABLE;
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
		SupportBox box = go.AddComponent<SupportBox>();
		box.armor = new Armor {type = Armor.Type.Structure, health = 2};
		box.deliveryRange = 2.5f;
		box.explosionEffect = CampaignUnits.blast;
		box.falldownAnimation = Common.Falldown("DroppedBox", CampaignUnits.blast);
		SupportBoxMark mark = go.AddComponent<SupportBoxMark>();
		mark.supportBox = box;
		mark.arrowPrefab = CampaignUnits.arrow;
		return box;
	}

	/// <summary>Mission5, the final mission: the credits, and from them the campaign screen.</summary>
	static MissionScenario Final() {
		return Scenario<FinalScenario>("Mission5", global::Scenario.Map.Map1, "The end", "", null);
	}
}
