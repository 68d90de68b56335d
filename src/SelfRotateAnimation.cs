/*
 * Spins its object about its own axes by rotate degrees per second, optionally starting from
 * identity on enable.
 */
using UnityEngine;

public class SelfRotateAnimation : UnitAnimationClip {
	public Vector3 rotate;
	public bool resetLocalRotation = true;
	
	private void OnEnable () {
		if (resetLocalRotation) {
			localRotation = Quaternion.identity;
		}
	}
	
	private void FixedUpdate () {
		Rotate (rotate * Time.deltaTime, Space.Self);
	}
}
