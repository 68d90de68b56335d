using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawner of server bots for multiplayer mode.
/// RU: Спавнер ботов для сервера мультиплеера.
/// </summary>
public class BotSpawner : UnitSpawner
{
	/// <summary>
	/// Called when bot connected.
	/// RU: Вызывается при подключении бота.
	/// </summary>
	public event Action<MultiplayerBot> onBotConnected;
	/// <summary>
	/// Called when bot is disconnected.
	/// RU: Вызывается при отключении бота.
	/// </summary>
	public event Action<MultiplayerBot> onBotDisconnected;

	/// <summary>
	/// Bots calculated as max players remainder.
	/// RU: Количество ботов вычисляется как остаток максимального количества игроков на сервере.
	/// </summary>
	public int botLimit
	{
		get {
			// The +1 counts the server's own player. With maxUnitLimit 4 and one client, 4 minus 2
			// gives 2, which is then capped by maxBotLimit. The result can be negative.
			int limit = maxUnitLimit - (Network.connections.Length + 1);
			return (limit <= maxBotLimit) ? limit : maxBotLimit;
		}
	}
	/// <summary>
	/// RU: Размер списка активных ботов.
	/// </summary>
	public int botCount
	{
		get { return activeBots.Count; }
	}

	/// <summary>
	/// Bots enumerator.
	/// RU: Перечисление ботов.
	/// </summary>
	public List<MultiplayerBot> bots;
	/// <summary>
	/// Update interval for spawning bots.
	/// RU: Интервал обновления спавна ботов.
	/// </summary>
	public float updateDelay = 1f;
	/// <summary>
	/// Maximum number of players on the server.
	/// RU: Максимальное количество игроков на сервере.
	/// </summary>
	public int maxUnitLimit = 4;
	/// <summary>
	/// Maximum number of bots on the server.
	/// RU: Максимальное количество ботов на сервере.
	/// </summary>
	public int maxBotLimit = 2;
	/// <summary>
	/// RU: Временной интервал.
	/// </summary>
	private float timer;
	/// <summary>
	/// RU: Список активных ботов.
	/// </summary>
	private List<MultiplayerBot> activeBots = new List<MultiplayerBot>(); 

	/// <summary>
	/// Disables spawner on client.
	/// RU: Отключает спавнер на клиенте.
	/// </summary>
	private void Start()
	{
		// Bots are spawned on the server only; clients never run the spawn loop.
		enabled = Network.isServer;
	}

	/// <summary>
	/// RU: Проверяет временной интервал для спавна.
	/// </summary>
	private void FixedUpdate()
	{
		timer += Time.deltaTime;
		if(timer > updateDelay) {
			timer = 0;
			
			// RU: Отключить лишних активных ботов
			while(botCount > 0 && botCount > botLimit) {
				DisconnectBot(activeBots[UnityEngine.Random.Range(0, botCount)]);
			}

			// RU: подключить нового бота из списка
			if(botCount < botLimit && bots.Count > 0) {
				// At most one bot joins per interval, while all surplus bots leave in the same
				// step.
				ConncetBot(bots[UnityEngine.Random.Range(0, bots.Count)]);
			}
		}
	}

	/// <summary>
	/// Connects bot.
	/// RU: Подключает бота.
	/// </summary>
	public void ConncetBot(MultiplayerBot bot)
	{
		// Moves the bot from the idle pool to the active list. DisconnectBot moves it back, which
		// keeps the two lists disjoint.
		bot.Connect();
		bots.Remove(bot);
		activeBots.Add(bot);

		// RU: Вызвать событие подключения бота
		if(onBotConnected != null) {
			onBotConnected.Invoke(bot);
		}
	}
	/// <summary>
	/// Disconnects bot.
	/// RU: Отключает бота.
	/// </summary>
	public void DisconnectBot(MultiplayerBot bot)
	{
		bot.Disconnect();
		activeBots.Remove(bot);
		bots.Add(bot);

		// RU: Вызвать событие отключения бота
		if(onBotDisconnected != null) {
			onBotDisconnected.Invoke(bot);
		}
	}
}
