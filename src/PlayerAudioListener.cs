/*
 * Each physics step, keeps the audio listener transform at the current player plane's position
 * while a plane is set.
 */
using UnityEngine;

public class PlayerAudioListener : PlayerListener {
	public Transform audioListenerLocation;

	private Airplane airplane;

	void FixedUpdate() {
		if(airplane != null) {
			audioListenerLocation.position = airplane.position;
		}
	}

	public override void OnUnitSet(Airplane plane) {
		airplane = plane;
	}
}
