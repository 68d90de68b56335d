/*
 * Title-and-text dialog that is toggled directly through its view rather than through a state
 * controller. The close button and an Escape press-and-release both call Close, which raises
 * onClosed before hiding.
 */
using System;
using UnityEngine;

public class InfoDialog : UIController
{
	private const string TAG = "InfoDialog";
	
	bool isFocused;
	
	public UIText titleText;
	public UIText dialogText;
	public UIButton closeButton;
	
	/// <summary>
	/// Fills both texts and shows the tagged dialog, returning it for onClosed subscription, or
	/// null when no tagged object exists.
	/// </summary>
	public static InfoDialog Show(string title, string text) {
		GameObject g = GameObject.FindWithTag(TAG);
		if (g != null) {
			InfoDialog d = g.GetComponent<InfoDialog>();
			d.titleText.text = title;
			d.dialogText.text = text;
			d.Show();
			return d;
		}
		return null;
	}
	
	void Start() {
		closeButton.onClicked += OnCloseButtonClicked;
	}
	
	void OnCloseButtonClicked (UIButton button)
	{
		Close();
	}
	
	public void Show() {
		view.show = true;
	}
	
	public void Close() {
		if (onClosed != null) onClosed(this);
		view.show = false;
	}
	
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Close();
			}
		}
	}
	
	
	public event Action<InfoDialog> onClosed;
}
