// The ServerMenu scene, the server menu's start: deathmatch or assault, each loading the Server
// scene, as the one state of its UIStatesController.
using UnityEngine;

public static class ServerMenuScene {
	public static void Build() {
		Kit.UICamera();
		StartGame server = Kit.Controller<StartGame>("StartGame", null);
		server.deathmatchButton = Kit.Button("ServerDeathmatch", server.transform);
		server.assaultButton = Kit.Button("ServerAssault", server.transform);
		server.backButton = Kit.Button("ServerBack", server.transform);
		Kit.States("ServerStates", Kit.State("StartGame", server));
	}
}
