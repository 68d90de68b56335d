using UnityEngine;

/// <summary>
/// Shows one of several states: the view of the current state, none of the others.
/// </summary>
public class UIIndicator : UIElement
{
	public UIView[] stateViews = new UIView[0];

	/// <summary>
	/// A state with no view of its own hides them all.
	/// </summary>
	public void SetState(int value) {
		for (int i = 0; i < stateViews.Length; i++) {
			stateViews[i].show = i == value;
		}
	}
}
