using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local player, one per scene: the saved profile (nickname, plane type, medals) and the plane
/// it flies. Listeners among its children, and those added with AddListener, are told when the
/// plane is spawned and when it is destroyed.
/// </summary>
public class Player : MonoBehaviour {
	const string NICKNAME_KEY = "Nickname";
	const string PLANE_TYPE_KEY = "PlaneType";
	const string DEFAULT_NICKNAME = "Player";

	static int medals;

	List<PlayerListener> listeners = new List<PlayerListener>();
	PlayerSpawner spawner;

	/// <summary>
	/// The spawned plane; null until it is spawned and once it is destroyed.
	/// </summary>
	public Airplane plane { get; private set; }

	public static string nickname {
		get {return PlayerPrefs.HasKey(NICKNAME_KEY) ? PlayerPrefs.GetString(NICKNAME_KEY) : DEFAULT_NICKNAME;}
		set {PlayerPrefs.SetString(NICKNAME_KEY, value);}
	}

	/// <summary>
	/// The network player's number.
	/// </summary>
	public static int id {
		get {return int.Parse(Network.player.ToString());}
	}

	/// <summary>
	/// Index of the chosen plane in the spawner's prefabs.
	/// </summary>
	public static int planeType {
		get {return PlayerPrefs.HasKey(PLANE_TYPE_KEY) ? PlayerPrefs.GetInt(PLANE_TYPE_KEY) : 0;}
		set {PlayerPrefs.SetInt(PLANE_TYPE_KEY, value);}
	}

	/// <summary>
	/// Medals won in the campaign and with achievements. Recounted on each read, so a progress
	/// reset or a patch shows at once.
	/// </summary>
	public static int medalCount {
		get {
			UpdateMedalCount();
			return medals;
		}
	}

	public static Player Find() {
		return (Player)FindObjectOfType(typeof(Player));
	}

	/// <summary>
	/// Counts the medals again, after one is won.
	/// </summary>
	public static void UpdateMedalCount() {
		int count = 0;
		CampaignData campaignData = CampaignData.Find();
		if (campaignData != null) {
			count += campaignData.medalCount;
		}
		AchievementsController achievementsController = AchievementsController.Find();
		if (achievementsController != null) {
			count += achievementsController.medalCount;
		}
		medals = count;
	}

	void Awake() {
		listeners.AddRange(GetComponentsInChildren<PlayerListener>(true));
	}

	/// <summary>
	/// A listener added while the plane is up hears about it at once.
	/// </summary>
	public void AddListener(PlayerListener listener) {
		if (!listeners.Contains(listener)) {
			listeners.Add(listener);
			if (plane != null) {
				listener.OnUnitSet(plane);
			}
		}
	}

	/// <summary>
	/// The player's plane is the one this spawner spawns; a previous spawner is dropped.
	/// </summary>
	public void SetSpawner(PlayerSpawner playerSpawner) {
		if (spawner != null) {
			spawner.onUnitSpawned -= OnUnitSpawned;
		}
		spawner = playerSpawner;
		spawner.onUnitSpawned += OnUnitSpawned;
	}

	void OnUnitSpawned(Target unit) {
		unit.onDestroyed += OnUnitDestroyed;
		SetPlane(unit as Airplane);
	}

	void OnUnitDestroyed(Target unit) {
		unit.onDestroyed -= OnUnitDestroyed;
		SetPlane(null);
	}

	void SetPlane(Airplane value) {
		plane = value;
		for (int i = 0; i < listeners.Count; i++) {
			listeners[i].OnUnitSet(value);
		}
	}
}
