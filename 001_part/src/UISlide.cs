using UnityEngine;

/// <summary>
/// Slides shown one at a time, each a view with what it holds.
/// </summary>
public class UISlide : UIElement
{
	public UIView[] slides = new UIView[0];

	public int slide {
		get; private set;
	}

	public void SetSlide(int index) {
		slide = index;
		for (int i = 0; i < slides.Length; i++) {
			slides[i].show = i == index;
		}
	}
}
