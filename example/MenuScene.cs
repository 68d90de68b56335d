// The Menu scene (being written).
using UnityEngine;

public static class MenuScene {
	public static void Build() {
		Kit.UICamera();
	}
}
