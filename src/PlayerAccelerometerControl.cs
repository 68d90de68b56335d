/*
 * Flies the plane by tilt, with the HUD fire and bomb buttons shooting and dropping bombs. Init
 * enables the accelerometer and the buttons for a plane; Release clears the plane and disables
 * them.
 */
using UnityEngine;

public class PlayerAccelerometerControl : PlayerControl
{
	public Accelerometer accelerometer;

	public float sensitivity = 0.06f;

	public KeyCode up;
	public KeyCode down;
	public KeyCode fire;
	public KeyCode bomb;

	private Airplane plane;
	
	private HUD hud;

	void Start() {
		hud = HUD.Find();

		if(hud != null) {
			hud.fireButton.onPressed += OnFireButtonPressed;
			hud.bombButton.onClicked += OnBombButtonClicked;
		}
	}

	void Update() {
		if(plane != null) {
			float dY = accelerometer.acceleration.y;

			Debug.Log(dY);

			// The accelerometer's y value times sensitivity, clamped to -1..1, becomes a downward
			// move: y 5 gives 0.3 down, and a negative y moves up.
			plane.Move(Vector3.down * Mathf.Clamp(dY * sensitivity, -1, 1));
		}
	}

	public override void Init(Airplane airplane) {
		plane = airplane;

		accelerometer.enabled = true;

		if(hud != null) {
			this.hud.fireButton.disable = false;
			this.hud.bombButton.disable = false;
		}
	}

	public override void Release() {
		plane = null;
		accelerometer.enabled = false;

		if(hud != null) {
			this.hud.fireButton.disable = true;
			this.hud.bombButton.disable = true;
		}
	}

	void OnBombButtonClicked(UIButton button) {
		if(plane != null) {
			plane.DropBomb();
		}
	}

	void OnFireButtonPressed(UIRepeatButton button) {
		if(plane != null) {
			plane.Fire();
		}
	}
}
