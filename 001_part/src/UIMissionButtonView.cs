using UnityEngine;

/// <summary>
/// A mission button's look: its title and the medals won, shown on its label and medal indicator
/// where it has them.
/// </summary>
public class UIMissionButtonView : UIView
{
	public UIText titleLabel;
	public UIIndicator medals;

	string titleText = string.Empty;
	int medalValue;

	public string title {
		get {return titleText;}
		set {
			titleText = value;
			if (titleLabel != null)
				titleLabel.text = value;
		}
	}

	public int medalCount {
		get {return medalValue;}
		set {
			medalValue = value;
			if (medals != null)
				medals.SetState(value);
		}
	}
}
