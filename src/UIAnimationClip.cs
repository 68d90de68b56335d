using UnityEngine;

/// <summary>
/// A UI animation, e.g. a warning or a hint at a button: its view is seen, blinking, only while the
/// clip plays. The blink runs on real time, so it goes on during pause.
/// </summary>
public class UIAnimationClip : AObject
{
	public UIView view;

	public bool isPlaying {
		get; private set;
	}

	void Start() {
		if (!isPlaying && view != null)
			view.show = false;
	}

	public void Play() {
		isPlaying = true;
		if (view != null) {
			view.show = true;
			view.Blink(true);
		}
	}

	public void Stop() {
		isPlaying = false;
		if (view != null) {
			view.Blink(false);
			view.show = false;
		}
	}
}
