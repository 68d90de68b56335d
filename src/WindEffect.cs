using UnityEngine;

public class WindEffect : PlayerListener
{
	public Airplane playerAirplane;
	public AudioSource audioSource;
	/// <summary>
	/// Period of volume switching.
	/// RU: Период переключения громкости.
	/// </summary>
	public float time = 1;
	/// <summary>
	/// Smoothes volume values.
	/// RU: Сглаживание значения громкости.
	/// </summary>
	public float smooth = 1;
	/// <summary>
	/// Volume interval between minimum and maximum.
	/// RU: Интервал громкости между минимальным и максимальным значениями.
	/// </summary>
	public Interval volume;

	private float timer;
	private float lastTime;
	private float randomVolume;

	private void Start()
	{
		audioSource.volume = volume.min;
		randomVolume = volume.random;
		timer = 0;
		// Without a Player in the scene, the plane only comes from the inspector field.
		Player player = Player.Find();
		if(player != null) {
			player.AddListener(this);
		}
	}

	private void Update()
	{
		float delta = Time.deltaTime;
		// With no plane, or while the game is paused and deltaTime is 0, the volume fades out on
		// real time, so the fade still runs during a pause.
		if(playerAirplane == null || delta == 0) {
			delta = Time.realtimeSinceStartup - lastTime;
			audioSource.volume = Utils.Lerp(audioSource.volume, 0, smooth * delta);
			lastTime = Time.realtimeSinceStartup;
		}else {
			audioSource.volume = Utils.Lerp(audioSource.volume, randomVolume, smooth * Time.deltaTime);
			if((timer += delta) > time) {
				randomVolume = volume.random;
				timer = 0;
			}
		}
	}

	/// <summary>
	/// The Player hands the controlled plane over here. Update keeps fading out for as long as this
	/// stays null.
	/// </summary>
	public override void OnUnitSet(Airplane plane)
	{
		this.playerAirplane = plane;
	}
}
