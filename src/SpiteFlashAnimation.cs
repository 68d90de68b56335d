/*
 * Plays a sprite-sheet flash once. Offset is one frame's UV size, which gives cols×rows frames
 * spread over time seconds, and then the sprite is hidden.
 */
using UnityEngine;

public class SpiteFlashAnimation : SpriteAnimation
{
	public float time;
	public Vector2 offset;

	private float timer;
	private bool playing;
	private int frames;
	private int cols, rows;

	private void Start()
	{
		cols = (int)(1 / offset.x);
		rows = (int)(1 / offset.y);
		frames = cols * rows;
		Stop();
		SetFrame(0);
	}

	private void FixedUpdate()
	{
		if(playing) {
			if(timer > time) {
				Stop();
			}else {
				// The frame is taken before the timer advances. With offset 0.25×0.5 there are 8
				// frames, and timer 0.5 of time 1 gives frame 4.
				int frame = (int)(timer / time * frames);
				timer += Time.deltaTime;
				SetFrame(frame);
			}
		}
	}

	public override void Play()
	{
		playing = true;
		timer = 0;
		sprite.SetVisibility(true);
	}

	public override void Stop()
	{
		sprite.SetVisibility(false);
		playing = false;
	}

	private void SetFrame(int value)
	{
		int frameIndex = value % frames;
		int x = frameIndex % cols;
		// Frames count from the top row, while UV y grows upward.
		int y = rows - (frameIndex / cols) - 1;
		Rect rect = new Rect(offset.x * x, offset.y * y, offset.x, offset.y);
		sprite.UpdateUV(rect);
	}
}
