/*
 * Flies the plane with on-screen HUD buttons. Holding up or down moves the plane that way, and
 * releasing either stops it. Fire shoots and checks overheat, and bomb drops a bomb. Init attaches
 * a plane and enables the buttons, Release detaches it and disables them, and every handler
 * ignores input while no plane is set.
 */
using UnityEngine;

public class PlayerJoystickControl : PlayerControl
{
	public KeyCode up;
	public KeyCode down;
	public KeyCode fire;
	public KeyCode bomb;

	private Airplane plane;

	private HUD hud;

	void Start() {
		hud = HUD.Find();

		if(hud != null) {
			hud.upButton.onPressed += OnUpButtonPressed;
			// Both direction buttons share one release handler, which sets the move to zero.
			hud.upButton.onReleased += OnButtonReleased;

			hud.downButton.onPressed += OnDownButtonPressed;
			hud.downButton.onReleased += OnButtonReleased;

			hud.fireButton.onPressed += OnFireButtonPressed;

			hud.bombButton.onClicked += OnBombButtonClicked;
		}
	}

	public override void Init(Airplane plane) {
		this.plane = plane;

		if(hud != null) {
			this.hud.upButton.disable = false;
			this.hud.downButton.disable = false;
			this.hud.fireButton.disable = false;
			this.hud.bombButton.disable = false;
		}
	}

	public override void Release() {
		plane = null;

		if(hud != null) {
			this.hud.upButton.disable = true;
			this.hud.downButton.disable = true;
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

			NotifyOverheat();
		}
	}

	void OnButtonReleased(UIRepeatButton button) {
		if(plane != null) {
			plane.Move(Vector3.zero);
		}
	}

	void OnUpButtonPressed(UIRepeatButton button) {
		if(plane != null) {
			plane.Move(Vector3.up);
		}
	}

	void OnDownButtonPressed(UIRepeatButton button) {
		if(plane != null) {
			plane.Move(Vector3.down);
		}
	}

	void NotifyOverheat() {
		// Overheat above 1 plays the overheat sound.
		if(plane.machineGun.overheat > 1f)
			SoundManager.PlayOverheat(false);
	}
}
