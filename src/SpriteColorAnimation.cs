/*
 * Fades the sprite from firstColor to secondColor over time seconds, then restarts or hides it. At
 * Start, playAtStart picks between playing and hiding.
 */
using UnityEngine;

public class SpriteColorAnimation : SpriteAnimation
{
	public Color firstColor;
	public Color secondColor;
	public float time;
	public bool loop;
	public bool playAtStart;

	private float timer;
	private bool playing;

	private void Start()
	{
		if(playAtStart) {
			Play();
		}else {
			Stop();
		}
	}

	private void FixedUpdate()
	{
		if(playing) {
			if(timer > time) {
				if(loop) {
					timer = 0;
				}else {
					Stop();
				}
			}else {
				// The timer advances before the lerp, so the last step can pass time, and
				// Color.Lerp clamps t at 1.
				timer += Time.deltaTime;
				sprite.SetColor(Color.Lerp(firstColor, secondColor, timer / time));
			}
		}
	}

	public override void Play()
	{
		playing = true;
		timer = 0;
		sprite.SetVisibility(true);
		sprite.SetColor(firstColor);
	}

	public override void Stop()
	{
		sprite.SetVisibility(false);
		playing = false;
	}
}
