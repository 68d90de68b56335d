using UnityEngine;

public class SoundPitchEffect : MonoBehaviour
{
	public AudioSource audioSource;
	/// <summary>
	/// Switching period
	/// RU: Период переключения.
	/// </summary>
	public float time = 1;
	/// <summary>
	/// Values smoothing between them.
	/// RU: Сглаживание значения между ними.
	/// </summary>
	public float smooth = 1;
	/// <summary>
	/// Interval between minimum and maximum values.
	/// RU: Интервал между минимальным и максимальным значениями.
	/// </summary>
	public Interval pitch;

	private float currentPitch;
	private float timer;

	private void Start()
	{
		currentPitch = pitch.random;
	}

	private void Update()
	{
		float delta = Time.deltaTime;
		// Pitch eases toward the target by smooth times deltaTime each frame. A new target is
		// drawn once timer passes time, e.g. every second when time is 1.
		audioSource.pitch = Utils.Lerp(audioSource.pitch, currentPitch, smooth * Time.deltaTime);
		if((timer += delta) > time) {
			timer = 0;
			currentPitch = pitch.random;
		}
	}
}
