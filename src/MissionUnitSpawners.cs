using System;
using UnityEngine;

/// <summary>
/// Implements the behaviour of the unit spawning mechanism in the mission.
/// RU: Реализует поведение механизма спавна юнитов в миссии.
/// </summary>
public abstract class MissionUnitSpawner : UnitSpawner, MissionListener
{
	/// <summary>
	/// Вызывается при завершении работы спавнера в миссии.
	/// RU: Вызывается при завершении работы спавнера в миссии.
	/// </summary>
	public event Action<MissionUnitSpawner> onFinished;

	/// <summary>
	/// Enables spawner in the mission.
	/// RU: Включает спавнер в режиме миссии.
	/// </summary>
	public void MissionStarted()
	{
		// Mission start and end only forward to SetActive, and each subclass decides what that
		// means.
		SetActive(true);
	}
	/// <summary>
	/// Disables spawner in the mission.
	/// RU: Отключает спавнер в режиме миссии.
	/// </summary>
	public void MissionFinished()
	{
		SetActive(false);
	}

	/// <summary>
	/// Sets spawner state in mission.
	/// RU: Устанавливает состояние спавнера в режиме миссии.
	/// </summary>
	public virtual void SetActive(bool value)
	{
	}
	/// <summary>
	/// Stops the functionality in the mission.
	/// RU: Останавливает функциональность в миссии.
	/// </summary>
	protected void Finish()
	{
		// Fires on every call. Each subclass decides when it is done.
		if(onFinished != null) {
			onFinished.Invoke(this);
		}
	}
}
/// <summary>
/// Implements the creation of a new unit for the spawning mechanism.
/// RU: Реализует создание нового юнита для механизма спавна.
/// </summary>
public abstract class MissionUnitSpawnerDelegate : MonoBehaviour
{
	/// <summary>
	/// Creates a new unit.
	/// RU: Создает новый юнит.
	/// </summary>
	public abstract Target SpawnUnit();
}
/// <summary>
/// Realize a single unit.
/// RU: Реализует создание одиночных юнитов.
/// </summary>
public class UnitSpawnerDelegate : MissionUnitSpawnerDelegate
{
	/// <summary>
	/// Unit prefab.
	/// RU: Префаб юнита.
	/// </summary>
	public Unit unitPrefab;
	/// <summary>
	/// Unit spawn position.
	/// RU: Точка спавна юнита.
	/// </summary>
	public Transform spawnLocation;

	/// <summary>
	/// Creates a unit.
	/// RU: Создает юнит.
	/// </summary>
	public override Target SpawnUnit()
	{
		// spawnLocation is read at spawn time, so moving it changes later spawns.
		return unitPrefab.Instantiate(spawnLocation.position, spawnLocation.rotation);
	}
}
/// <summary>
/// Implements the method of spawning airplanes.
/// RU: Реализует метод спавна самолётов.
/// </summary>
public class AirplaneSpawnerDelegate : MissionUnitSpawnerDelegate
{
	/// <summary>
	/// Airplane prefab.
	/// RU: Префаб самолёта.
	/// </summary>
	public Airplane airplanePrefab;
	/// <summary>
	/// Airplane spawn area.
	/// RU: Область спавна самолёта.
	/// </summary>
	public SpawnArea spawnArea;

	/// <summary>
	/// Creates a airplane.
	/// RU: Создает самолет.
	/// </summary>
	public override Target SpawnUnit()
	{
		// The area may return its own transform after moving it into place, so its pose is read
		// before the next call.
		Transform location = spawnArea.GetSpawnLocation();
		return airplanePrefab.Instantiate(location.position, location.rotation);
	}
}
/// <summary>
/// Implements the method of spawning airplanes from a list of aircraft
/// RU: Реализует метод спавна самолётов из списка самолётов
/// </summary>
public class AirplanesSpawnerDelegate : MissionUnitSpawnerDelegate
{
	public Airplane[] airplanePrefabs;
	public SpawnArea spawnArea;

	private int airplaneIndex;

	public override Target SpawnUnit()
	{
		Transform location = spawnArea.GetSpawnLocation();
		// Prefabs are used in order: with 3 prefabs, spawns 0, 3 and 6 use the first one. The
		// array must not be empty.
		return airplanePrefabs[airplaneIndex++ % airplanePrefabs.Length].Instantiate(location.position, location.rotation);
	}
}
/// <summary>
/// Implements the method of spawning airships.
/// RU: Реализует метод спавна дирижаблей.
/// </summary>
public class AirshipSpawnerDelegate : MissionUnitSpawnerDelegate
{
	/// <summary>
	/// Airship prefab.
	/// RU: Префаб дирижабля
	/// </summary>
	public Airship airshipPrefab;
	/// <summary>
	/// Airship spawn area.
	/// RU: Область спавна дирижабля.
	/// </summary>
	public SpawnArea spawnArea;

	/// <summary>
	/// Creates a airship.
	/// RU: Создает дирижабль.
	/// </summary>
	public override Target SpawnUnit()
	{
		Transform location = spawnArea.GetSpawnLocation();
		return airshipPrefab.Instantiate(location.position, location.rotation);
	}
}
/// <summary>
/// Implements the mechanism of spawning in waves before destruction of units of the previous wave.
/// RU: Реализует механизм спавна волнами, до уничтожения юнитов предыдущей волны.
/// </summary>
public class UnitFrameWaveSpawner : MissionUnitSpawner
{
	/// <summary>
	/// Unit spawn wave data.
	/// RU: Данные для спавна волны юнитов.
	/// </summary>
	[Serializable]
	public class Wave
	{
		/// <summary>
		/// New unit spawn behavior.
		/// RU: Поведение спавна заданного юнита.
		/// </summary>
		public MissionUnitSpawnerDelegate spawnerDelegate;
		/// <summary>
		/// Number of units.
		/// RU: Количество юнитов.
		/// </summary>
		public int unitCount;
		/// <summary>
		/// Delay before spawning next wave.
		/// RU: Задержка перед спавном следующей волны.
		/// </summary>
		public float spawnDelay;
	}

	/// <summary>
	/// Event is called after wave interruption.
	/// RU: Событие вызывается после прекращения волны.
	/// </summary>
	public event Action<UnitFrameWaveSpawner, int> onWaveFinished;
	/// <summary>
	/// Wave spawning.
	/// RU: Спавн волной.
	/// </summary>
	public Wave[] waves;
	/// <summary>
	/// Interval for wave mission.
	/// RU: Интервал спавна волны для миссии.
	/// </summary>
	public float time;
	/// <summary>
	/// Current wave number.
	/// RU: Номер текущей волны.
	/// </summary>
	public int waveIndex;

	/// <summary>
	/// Maximum allowable number of units.
	/// Максимально допустимое количество юнитов.
	/// </summary>
	public int unitLimit { get; private set; }
	/// <summary>
	/// Number of all spawned units.
	/// RU: Количество всех заспавненных юнитов.
	/// </summary>
	public int unitCount { get; private set; }
	/// <summary>
	/// Active wave.
	/// RU: Активная волна.
	/// </summary>
	private Wave activeWave;
	/// <summary>
	/// Timer until spawn.
	/// RU: Таймер до спавна.
	/// </summary>
	private float timer;
	/// <summary>
	/// RU: Таймер миссии.
	/// </summary>
	private float missionTime;

	/// <summary>
	/// RU: Отсчёт времени для спавна
	/// </summary>
	private void FixedUpdate()
	{
		// missionTime grows on every physics step from the first one, not from MissionStarted. It
		// is only checked when a wave has been cleared.
		float delta = Time.deltaTime;
		missionTime += delta;
		if(activeWave != null) {
			// spawnDelay counts from the moment the wave was made active, which is after the
			// previous wave was cleared.
			if((timer += delta) > activeWave.spawnDelay) {
				SpawnWave(activeWave);
				activeWave = null;
			}
		}
	}

	/// <summary>
	/// RU: Задание активного спавна
	/// </summary>
	public override void SetActive(bool value)
	{
		// A false value is ignored, so a pending wave still spawns.
		if(value && waveIndex < waves.Length) {
			SetAcitveWave(waves[waveIndex]);
		}
	}

	/// <summary>
	/// Spawns a wave of units.
	/// RU: Спавн волны юнитов.
	/// </summary>
	public void SpawnWave(Wave wave)
	{
		// unitLimit counts living units across all waves, and unitCount counts every unit ever
		// spawned. A null spawn counts toward neither.
		for(int i = 0; i < wave.unitCount; i++) {
			var unit = wave.spawnerDelegate.SpawnUnit();
			if(unit != null) {
				unit.onDestroyed += OnUnitDestroyed;
				unitLimit++;
				unitCount++;
				// RU: Вызывает событие спавна юнита.
				UnitSpawned(unit);
			}
		}
	}
	/// <summary>
	/// RU: Задание активной волны
	/// </summary>
	private void SetAcitveWave(Wave wave)
	{
		timer = 0;
		activeWave = wave;
	}
	/// <summary>
	/// RU: Реакция на уничтожение цели (уменьшение счетчика юнитов,
	/// RU: если юнитов больше не осталось - выполняет действия
	/// RU: запуска следующей волны, иначе заканчивает работу спавнера)
	/// </summary>
	private void OnUnitDestroyed(Target target)
	{
		// RU: Отменяет подписку на событие
		target.onDestroyed -= OnUnitDestroyed;
		// RU: Уменьшает счетчик юнитов.
		unitLimit--;
		// The next wave waits until every unit spawned so far is destroyed. A wave that spawns
		// nothing raises no destroy event to get here.
		if(unitLimit <= 0) {
			// RU: Вызывает событие завершения волны
			if(onWaveFinished != null) {
				onWaveFinished(this, waveIndex);
			}
			// RU: Если номер волны меньше количества волн - переходит на новую волну
			if(missionTime < time && ++waveIndex < waves.Length) {
				SetAcitveWave(waves[waveIndex]);
			}else { // RU: Завершает работу.
				Finish();
			}
		}
	}
}
/// <summary>
/// Implements the mechanism of spawning in waves without destruction of units of the previous wave.
/// RU: Реализует механизм спавна волнами, без уничтожения юнитов предыдущей волны.
/// </summary>
public class UnitWaveSpawner : MissionUnitSpawner
{
	/// <summary>
	/// Unit spawn wave data.
	/// RU: Данные для спавна волны юнитов.
	/// </summary>
	[Serializable]
	public class Wave
	{
		/// <summary>
		/// Unit spawn behavior.
		/// RU: Поведение спавна юнита.
		/// </summary>
		public MissionUnitSpawnerDelegate spawnerDelegate;
		/// <summary>
		/// Number of units.
		/// RU: Количество юнитов.
		/// </summary>
		public int unitCount;
		/// <summary>
		/// Delay before spawning next wave.
		/// RU: Задержка перед спавном следующей волны.
		/// </summary>
		public float spawnDelay;
	}

	/// <summary>
	/// Event is called after wave interruption.
	/// RU: Событие вызывается после прекращения волны.
	/// </summary>
	public event Action<UnitWaveSpawner, int> onWaveFinished;
	/// <summary>
	/// Wave spawning.
	/// RU: Спавн волной.
	/// </summary>
	public Wave[] waves;
	/// <summary>
	/// Current wave number.
	/// RU: Номер текущей волны.
	/// </summary>
	public int waveIndex;

	/// <summary>
	/// Maximum number of units.
	/// RU: Максимально допустимое количество юнитов.
	/// </summary>
	public int unitLimit { get; private set; }
	/// <summary>
	/// Number of all spawned units.
	/// RU: Количество всех построенных юнитов.
	/// </summary>
	public int unitCount { get; private set; }
	/// <summary>
	/// Active wave.
	/// RU: Активная волна.
	/// </summary>
	private Wave activeWave;
	/// <summary>
	/// Timer.
	/// RU: Таймер до спавна следующего юнита.
	/// </summary>
	private float timer;
	/// <summary>
	/// Checks whether the spawn was delayed.
	/// RU: Проверяет не прошла ли задержка спавна.
	/// </summary>
	private void FixedUpdate()
	{
		// This spawner has no mission time limit, so every wave runs.
		if(activeWave != null) {
			if((timer += Time.deltaTime) > activeWave.spawnDelay) {
				SpawnWave(activeWave);
				activeWave = null;
			}
		}
	}

	/// <summary>
	/// Actives or deactivates spawner.
	/// RU: Задает активность спавнера.
	/// </summary>
	public override void SetActive(bool value)
	{
		if(value && waveIndex < waves.Length) {
			SetAcitveWave(waves[waveIndex]);
		}
	}

	/// <summary>
	/// Spawns a wave of units.
	/// RU: Спавн волны юнитов.
	/// </summary>
	public void SpawnWave(Wave wave)
	{
		for(int i = 0; i < wave.unitCount; i++) {
			var unit = wave.spawnerDelegate.SpawnUnit();
			if(unit != null) {
				unit.onDestroyed += OnUnitDestroyed;
				unitLimit++;
				unitCount++;
				// RU: Вызывает событие построения юнита.
				UnitSpawned(unit);
			}
		}
	}
	/// <summary>
	/// Sets active spawn wave.
	/// RU: Задает активность спавнера волны.
	/// </summary>
	private void SetAcitveWave(Wave wave)
	{
		timer = 0;
		activeWave = wave;
	}
	/// <summary>
	/// RU: Реагирует на уничтожение
	/// RU: юнита (если юнитов больше не осталось:
	/// RU: либо переходит на новую волну, либо заканчивает ее)
	/// </summary>
	private void OnUnitDestroyed(Target target)
	{
		// RU: Отменяет подписку на событие
		target.onDestroyed -= OnUnitDestroyed;
		// RU: Уменьшает счетчик юнитов.
		unitLimit--;
		if(unitLimit <= 0) {
			// RU: Вызывает событие завершения волны
			if(onWaveFinished != null) {
				onWaveFinished(this, waveIndex);
			}
			// RU: Если номер волны меньше количества волн - переходит на новую волну
			if(++waveIndex < waves.Length) {
				SetAcitveWave(waves[waveIndex]);
			} else { // RU: Завершает работу.
				Finish();
			}
		}
	}
}
