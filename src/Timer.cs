using System;
using UnityEngine;

/// <summary>
/// Countdown that raises onTimeUp once when it runs out. It counts real time, so it also runs
/// while the game is paused.
/// </summary>
public class Timer : MonoBehaviour {
	public event Action<Timer> onTimeUp;

	float endTime;
	bool running;

	/// <summary>
	/// Starts the countdown again from time seconds.
	/// </summary>
	public void SetTime(float time) {
		endTime = Time.realtimeSinceStartup + time;
		running = true;
	}

	void Update() {
		if (running && Time.realtimeSinceStartup >= endTime) {
			running = false;
			if (onTimeUp != null) {
				onTimeUp(this);
			}
		}
	}
}
