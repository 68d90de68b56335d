/*
 * Text bar whose label color fades from highlightColor back to defaultColor after SetHighlight,
 * stepped in FixedUpdate.
 */
using UnityEngine;

public class InfoBar : UIController
{
	private const string TAG = "InfoBar";
	
	public UIView iconView;
	public UIText textLabel;
	public Color defaultColor;
	public Color highlightColor;
	
	float timer;
	float time;
	
	public string text {
		set { textLabel.text = value; }
	}
	
	void FixedUpdate() {
		if (timer > 0f) {
			timer -= Time.deltaTime;
			// t = 1 - timer/time grows from 0 to 1; with time 2 and timer 1.5, t is 0.25.
			// Color.Lerp clamps t, so the final step lands on defaultColor.
			textLabel.color = Color.Lerp(highlightColor, defaultColor, 1f - timer / time);
		}
	}

	public static InfoBar Find() {
		GameObject g = GameObject.FindWithTag(TAG);
		return g != null ? g.GetComponent<InfoBar>() : null;
	}
	
	public void Clear() {
		text = string.Empty;
	}

	/// <summary>
	/// Starts a fade of duration seconds. Zero or less leaves the label at highlightColor.
	/// </summary>
	public void SetHighlight(float duration) {
		time = duration;
		timer = duration;
		textLabel.color = highlightColor;
	}
}
