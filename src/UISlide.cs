using UnityEngine;

/// <summary>
/// Slides shown one at a time, each a view with what it holds.
/// </summary>
public class UISlide : UIElement
{
	public UIView[] slides = new UIView[0];

	public void SetSlide(int index) {
		for (int i = 0; i < slides.Length; i++) {
			slides[i].show = i == index;
		}
	}
}
