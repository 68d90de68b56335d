/*
 * Hosts a game. It starts a Unity network server, using NAT when the machine has no public
 * address. Once Unity reports the server initialized, it registers the host with the master server
 * under the game type and the player's nickname. Disconnect stops the server and unregisters it,
 * and it also runs on disable after initialization.
 */
using UnityEngine;

public class Server : MonoBehaviour
{
	public int connections = 6;

	public int port = 25000;

	public string gameType = "skyaces.game";

	public bool initialized { get; private set; }

	public static Server Find() {
		return (Server)FindObjectOfType(typeof(Server));
	}

	void OnServerInitialized() {
		MasterServer.RegisterHost(gameType, "" + Player.nickname + "'s game");

		initialized = true;
	}

	void OnDisable() {
		if(initialized) {
			Disconnect();
		}
	}

	public void InitializeServer() {
		bool useNat = !Network.HavePublicAddress();

		Network.InitializeServer(connections, port, useNat);
	}

	public void InitializeServer(string gameType) {
		// Replaces the stored type, so registration uses the caller's type.
		this.gameType = gameType;
		InitializeServer();
	}

	public void Disconnect() {
		Network.Disconnect();
		MasterServer.UnregisterHost();
	}

	// Server functions called by Unity
	void OnMasterServerEvent(MasterServerEvent masterServerEvent) {
		if(masterServerEvent == MasterServerEvent.RegistrationSucceeded) {
			Debug.Log("Server registered");
		}
		
		if(masterServerEvent == MasterServerEvent.RegistrationFailedNoServer) {
			Debug.Log("Registration failed no server");
		}
	}
}
