using System;
using UnityEngine;

/// <summary>
/// RU: Описывает точку спавна
/// </summary>
public abstract class SpawnArea : AObject
{
	/// <summary>
	/// RU: Получить точку для появления юнита
	/// </summary>
	/// <returns>
	/// RU: Локация спавна
	/// </returns>
	public abstract Transform GetSpawnLocation();
}
/// <summary>
/// RU: Точка спавна
/// </summary>
public class SpawnPoint : SpawnArea
{
	/// <summary>
	/// RU: Получить точку для появления юнита (возвращает трансформ точки)
	/// </summary>
	/// <returns>
	/// RU:Локация спавна
	/// </returns>
	public override Transform GetSpawnLocation()
	{
		// Returns the point's own transform, so every unit spawned here gets the same pose.
		return goTransform;
	}
}
/// <summary>
/// RU: Зона с несколькими точками спавна
/// </summary>
public class SpawnPoints : SpawnArea
{
	/// <summary>
	/// RU: Точки для спавна
	/// </summary>
	public Transform[] points;
	/// <summary>
	/// RU: Каждый раз спавн в случайной точке
	/// </summary>
	public bool random;
	/// <summary>
	/// RU: Индекс следующей точки выбирается по порядку
	/// </summary>
	private int index;
	
	/// <summary>
	/// RU: Получить точку для появления юнита(выбирает случайную точку из массива или по порядку)
	/// </summary>
	/// <returns>
	/// RU: Локация спавна
	/// </returns>
	public override Transform GetSpawnLocation()
	{
		// points must not be empty: Range(0, 0) returns index 0, and % 0 throws. Random picks can
		// repeat, while sequential picks cycle in order.
		return random ? points[UnityEngine.Random.Range(0, points.Length)] : points[index++ % points.Length];
	}
}
/// <summary>
/// RU: Зона с диапозоном точек для спавна
/// </summary>
public class SpawnZone : SpawnArea
{
	/// <summary>
	/// RU: Диапозон зоны
	/// </summary>
	public float range = 5;
	/// <summary>
	/// RU: Размер сектора
	/// </summary>
	public float sector = 1;
	/// <summary>
	/// RU: Смещение по всем координатам
	/// </summary>
	public Vector3 offset = Vector3.zero;

	private Landscape landscape;
	/// <summary>
	/// RU: Стандартная позиция
	/// </summary>
	private Vector3 defalutPosition;
	/// <summary>
	/// RU: Число секторов
	/// </summary>
	private int sectorCount;

	/// <summary>
	/// The base position is captured once because GetSpawnLocation moves this transform. Spawns lie
	/// on a world-forward line: with range 5 and sector 1, sectorCount is 11, giving offsets from
	/// -5 to +5 in steps of 1.
	/// </summary>
	private void Start()
	{
		// RU: Получить поверхность ландшафта
		landscape = Landscape.Find();
		// RU: вычислить стандартную позицию
		defalutPosition = position + Vector3.back * range;
		// RU: Вычислить колличество секторов
		sectorCount = (int)(range * 2 / sector)+1;
	}
	/// <summary>
	/// RU: Рассчитывает случайную локацию в зоне
	/// </summary>
	public override Transform GetSpawnLocation()
	{   
		// RU: Вычислить стандартную позицию
		Vector3 rnd = defalutPosition + Vector3.forward * UnityEngine.Random.Range(0, sectorCount) * sector;
		// RU:если есть поверхность ландшафта - назначить высоту поверхности ландшафта в Y
		if(landscape != null) {
			// The landscape height is applied before offset is added, so offset.y lifts the spawn
			// above the ground.
			rnd.y = landscape.GetHeight(rnd);
		}
		// RU: Добавить смещение
		position = rnd + offset;
		// RU: Вернуть трансформ локации
		return goTransform;
	}
	/// <summary>
	/// RU: Нарисовать спавн зону в окне сцены
	/// </summary>
	private void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		// Drawn at the current position, which changes after each spawn.
		Gizmos.DrawWireCube(position, Vector3.forward * range * 2 + Vector3.one);
	}
}
