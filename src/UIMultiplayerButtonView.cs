using UnityEngine;

/// <summary>
/// A multiplayer scenario button's look: its title, shown on its label where it has one.
/// </summary>
public class UIMultiplayerButtonView : UIView
{
	public UIText titleLabel;

	public string title {
		set {
			if (titleLabel != null)
				titleLabel.text = value;
		}
	}
}
