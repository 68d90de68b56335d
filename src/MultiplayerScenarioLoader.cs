/*
 * When this peer becomes a server, spawns the map and the scenario picked by the stored index over
 * the network, both at this object's pose.
 */
using UnityEngine;

public class MultiplayerScenarioLoader : MonoBehaviour
{
	const string KEY = "MultiplayerScenario";

	public GameObject[] maps;

	public MultiplayerScenario[] scenarios;

	public static int multiplayerScenario {
		get { return PlayerPrefs.HasKey(KEY) ? PlayerPrefs.GetInt(KEY) : 0; }
		set { PlayerPrefs.SetInt(KEY, value); }
	}

	public static void SetScenario(Scenario.Multiplayer type) {
		multiplayerScenario = (int)type;
	}

	void OnServerInitialized() {
		Vector3 v = transform.position;
		Quaternion q = transform.rotation;

		MultiplayerScenario scenario = scenarios[multiplayerScenario];

		// The scenario's map enum value indexes maps, so their orders must match.
		Network.Instantiate(maps[(int)scenario.map], v, q, 0);
		Network.Instantiate(scenario.gameObject, v, q, 0);
	}
}
