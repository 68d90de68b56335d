using UnityEngine;

/// <summary>
/// A bar of steps showing one parameter's value, e.g. a plane's armor.
/// </summary>
public class UIParamBar : UIElement
{
	public int value {
		get; private set;
	}

	public void SetValue(int value) {
		this.value = value;
	}
}
