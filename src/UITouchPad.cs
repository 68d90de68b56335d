using System;
using UnityEngine;

/// <summary>
/// An area that takes a touch beginning on it and reports each move of it, in screen pixels.
/// </summary>
public class UITouchPad : UIElement
{
	public event Action<UITouchPad, Vector2> onTouchMoved;

	public override bool SetEvent(UITouch touch) {
		if (touch.phase == TouchPhase.Moved && onTouchMoved != null)
			onTouchMoved(this, touch.delta);
		return true;
	}
}
