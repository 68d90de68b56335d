/*
 * Steps a material's texture offset through a sprite-sheet grid about speed times per second. It
 * uses real time, so it keeps running when the time scale is zero.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour {
	public float speed = 1;
	public Vector2 offset = Vector2.one;
	public Material material;
	private int frames;
	private int cols;
	private int rows;
	private int frame = 0;
	private float lastTime;
	private float timer;
	
	void Start () {
		cols = (int)(1f / offset.x);
		rows = (int)(1f / offset.y);	
		frames = cols * rows;
		SetFrame(frame);
	}
	
	void Update () {
		float deltaTime = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		timer += deltaTime * speed;
		if (timer >= 1f) {
			timer = 0;
			SetFrame(++frame);
		}
	}
	
	private void SetFrame (int value) {
		// Example: offset (0.25, 0.5) gives 4 columns and 2 rows; frame 13 wraps to 5, column 1,
		// row 1, offset (0.25, 0.5).
		value %= frames;
		int col = value % cols;
		int row = value / cols;
		material.mainTextureOffset = new Vector2(col * (offset.x), row * (offset.y));
	}

    void OnApplicationPause(bool pause) {
        if (!pause) {
		    // Restarting the clock on resume keeps the paused time from counting as one long
		    // frame.
		    lastTime = Time.realtimeSinceStartup;
        }
    }
}
