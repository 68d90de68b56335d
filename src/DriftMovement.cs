/*
 * Moves a unit forward at a constant speed while bobbing it on a sine wave of amplitude driftScale
 * around its height when enabled; driftSpeed sets how fast the phase advances.
 */
using UnityEngine;

public class DriftMovement : Movement {
	public float speed = 1f;
	
	public float driftSpeed = 1f;
	public float driftScale = 1f;
	public Transform unit;
	
	private float timer;
	private float top;
	private float bottom;
	private float defaulHeight;

	private void OnEnable () {
		defaulHeight = unit.position.y;
	}

	private void Update () {
		Vector3 position = unit.position;
		float deltaTime = Time.deltaTime;
		
		timer += Time.deltaTime * driftSpeed;
		position.y = defaulHeight + Mathf.Sin (timer) * driftScale;		
		
		position += forward * speed * deltaTime;
		unit.position = position;
	}
}
