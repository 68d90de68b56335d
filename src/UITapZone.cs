using System;
using UnityEngine;

/// <summary>
/// An area with no look of its own that reports a tap: a touch that begins and ends on it.
/// </summary>
public class UITapZone : UIElement
{
	public event Action<UITapZone> onTap;

	bool pressed;

	public override bool SetEvent(UITouch touch) {
		switch (touch.phase) {
		case TouchPhase.Began:
			pressed = true;
			return true;
		case TouchPhase.Ended:
			bool wasPressed = pressed;
			pressed = false;
			if (wasPressed && Contains(touch.ray) && onTap != null) onTap(this);
			return true;
		case TouchPhase.Canceled:
			pressed = false;
			return true;
		}
		return pressed;
	}
}
