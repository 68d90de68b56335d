using UnityEngine;

/// <summary>
/// RU: Точка спавна рядом с самолётом игрока
/// </summary>
public class PlayerPoint : SpawnArea
{
	/// <summary>
	/// RU: Смещение по всем координатам
	/// </summary>
	public Vector3 offset;
	/// <summary>
	/// RU: Расстояние от самолёта игрока
	/// </summary>
	public float range = 1;

	private Landscape landscape;
	private Player player;

	private void Start()
	{
		landscape = Landscape.Find();
		player = Player.Find();
	}
	/// <summary>
	/// RU: Рассчитывает локацию перед самолётом игрока
	/// </summary>
	public override Transform GetSpawnLocation()
	{
		// Relies on Start having run; player is null when the scene has no Player.
		Airplane plane = player.plane;
		if(plane != null) {
			// The offset runs along world forward, scaled by how much the plane faces that way.
			// Facing forward gives +range, facing back gives -range, and facing sideways gives 0.
			Vector3 location = plane.position + Vector3.forward * (Vector3.Dot(Vector3.forward, plane.forward) * range);
			// RU: если есть поверхность ландшафта - назначить высоту поверхности ландшафта в Y
			if(landscape != null) {
				location.y = landscape.GetHeight(location);
			}
			position = location + offset;
		}
		// With no plane, the transform keeps its last position.
		return goTransform;
	}
}
