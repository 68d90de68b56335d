// The game's data objects, as the prefabs in Resources and the tagged scene objects hold them:
// the campaign's missions, the planes, the bot pilots' names and the achievements.
using UnityEngine;

public static class GameData {
	public const string FULL_VERSION_PRODUCT = "full_version";

	/// <summary>
	/// The campaign: Mission1 the tutorial, Mission2 destroy, Mission3 survival, Mission4 transport
	/// (always open, but in the free version only through the full-version purchase), Mission5 the final mission (hidden, and not counted).
	/// The MissionScenario values index the Campaign scene's MissionLoader.missions.
	/// </summary>
	public static CampaignData Campaign(GameObject go) {
		CampaignData data = go.AddComponent<CampaignData>();
		data.missionData = new MissionData[5];
		for (int i = 0; i < data.missionData.Length; i++) {
			GameObject mission = Kit.Make("Mission" + (i + 1), go.transform);
			MissionData m = i == 3 ? mission.AddComponent<MissionDataWithIAP>() : mission.AddComponent<MissionData>();
			m.mission = (Scenario.Campaign)i;
			data.missionData[i] = m;
		}
		for (int i = 0; i + 1 < data.missionData.Length; i++) {
			data.missionData[i].nextMission = data.missionData[i + 1];
		}
		data.missionData[0].alwaysOpen = true;
		MissionDataWithIAP iap = (MissionDataWithIAP)data.missionData[3];
		iap.useIAP = true;
		iap.alwaysOpen = true;
		iap.productID = FULL_VERSION_PRODUCT;
		data.missionData[4].hidden = true;
		return data;
	}

	/// <summary>Three planes: the first free, the others for medals.</summary>
	public static AirplaneData Airplanes(GameObject go) {
		AirplaneData data = go.AddComponent<AirplaneData>();
		data.airplaneList = new[] {
			new AirplaneData.AirplaneInfo {name = "Sparrow", price = 0, armor = 2, speed = 2, attack = 2},
			new AirplaneData.AirplaneInfo {name = "Hawk", price = 3, armor = 3, speed = 4, attack = 3},
			new AirplaneData.AirplaneInfo {name = "Falcon", price = 6, armor = 5, speed = 4, attack = 5}
		};
		return data;
	}

	public static BotPilotList BotPilots(GameObject go) {
		BotPilotList list = go.AddComponent<BotPilotList>();
		list.redTeam = new[] {"Baron", "Ghost", "Viper", "Talon", "Raven"};
		list.greenTeam = new[] {"Maverick", "Ace", "Eagle", "Comet", "Blaze"};
		return list;
	}

	/// <summary>
	/// The achievements, each a multikill: two planes at once (the id AchievementsTransformPatch
	/// fills from the old "Kills"), three planes at once, two tanks at once.
	/// </summary>
	public static AchievementsController Achievements(GameObject go) {
		AchievementsController controller = go.AddComponent<AchievementsController>();
		controller.achievements = new Achievement[] {
			Multikill(go, "Multikill", "Double kill", "Shoot down two planes at once", FragsController.FragType.Airplane, 2),
			Multikill(go, "TripleKill", "Triple kill", "Shoot down three planes at once", FragsController.FragType.Airplane, 3),
			Multikill(go, "TankBuster", "Tank buster", "Destroy two tanks at once", FragsController.FragType.Tank, 2)
		};
		return controller;
	}

	static Achievement Multikill(GameObject parent, string id, string title, string description, FragsController.FragType type, int count) {
		MultikillAchievement achievement = Kit.Make<MultikillAchievement>(id, parent.transform);
		achievement.id = id;
		achievement.title = title;
		achievement.description = description;
		achievement.icon = Kit.Picture(id);
		achievement.fragType = type;
		achievement.count = count;
		return achievement;
	}

	/// <summary>The prefabs that Resources.Load finds by these names.</summary>
	public static void RegisterResources() {
		Resources.Register("CampaignData", Campaign(Kit.Prefab("CampaignData")).gameObject);
		Resources.Register("AirplaneData", Airplanes(Kit.Prefab("AirplaneData")).gameObject);
		Resources.Register("BotPilotList", BotPilots(Kit.Prefab("BotPilotList")).gameObject);
	}
}
