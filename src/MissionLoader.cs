/*
 * Spawns the selected mission on Start. The index saved under Mission in PlayerPrefs picks a
 * scenario, its map value picks the map prefab, and both are instantiated at the position and
 * rotation members. SetMission stores a Scenario.Campaign value as that index, so values must
 * match positions in missions.
 */
using UnityEngine;

public class MissionLoader : AObject {

	private const string TAG = "MissionLoader";
	private const string MISSION = "Mission";
	
	public GameObject[]			maps;
	public MissionScenario[]	missions;

	public static int 	mission {
		get {
			return PlayerPrefs.HasKey(MISSION) ? PlayerPrefs.GetInt(MISSION) : 0;
		}
		set {
			PlayerPrefs.SetInt(MISSION, value);
		}
	}
	
	public static MissionLoader 	Find () {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return gameObject != null ? gameObject.GetComponent <MissionLoader>() : null;
	}
	public static void 	SetMission (Scenario.Campaign value) {
		mission = (int)value;
	}

	void Start () {
		Load();
	}
	
	public void Load () {
		MissionScenario missionScenario = missions[mission];
		int mapIndex = (int)missionScenario.map;
		Instantiate(maps[mapIndex], position, rotation);
		Instantiate(missionScenario.gameObject, position, rotation);
	}

}
