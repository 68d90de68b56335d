using UnityEngine;

public class SoundEvents : MonoBehaviour
{
	private const string TAG = "SoundEvents";

	public AudioSource audioSource;
	/// <summary>
	/// RU: Звук перегрева.
	/// </summary>
	public AudioClip overheatClip;
	/// <summary>
	/// RU: Звук кнопки.
	/// </summary>
	public AudioClip buttonClickClip;

	/// <summary>
	/// RU: Найти скрипт со звуками по тегу на сцене
	/// </summary>
	/// <returns>Скрипт со звуками</returns>
	public static SoundEvents Find()
	{
		// Returns null when no object carries the tag, so callers must check the result.
		GameObject obj = GameObject.FindWithTag(TAG);
		return obj != null ? obj.GetComponent<SoundEvents>() : null;
	}

	/// <summary>
	/// Play overheat song.
	/// RU: Проигрывает мелодию перегрева.
	/// </summary>
	public void PlayOverheatSound(bool force = false)
	{
		PlayClip(overheatClip, force);
	}

	/// <summary>
	/// RU: Проиграть звук кнопки.
	/// </summary>
	public void PlayButtonClick(bool force = false)
	{
		PlayClip(buttonClickClip, force);
	}

	/// <summary>
	/// Play clip.
	/// RU: Проигрывает клип
	/// </summary>
	public void PlayClip(AudioClip clip, bool force = false)
	{
		// A clip requested without force is dropped, not queued, while the source is busy. Force
		// cuts off the current clip.
		if(clip != null) {
			if(force || !audioSource.isPlaying) {
				audioSource.clip = clip;
				audioSource.Play();
			}
		}
	}
}
