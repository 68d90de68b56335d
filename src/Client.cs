using UnityEngine;
using System;

public class Client : AObject
{
	public enum State
	{
		Disconnected,
		Searching,
		Connecting,
		Connected,
		Failed,
		Canceled,
		TimeOut
	}

	public event Action<Client, State> onStateChanged;

	public State state { get; private set; }

	public int playerLimit = 6;

	public float searchingTimeOut = 30;

	private float timer;

	public static Client Find() {
		return (Client)FindObjectOfType(typeof(Client));
	}

	/// <summary>
	/// While searching, polls the host list each frame and connects to the first host below
	/// playerLimit. Gives up after searchingTimeOut seconds.
	/// </summary>
	void Update() {
		if(state == State.Searching) {
			// timer is reset in SearchGame. The return skips polling in the frame the timeout
			// fires.
			if((timer += Time.deltaTime) > searchingTimeOut) {
				TimeOut();
				return;
			}

			HostData[] hostList = MasterServer.PollHostList();
			foreach(HostData item in hostList) {
				if(item.connectedPlayers < playerLimit) {
					Network.Connect(item);
					// Leaving Searching stops further polling, so each search makes only one
					// connect attempt.
					SetState(State.Connecting);
					break;
				}
			}
		}
	}

	// Client functions called by Unity
	void OnMasterServerEvent(MasterServerEvent masterServerEvent) {
		if(masterServerEvent == MasterServerEvent.HostListReceived) {
			Debug.Log("Host list received");
		}
	}

	// Called on clients when we have a connection attempt fail
	void OnFailedToConnect(NetworkConnectionError error) {
		Debug.Log("OnFailedToConnect : " + error);
		MasterServer.ClearHostList();

		SetState(State.Failed);
	}

	// Called on clients when connection has been established to the server
	void OnConnectedToServer() {
		SetState(State.Connected);
	}

	// Server has disconnected we have disconnected from the server or Network.Disconnect was called
	void OnDisconnectedFromServer() {
		SetState(State.Disconnected);
	}

	// End Client functions

	public void Disconnect() {
		// Listeners are notified before the network link is closed.
		SetState(State.Disconnected);
		Network.Disconnect();
	}

	public void SearchGame(string gameType) {
		MasterServer.ClearHostList();
		MasterServer.RequestHostList(gameType);
		SetState(State.Searching);
		timer = 0;
	}

	public void Cancel() {
		MasterServer.ClearHostList();
		SetState(State.Canceled);
	}

	private void TimeOut() {
		MasterServer.ClearHostList();
		SetState(State.TimeOut);
	}

	private void SetState(State value) {
		state = value;
		if(onStateChanged != null)
			onStateChanged(this, value);
	}

	void OnDisable() {
		// Disabling while connected closes the connection.
		if(state == State.Connected) {
			Disconnect();
		}
	}
}
