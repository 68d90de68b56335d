/*
 * Starts online play by searching for a game of the stored type and, if the search fails or times
 * out, hosts one of that type instead. The client's state handler is subscribed before SearchGame
 * runs, so the Searching state reaches the network info screen.
 */
using UnityEngine;

public class MultiplayerManager : MonoBehaviour
{
	const string GAME_TYPE = "GameType";

	public Client client;

	public Server server;

	private NetworkInfoScreen networkInfoScreen;

	private static string gameType {
		// With no stored value, the key name itself is used as the game type.
		get { return PlayerPrefs.HasKey(GAME_TYPE) ? PlayerPrefs.GetString(GAME_TYPE) : GAME_TYPE; }
		set { PlayerPrefs.SetString(GAME_TYPE, value); }
	}
	public static void SetGameType(string value) {
		gameType = value;
	}

	void Start() {
		networkInfoScreen = NetworkInfoScreen.Find();

		client.onStateChanged += OnClientStateChanged;

		networkInfoScreen.Show();

		client.SearchGame(gameType);
	}

	void OnClientStateChanged(Client client, Client.State state) {
		switch(state) {
		case Client.State.Searching:
			networkInfoScreen.Searching();
			break;
		case Client.State.Connecting:
			networkInfoScreen.Connecting();
			break;
		case Client.State.Failed:
		case Client.State.TimeOut:
			networkInfoScreen.Loading();
			server.InitializeServer(gameType);
			break;
		case Client.State.Canceled:
			break;
		case Client.State.Disconnected:
			break;
		}
	}
}
