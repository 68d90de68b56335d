// The Multiplayer scene (being written).
using UnityEngine;

public static class MultiplayerScene {
	public static void Build() {
		Kit.UICamera();
	}
}
