/*
 * Yes/no dialog shown as a state of the root UIStatesController. Both buttons funnel into Close
 * with the answer, which raises onClosed and then goes back one state.
 */
using System;
using UnityEngine;

public class ConfirmDialog : UIController
{
	private const string TAG = "ConfirmDialog";
	
	public UIButton confirmButton;
	public UIButton cancelButton;
	public UIText dialogText;
	
	public event Action<ConfirmDialog, bool> onClosed;
	
	/// <summary>
	/// Returns the dialog so the caller can subscribe to onClosed, or null when no object carries
	/// the tag.
	/// </summary>
	public static ConfirmDialog Show(string text) {
		GameObject g = GameObject.FindWithTag(TAG);
		if (g != null) {
			ConfirmDialog d = g.GetComponent<ConfirmDialog>();
			d.dialogText.text = text;
			d.Show();
			return d;
		}
		return null;
	}
	
	void Start() {
		confirmButton.onClicked += OnConfirmButtonClicked;
		cancelButton.onClicked += OnCancelButtonClicked;
	}
	
	void OnCancelButtonClicked (UIButton button)
	{
		Close(false);
	}

	void OnConfirmButtonClicked (UIButton button)
	{
		Close(true);
	}
	
	public void Show() {
		UIStatesController s = rootControler as UIStatesController;
		s.Show(TAG);
	}
	
	public void Close(bool confirmed) {
		if (onClosed != null) onClosed(this, confirmed);
		UIStatesController s = rootControler as UIStatesController;
		s.Back();
	}
	
}
