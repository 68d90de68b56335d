using UnityEngine;

/// <summary>
/// Server-side bot player of a multiplayer game. Connect gives it a nickname from BotPilotList and
/// brings its network plane in, which comes back respawnDelay seconds after each loss; Disconnect
/// takes the plane out and returns the nickname, as does the bot's end with its scene.
/// </summary>
public class MultiplayerBot : MonoBehaviour {
	/// <summary>
	/// Player id in PlayersStatistics and on the plane's weapons, so frags are credited to the
	/// bot; keep it apart from network player numbers.
	/// </summary>
	public int id = 100;
	public Airplane airplanePrefab;
	public SpawnArea spawnArea;
	public float respawnDelay = 3.0f;

	public string nickname { get; private set; }

	Airplane airplane;

	public void Connect() {
		nickname = BotPilotList.Find().GetNickname(airplanePrefab.tag);
		Spawn();
	}

	/// <summary>
	/// A plane still flying explodes on every peer.
	/// </summary>
	public void Disconnect() {
		CancelInvoke("Spawn");
		if (airplane != null) {
			airplane.onDestroyed -= OnAirplaneDestroyed;
			airplane.Explode();
			airplane = null;
		}
		OnDestroy();
	}

	void OnDestroy() {
		if (nickname != null) {
			BotPilotList.Find().PutNickname(nickname, airplanePrefab.tag);
			nickname = null;
		}
	}

	/// <summary>
	/// Placed like a player's plane, with the bot's id and title.
	/// </summary>
	void Spawn() {
		Transform location = spawnArea.GetSpawnLocation();
		airplane = airplanePrefab.Instantiate(location.position, location.rotation);

		airplane.id = id;
		airplane.machineGun.weaponId = id;
		airplane.bombLauncher.weaponId = id;

		Screw screw = airplane.GetComponentInChildren<Screw>();
		if (screw) {
			screw.weaponId = id;
		}

		TitleManager titleManager = TitleManager.Find();
		if (titleManager != null) {
			titleManager.AddTitleTo(airplane, nickname);
		}

		airplane.onDestroyed += OnAirplaneDestroyed;
	}

	void OnAirplaneDestroyed(Target target) {
		target.onDestroyed -= OnAirplaneDestroyed;
		airplane = null;
		Invoke("Spawn", respawnDelay);
	}
}
