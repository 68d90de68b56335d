using UnityEngine;

/// <summary>
/// An element that is either selected or not, e.g. one dot of a page indicator.
/// </summary>
public class UIToggle : UIElement
{
	public bool selected {
		get; private set;
	}

	public void SetSelect(bool value) {
		selected = value;
	}
}
