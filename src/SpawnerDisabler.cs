using UnityEngine;

/// <summary>
/// RU: Отключатель спавнера
/// </summary>
public class SpawnerDisabler : MonoBehaviour
{
	/// <summary>
	/// RU: Спавнер, который будет использовать отключатель
	/// </summary>
	public UnitSpawner unitSpawner;
	/// <summary>
	/// RU: Цель, будет сыграть роль уничтожаемого объекта, после которого выключится спавнер
	/// </summary>
	public Target target;
	
	/// <summary>
	/// RU: Когда инстанцирован - выключить спавнер, если не сервер
	/// </summary>
	private void OnNetworkInstantiate(NetworkMessageInfo info)
	{
		// Only called for objects created with Network.Instantiate. On clients the spawner is
		// switched off.
		unitSpawner.enabled = Network.isServer;
	}
	/// <summary>
	/// RU: Добавить событие отключения
	/// </summary>
	private void Start()
	{
		// target must be assigned. Once it is destroyed, the spawner stays off.
		target.onDestroyed += OnTargetonDestroyed;
	}
	/// <summary>
	/// RU: Отключить спавнер при уничтожении цели
	/// </summary>
	private void OnTargetonDestroyed(Target obj)
	{
		unitSpawner.enabled = false;
	}
}
