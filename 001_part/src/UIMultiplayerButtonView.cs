using UnityEngine;

/// <summary>
/// A multiplayer scenario button's look: its title, shown on its label where it has one.
/// </summary>
public class UIMultiplayerButtonView : UIView
{
	public UIText titleLabel;

	string titleText = string.Empty;

	public string title {
		get {return titleText;}
		set {
			titleText = value;
			if (titleLabel != null)
				titleLabel.text = value;
		}
	}
}
