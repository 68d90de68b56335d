using UnityEngine;

/// <summary>
/// A mission button's look: its title and the medals won, shown on its label and medal indicator
/// where it has them.
/// </summary>
public class UIMissionButtonView : UIView
{
	public UIText titleLabel;
	public UIIndicator medals;

	public string title {
		set {
			if (titleLabel != null)
				titleLabel.text = value;
		}
	}

	public int medalCount {
		set {
			if (medals != null)
				medals.SetState(value);
		}
	}
}
