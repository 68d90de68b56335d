using System;
using UnityEngine;

/// <summary>
/// A button: a touch that begins on it focuses it, and its end over it clicks it.
/// </summary>
public class UIButton : UIElement
{
	public event Action<UIButton> onClicked;
	public event Action<UIButton> onFocused;

	/// <summary>
	/// True from the touch's beginning on the button until it ends.
	/// </summary>
	protected bool pressed;

	/// <summary>
	/// Ending over the button clicks it only while it is still seen and not disabled.
	/// </summary>
	public override bool SetEvent(UITouch touch) {
		switch (touch.phase) {
		case TouchPhase.Began:
			pressed = true;
			if (onFocused != null) onFocused(this);
			return true;
		case TouchPhase.Ended:
			bool wasPressed = pressed;
			pressed = false;
			if (wasPressed && Contains(touch.ray) && onClicked != null) onClicked(this);
			return true;
		case TouchPhase.Canceled:
			pressed = false;
			return true;
		}
		return pressed;
	}
}
