/*
 * Shows a timed achievement popup. The static Show finds the tagged dialog object and routes the
 * text through its queueing controller when one is attached; otherwise it shows the text directly.
 * Show starts the timer and the animation, the timer's timeout calls Hide, and Hide raises
 * onHidden so a listener can show the next message.
 */
using System;
using UnityEngine;

public class AchievementDialog : UIController
{
	private const string TAG = "AchievementDialog";
	
	public UIText label;
	public Timer timer;
	
	public UIAnimationClip animationClip;
	
	public float autoRemoveTime = 1f;
	
	public event Action<AchievementDialog> onHidden;
	
	public string text {
		set { label.text = value; }
	}
	
	public static void Show(string text) {
		GameObject g = GameObject.FindWithTag(TAG);
		if (g != null) {
			AchievementDialogController d = g.GetComponent<AchievementDialogController>();
			if (d != null)
				d.ShowDialog(text);
			else {
				AchievementDialog t = g.GetComponent<AchievementDialog>();
				t.text = text;
				t.Show ();
			}
		}
	}
	
	void Start() {
		timer.onTimeUp += delegate {
			Hide();
		};
	}
	
	public void Show() {
		show = true;
		timer.SetTime(autoRemoveTime);
		if (animationClip != null)
			animationClip.Play();
	}
	
	public void Hide() {
		if (animationClip != null)
			animationClip.Stop();
		show = false;
		if (onHidden != null) onHidden(this);
	}
}
