using UnityEngine;

/// <summary>
/// RU: спавнер самолётов-игроков
/// </summary>
public class PlayerSpawner : UnitSpawner
{
	/// <summary>
	/// RU: Префабы самолётов
	/// </summary>
	public Airplane[] prefabs;
	/// <summary>
	/// RU: Область спавна игроков
	/// </summary>
	public SpawnArea spawnArea;

	/// <summary>
	/// RU: Спавнит игровой самолёт
	/// </summary>
	public void SpawnPlayer(int index)
	{
		// index must be a valid index into prefabs. The new plane is announced to onUnitSpawned
		// subscribers.
		Transform location = spawnArea.GetSpawnLocation();
		Airplane airplane = prefabs[index].Instantiate(location.position, location.rotation);
		UnitSpawned(airplane);
	}
}
