/*
 * Animates a noise material. The line texture sways sideways in a sine wave and drifts vertically;
 * the sway amplitude is re-rolled every two seconds. The dust texture jumps to a random offset
 * dustUpdateSpeed times a second. Timing uses realtimeSinceStartup, so timeScale does not affect
 * it.
 */
using UnityEngine;

public class NoiseEffect : MonoBehaviour
{
	const float RANGE_UPDATE_DELAY = 2;

	public float lineSpeed = 0.004f;

	public Interval lineVibrationRange = new Interval(0, 0.004f);

	public float lineVibrationSpeed = 10;

	public float dustUpdateSpeed = 10;

	public Material material;

	private Vector2 lineOffset;

	private float lastTime;

	private float dustUpdateTimer;

	private float dustUpdateDelay;

	private float timer;

	private float currentLineVibrationRange;

	void Start() {
		lastTime = Time.realtimeSinceStartup;
		// For example, 10 updates a second gives a 0.1 s delay between dust jumps.
		dustUpdateDelay = 1f / dustUpdateSpeed;
		currentLineVibrationRange = lineVibrationRange.random;
	}

	void Update() {
		float currentTime = Time.realtimeSinceStartup;
		float dt = currentTime - lastTime;
		lastTime = currentTime;

		if((timer += dt) > RANGE_UPDATE_DELAY) {
			timer = 0;
			currentLineVibrationRange = lineVibrationRange.random;
		}

		lineOffset.x = currentLineVibrationRange * Mathf.Sin(currentTime * lineVibrationSpeed);
		lineOffset.y += lineSpeed * dt;
		material.SetTextureOffset("_LineTex", lineOffset);

		if((dustUpdateTimer += dt) > dustUpdateDelay) {
			dustUpdateTimer = 0;

			material.SetTextureOffset("_DustTex", Random.insideUnitCircle);
		}
	}

	void OnApplicationPause(bool pause) {
		if(!pause) {
			// Resyncs on resume so that the pause is not counted as one huge frame step.
			lastTime = Time.realtimeSinceStartup;
		}
	}
}
