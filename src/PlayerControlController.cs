/*
 * When the player's plane changes, releases every control scheme except the one stored in
 * preferences and binds that one to the plane. A null plane releases them all.
 */
using UnityEngine;

public class PlayerControlController : PlayerListener
{
	const string KEY = "PlayerContolType";

	public const int controlCount = 2;

	public PlayerControl[] playerControls;

	public static int playerControlType {
		get { return PlayerPrefs.HasKey(KEY) ? PlayerPrefs.GetInt(KEY) : 0; }
		set { PlayerPrefs.SetInt(KEY, value); }
	}

	public override void OnUnitSet(Airplane plane) {
		int controlType = playerControlType;

		for(int i = 0; i < playerControls.Length; i++) {
			if(plane == null || i != controlType) {
				playerControls[i].Release();
			}
		}
		if(plane != null) {
			playerControls[controlType].Init(plane);
		}
	}
}
