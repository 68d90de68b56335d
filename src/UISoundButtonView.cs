using UnityEngine;

/// <summary>
/// The sound button's look: sound on or off.
/// </summary>
public class UISoundButtonView : UIView
{
	public bool isOn {
		get; private set;
	}

	public void SetState(bool on) {
		isOn = on;
	}
}
