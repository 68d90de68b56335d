using System;
using UnityEngine;

/// <summary>
/// A button that reports every frame while it is held, and once when it is let go. Hiding or
/// disabling it lets go of it.
/// </summary>
public class UIRepeatButton : UIButton
{
	public event Action<UIRepeatButton> onPressed;
	public event Action<UIRepeatButton> onReleased;

	public override bool SetEvent(UITouch touch) {
		bool wasPressed = pressed;
		bool taken = base.SetEvent(touch);
		if (wasPressed && !pressed)
			Release();
		return taken;
	}

	void Update() {
		if (pressed) {
			if (disable || !show) {
				pressed = false;
				Release();
			}
			else if (onPressed != null) {
				onPressed(this);
			}
		}
	}

	void Release() {
		if (onReleased != null) onReleased(this);
	}
}
