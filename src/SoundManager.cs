using UnityEngine;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Sound source.
	/// RU: Источник звука.
	/// </summary>
	public AudioSource audioSource;
	/// <summary>
	/// Theme sound sorce.
	/// RU: Источник музыки.
	/// </summary>
	public AudioSource themeAudioSource;
	/// <summary>
	/// RU: Звук перегрева.
	/// </summary>
	public AudioClip overheat;
	/// <summary>
	/// RU: Звук нажатия кнопки
	/// </summary>
	public AudioClip buttonClick;
	/// <summary>
	/// Info sound
	/// RU: Инфо звук
	/// </summary>
	public AudioClip infoSound;
	/// <summary>
	/// RU: Звук посадки в коробку
	/// </summary>
	public AudioClip boxSound;
	/// <summary>
	/// RU: Звук перезарядки
	/// </summary>
	public AudioClip reload;
	/// <summary>
	/// Victory theme.
	/// RU: Тема победы.
	/// </summary>
	public AudioClip victoryTheme;
	/// <summary>
	/// Defeat theme.
	/// RU: Тема провала.
	/// </summary>
	public AudioClip defeatTheme;

	/// <summary>
	/// Sound manager instance.
	/// RU: Экземпляр SoundManager.
	/// </summary>
	public static SoundManager soundManager
	{
		get
		{
			// Unity's null check also treats a destroyed manager as null, so the instance in a new
			// scene is found again. The search repeats on every access until one exists.
			if(soundManagerSource == null) {
				soundManagerSource = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return soundManagerSource;
		}				
	}
	private static SoundManager soundManagerSource;

	/// <summary>
	/// Play sound events.
	/// RU: Проиграть событие.
	/// </summary>
	public static void PlayButtonClick(bool force = false)
	{
		// The static helpers do not check the lookup result, so a SoundManager must be in the
		// scene.
		soundManager.PlayClip(soundManager.buttonClick, force);
	}

	/// <summary>
	/// Play info sound.
	/// RU: Проигрывает Инфо звук.
	/// </summary>
	public static void PlayInfoSound(bool force = false)
	{
		soundManager.PlayClip(soundManager.infoSound, force);
	}

	/// <summary>
	/// Play overheat song.
	/// RU: Проиграть мелодию перегрева
	/// </summary>
	public static void PlayOverheat(bool force = false)
	{
		soundManager.PlayClip(soundManager.overheat, force);
	}

	/// <summary>
	/// RU: Проиграть посадки в коробку
	/// </summary>
	public static void PlayBoxSound(bool force = false)
	{
		soundManager.PlayClip(soundManager.boxSound, force);
	}

	/// <summary>
	/// RU: Проиграть перезарядки
	/// </summary>
	public static void PlayReloadSound(bool force = false)
	{
		soundManager.PlayClip(soundManager.reload, force);
	}

	/// <summary>
	/// Play victory theme.
	/// RU: Проиграть тему победы.
	/// </summary>
	public static void PlayVictoryTheme()
	{
		soundManager.PlayTheme(soundManager.victoryTheme);
	}

	/// <summary>
	/// Play defeat theme.
	/// RU: Проигрывает тему провала.
	/// </summary>
	public static void PlayDefeatTheme()
	{
		soundManager.PlayTheme(soundManager.defeatTheme);
	}

	/// <summary>
	/// Play clip.
	/// RU: Проигрывает клип
	/// </summary>
	public void PlayClip(AudioClip clip, bool force = false)
	{
		if(clip != null) {
			// All effects share one source. Without force, a new clip is skipped while another one
			// plays.
			if(force || !audioSource.isPlaying) {
				audioSource.clip = clip;
				audioSource.Play();
			}
		}
	}

	/// <summary>
	/// Play theme.
	/// RU: Проигрывает музыку.
	/// </summary>
	public void PlayTheme(AudioClip clip)
	{
		// Themes use their own source, so music never blocks effects and is never blocked by them.
		// Each call restarts the theme.
		if(clip != null) {
			themeAudioSource.clip = clip;
			themeAudioSource.Play();
		}
	}
}
