using UnityEngine;

/// <summary>
/// Shows a count of things left, e.g. bombs.
/// </summary>
public class UICountIndicator : UIElement
{
	public int count {
		get; private set;
	}

	public void SetCount(int value) {
		count = value;
	}
}
