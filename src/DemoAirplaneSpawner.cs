using UnityEngine;

/// <summary>
/// Creates demo play
/// RU: спавнер самолетов-игроков для демонстрационных миссий
/// </summary>
public class DemoAirplaneSpawner : MonoBehaviour
{
	/// <summary>
	/// RU: Демо-самолёт-префаб
	/// </summary>
	public DemoAirplane demoAirplane;

	/// <summary>
	/// Points used to spawn new aircraft.
	/// RU: Точки для спауна нового самолёта
	/// </summary>
	public Transform[] points;
	/// <summary>
	/// Titles to spawned airplanes.
	/// RU: Заголовк спауненных самолётов
	/// </summary>
	public string[] titles;
	/// <summary>
	///Time interval between spawn airplanes.
	/// RU: Интервал между спауном новых самолётов
	/// </summary>
	public Interval delay;
	/// <summary>
	/// Time until spawn another aircraft.
	/// RU: Таймер до спавна следующего игрока
	/// </summary>
	private float timer;
	/// <summary>
	/// RU: Индекс точки для спауна
	/// </summary>
	private int pointIndex;
	/// <summary>
	/// RU: Индекс заголовка
	/// </summary>
	private int titleIndex;

	/// <summary>
	/// timer starts at 0, so the first plane appears on the first physics step.
	/// </summary>
	private void FixedUpdate()
	{
		//RU: Если игрок должен появиться - спаун
		if((timer -= Time.deltaTime) <= 0){
			timer = delay.random;
			// Points and titles cycle independently: with 3 points and 2 titles, the pairings
			// repeat every 6 planes. Neither array may be empty.
			Transform point = points[pointIndex++ % points.Length];
			DemoAirplane airplane = demoAirplane.Instantiate(point.position, point.rotation);
			airplane.title = titles[titleIndex++ % titles.Length];
		}
	}
}
