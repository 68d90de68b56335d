using UnityEngine;

/// <summary>
/// An achievement button's look: a completed one shows its title and icon, any other its progress.
/// The label and bar are used where the view has them.
/// </summary>
public class UIAchievementButtonView : UIView
{
	public UIText titleLabel;
	public UIProgressBar progressBar;

	public float progress {
		get; private set;
	}

	public void SetComplete(string title, Texture icon) {
		progress = 1f;
		texture = icon;
		if (titleLabel != null) {
			titleLabel.text = title;
			titleLabel.show = true;
		}
		if (progressBar != null)
			progressBar.show = false;
	}

	public void SetProgress(float progress) {
		this.progress = progress;
		if (titleLabel != null)
			titleLabel.show = false;
		if (progressBar != null) {
			progressBar.progress = progress;
			progressBar.show = true;
		}
	}
}
