// The Campaign scene (being written).
using UnityEngine;

public static class CampaignScene {
	public static void Build() {
		Kit.UICamera();
	}
}
