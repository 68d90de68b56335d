using System.Collections.Generic;
using UnityEngine;

public class BigCannon : Structure, MissionListener
{
    /// <summary>
    /// Shoot point.
    /// RU: Точка выстрела.
    /// </summary>
	public Transform point;
    /// <summary>
    /// Cannon shell prefab.
    /// RU: Снаряд пушки.
    /// </summary>
    public AimShell aimShell;
    /// <summary>
    /// Reload time between shots.
    /// RU: Промежуток перезарядки между выстрелами.
    /// </summary>
	public float cooldown;
    /// <summary>
    /// targets to shoot.
    /// RU: Список целей для выстрелов.
    /// </summary>
	public List<Target> targets;
    /// <summary>
    /// Launch disabeling flag in mission mode.
    /// RU: Флаг отключения выстрелов в режиме миссии.
    /// </summary>
    public bool deactivate;

	/// <summary>
	/// Time to reload.
	/// RU: Время до перезарядки.
	/// </summary>
	private float timer;

    /// <summary>
    /// Initialization.
    /// RU: Инициализация    
    /// </summary>
    private void Start()
	{
		if(addToFraction) {
			Fraction gameFraction = Fraction.Find(tag);
			if(gameFraction != null) {
				gameFraction.AddUnit(this);
			}
		}

		// RU: Проходясь по списку добавить подписку на уничтожение объекта.
		foreach(var target in targets) {
			// Destroyed targets remove themselves from the list, so targets[0] moves on to the
			// next target. The first shot comes one cooldown after Start.
			target.onDestroyed += OnTargetDestroyed;
		} 

		// RU: Запуск таймера выстрела.
		timer = cooldown;
	}
	/// <summary>
	/// RU: Проверяет таймер до перезарядки.
	/// </summary>
	private void FixedUpdate()
	{
		// RU: ничего не делать если выстрелы выключены.
		if(deactivate) {
			return;
		}

		// RU: Если время таймера вышло - сделать выстрел.
        if ((timer -= Time.deltaTime) < 0)
        {
			// Fire resets the timer even when there are no targets, so the cannon checks again
			// every cooldown.
			Fire();
		}
	}
	/// <summary>
	/// RU: Метод реагирует на уничтожение врага.
	/// </summary>
	private void OnTargetDestroyed(Target target)
	{
        // RU: Удаляет цель из списка.
		targets.Remove(target);
	}
	/// <summary>
	/// RU: Стреляет в цель.
	/// </summary>
	public void Fire()
	{
		// RU: Задать новый таймер до выстрела.
		timer = cooldown;
		// RU: Если есть еще цели - стреляет снарядом в позицию первой цели из списка.
		if(targets.Count > 0) {
			Target target = targets[0];
			// Aims at the target's position at the moment of firing.
			aimShell.Instantiate(point.position, point.rotation, target.position, 0);
			view.Fire();
		}
	}
	/// <summary>
	///	RU: При старте миссии - разрешить запуск.
	/// </summary>
	public void MissionStarted()
	{
		// Only clears deactivate, so ticking deactivate in the inspector holds fire until the
		// mission starts.
		deactivate = false;
	}

	/// <summary>
	/// RU: При окончании миссии - запрет запуска (не используется).
	/// </summary>
	public void MissionFinished()
	{
	}
}
