using System;
using UnityEngine;

/// <summary>
/// RU: Описывает простой спавнер юнитов
/// </summary>
public class UnitSpawner : AObject
{
	/// <summary>
	/// RU: Действие которое выполняется, когда юнит появился(нужно чтоб можно было подписаться на событие)
	/// </summary>
	public event Action<Target> onUnitSpawned;
	/// <summary>
	/// RU: Когда юнит появился (если есть подписчики, то оповестить их)
	/// </summary>
	protected void UnitSpawned(Target unit)
	{
		// Subclasses call this after updating their counters, so handlers see the current counts.
		if(onUnitSpawned != null) {
			onUnitSpawned(unit);
		}
	}	
}


/// <summary>
/// RU: Спавнер юнитов с ограничением общего количества юнитов
/// </summary>
public class UnitTimeSpawner : MissionUnitSpawner
{
	/// <summary>
	/// RU: метод спавнера
	/// </summary>
	public MissionUnitSpawnerDelegate spawnerDelegate;

	/// <summary>
	/// RU: Количество префабов для досоздания
	/// </summary>
	public int prespawnCount;
	/// <summary>
	/// RU: Флаг отключения спавна
	/// </summary>
	public bool deactivate;

	/// <summary>
	/// RU: Время задержки перед спавном
	/// </summary>
	public float spawnDelay = 1;
	/// <summary>
	/// RU: Макимальное количество юнитов
	/// </summary>
	public int maxUnitLimit = 3;
	/// <summary>
	/// RU: Максимально возможное количество юнитов, создаваемое спавнером
	/// </summary>
	public int maxUnitCount = 50;

	/// <summary>
	/// RU: Таймер до спавна
	/// </summary>
	private float timer;

	/// <summary>
	/// RU: Текущее количество юнитов
	/// </summary>
	public int unitLimit { get; private set; }
	/// <summary>
	/// RU: Общее количество спавненых юнитов
	/// </summary>
	public int unitCount { get; private set; }
	/// <summary>
	/// RU: Количество проигранных игроком юнитов
	/// </summary>
	public int losses { get { return unitCount - unitLimit; } }

	/// <summary>
	/// RU: Досоздаёт юнитов если задано в настройках
	/// </summary>
	private void Start()
	{
		// SetActive(true) also prespawns, so Start and MissionStarted each add prespawnCount
		// units.
		if(!deactivate) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Спавнит юнитов c задержкой, если их количество не достигло максимума
	/// </summary>
	private void FixedUpdate()
	{
		if(deactivate) {
			return;
		}

		// unitLimit is the number of living units. Spawning pauses at maxUnitLimit and resumes as
		// units die, until maxUnitCount units have been spawned in total.
		if(unitCount < maxUnitCount && unitLimit < maxUnitLimit) {
			if((timer += Time.deltaTime) > spawnDelay) {
				timer = 0;
				SpawnUnit();
			}
		}
	}

	/// <summary>
	/// RU: Спавнит юнита
	/// </summary>
	public Target SpawnUnit()
	{
		// A null from the delegate is not counted, and the timer has already been reset.
		Target target = spawnerDelegate.SpawnUnit();
		if(target != null) {
			target.onDestroyed += OnUnitDestroyed;
			unitLimit++;
			unitCount++;
			UnitSpawned(target);
		}
		return target;
	}

	/// <summary>
	/// RU: Задать состояние спавна (запустить или остановить)
	/// </summary>
	public override void SetActive(bool value)
	{
		deactivate = !value;
		if(value) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Досоздать юнитов
	/// </summary>
	public void Prespawn()
	{
		for(int i = 0; i < prespawnCount; i++) {
			Target target = SpawnUnit();
			// RU: Сдвигает досозданный юнит за предидущим досозданным
			if(target != null) {
				// Staggers prespawned units along the spawner's forward axis, spawnDelay units
				// apart: a delay of 1 and a count of 3 give offsets 0, 1 and 2. Prespawn ignores
				// both limits but counts toward them.
				target.position += forward * spawnDelay * i;
			}
		}
	}
	/// <summary>
	/// RU: Метод вызывается при уничтожении юнита
	/// </summary>
	private void OnUnitDestroyed(Target target)
	{
		target.onDestroyed -= OnUnitDestroyed;
		unitLimit--;
		// Finishes only after the total quota has been spawned and the last living unit dies.
		if(unitLimit <= 0 && unitCount >= maxUnitCount) {
			Finish();
		}
	}
}

/// <summary>
/// RU: Спавнер юнитов с таймером прекращения спавна
/// </summary>
public class UnitTimeLimitSpawner : MissionUnitSpawner
{
	/// <summary>
	/// RU: метод спавнера
	/// </summary>
	public MissionUnitSpawnerDelegate spawnerDelegate;

	/// <summary>
	/// RU: Количество префабов для досоздания
	/// </summary>
	public int prespawnCount;
	/// <summary>
	/// RU: Флаг отключения спавна
	/// </summary>
	public bool deactivate;

	/// <summary>
	/// RU: Время задержки перед спавном
	/// </summary>
	public float spawnDelay = 1;
	/// <summary>
	/// RU: Макимальное количество юнитов
	/// </summary>
	public int maxUnitLimit = 3;
	/// <summary>
	/// RU: Время, в течение которого спавнер создаёт юнитов
	/// </summary>
	public float time = 30;

	/// <summary>
	/// RU: Таймер до спавна
	/// </summary>
	private float spawnTimer;
	/// <summary>
	/// RU: Таймер деактивного состояния
	/// </summary>
	private float timer;

	/// <summary>
	/// RU: Текущее количество юнитов
	/// </summary>
	public int unitLimit { get; private set; }
	/// <summary>
	/// RU: Общее количество спавненых юнитов
	/// </summary>
	public int unitCount { get; private set; }
	/// <summary>
	/// RU: Количество проигранных игроком юнитов
	/// </summary>
	public int losses { get { return unitCount - unitLimit; } }

	/// <summary>
	/// RU: Досоздаёт юнитов если задано в настройках
	/// </summary>
	private void Start()
	{
		if(!deactivate) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Спавнит юнитов если время ещё не прошло
	/// </summary>
	private void FixedUpdate()
	{
		if(deactivate) {
			return;
		}

		float delta = Time.deltaTime;
		// timer only advances while the spawner is active, so time measures active spawning time.
		timer += delta;
		// After time elapses no more units spawn, but the existing ones remain.
		if(timer < time && unitLimit < maxUnitLimit) {
			if((spawnTimer += delta) > spawnDelay) {
				spawnTimer  = 0;
				SpawnUnit();
			}
		} else if(timer >= time && unitLimit <= 0) {
			// The window closed with no unit left, so no destroy event is coming to finish.
			deactivate = true;
			Finish();
		}
	}

	/// <summary>
	/// RU: Спавнит юнита
	/// </summary>
	public Target SpawnUnit()
	{
		Target target = spawnerDelegate.SpawnUnit();
		if(target != null) {
			target.onDestroyed += OnUnitDestroyed;
			unitLimit++;
			unitCount++;
			UnitSpawned(target);
		}
		return target;
	}

	/// <summary>
	/// RU: Задать состояние спавна (запустить или остановить)
	/// </summary>
	public override void SetActive(bool value)
	{
		deactivate = !value;
		if(value) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Досоздать юнитов
	/// </summary>
	public void Prespawn()
	{
		for(int i = 0; i < prespawnCount; i++) {
			Target target = SpawnUnit();
			// RU: Сдвигает досозданный юнит за предидущим досозданным
			if(target != null) {
				target.position += forward * spawnDelay * i;
			}
		}
	}
	/// <summary>
	/// RU: Метод вызывается при уничтожении юнита
	/// </summary>
	private void OnUnitDestroyed(Target target)
	{
		target.onDestroyed -= OnUnitDestroyed;
		unitLimit--;
		// Finishing needs both conditions: the window has closed and no unit is left. Before the
		// window closes, losses are refilled instead, and a window that closes on no unit finishes
		// in FixedUpdate.
		if(unitLimit <= 0 && timer > time) {
			deactivate = true;
			Finish();
		}
	}
}
/// <summary>
/// RU: Спавнер юнитов
/// </summary>
public class UnitFrameSpawner : MissionUnitSpawner
{
	/// <summary>
	/// RU: Метод спавнера
	/// </summary>
	public MissionUnitSpawnerDelegate spawnerDelegate;

	/// <summary>
	/// RU: Количество префабов для досоздания
	/// </summary>
	public int prespawnCount;
	/// <summary>
	/// RU: Флаг отключения спавна
	/// </summary>
	public bool deactivate;

	/// <summary>
	/// RU: Время жизни
	/// </summary>
	public float lifeTime = 40;
	/// <summary>
	/// RU: Время задержки перед спавном
	/// </summary>
	public float spawnDelay = 1;
	/// <summary>
	/// RU: Макимальное количество юнитов
	/// </summary>
	public int maxUnitLimit = 3;

	/// <summary>
	/// RU: Таймер для времени жизни
	/// </summary>
	private float lifeTimer;
	/// <summary>
	/// RU: Таймер задержки спавна
	/// </summary>
	private float timer;

	/// <summary>
	/// RU: Текущее количество юнитов
	/// </summary>
	public int unitLimit { get; private set; }
	/// <summary>
	/// RU: Общее количество спавненных юнитов
	/// </summary>
	public int unitCount { get; private set; }

	/// <summary>
	/// RU: Проверяет досоздание
	/// </summary>
	private void Start()
	{
		// RU: Если не было отключения заспавнить префабы
		if(!deactivate) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Спавнит юнита по таймеру, если его время жизни ещё не вышло
	/// </summary>
	private void FixedUpdate()
	{
		if(deactivate) {
			return;
		}

		// Units spawn for lifeTime seconds. After that the spawner waits for all units to die.
		if(lifeTimer < lifeTime) {
			float delta = Time.deltaTime;
			lifeTimer += delta;
			// RU: Если количество юнитов меньше максимальных - спавним пока не достигнет максимального знач-я
			if(unitLimit < maxUnitLimit) {
				if((timer += delta) > spawnDelay) {
					timer = 0;
					SpawnUnit();
				}
			}
		}else if(unitLimit <= 0) {
			// RU: когда время вышло: если больше нету юнитов - окончить игру
			deactivate = true;
			// deactivate was set first, so later steps return early and Finish fires only once.
			Finish();
		}
	}

	/// <summary>
	/// RU: Спавнит юнита
	/// </summary>
	public Target SpawnUnit()
	{
		// RU: Заспавнить объект
		Target target = spawnerDelegate.SpawnUnit();
		// RU: Если есть объект тогда доавить подписку, увеличить счётчики и вызвать событие
		if(target != null) {
			target.onDestroyed += OnUnitDestroyed;
			unitLimit++;
			unitCount++;
			UnitSpawned(target);
		}
		return target;
	}

	/// <summary>
	/// RU: Задать состояние спавна (запустить или остановить)
	/// </summary>
	public override void SetActive(bool value)
	{
		deactivate = !value;
		if(value) {
			Prespawn();
		}
	}
	/// <summary>
	/// RU: Досоздать юнитов
	/// </summary>
	public void Prespawn()
	{
		for(int i = 0; i < prespawnCount; i++) {
			Target target = SpawnUnit();
			// RU: Сдвигает досозданный юнит за предидущим досозданным
			if(target != null) {
				target.position += forward * spawnDelay * i;
			}
		}
	}
	/// <summary>
	/// RU: Метод вызывается при уничтожении юнита
	/// </summary>
	private void OnUnitDestroyed(Target target)
	{
		target.onDestroyed -= OnUnitDestroyed;
		// This spawner decides when to finish in FixedUpdate, not here.
		unitLimit--;
	}
}
