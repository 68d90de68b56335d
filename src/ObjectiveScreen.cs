using System;
using UnityEngine;

/// <summary>
/// Mission briefing: title, objective text and image. The start button closes it and raises
/// onStarted.
/// </summary>
public class ObjectiveScreen : ObjectiveInfo {
	const string TAG = "ObjectiveScreen";

	public UIText titleLabel;
	public UIButton startButton;

	public event Action<ObjectiveScreen> onStarted;

	public string title {
		set { titleLabel.text = value; }
	}

	public static ObjectiveScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return gameObject != null ? gameObject.GetComponent<ObjectiveScreen>() : null;
	}

	void Start() {
		startButton.onClicked += (button) => {
			UIStatesController root = rootControler as UIStatesController;
			root.Back();
			if (onStarted != null)
				onStarted(this);
		};
	}

	public void Show() {
		UIStatesController root = rootControler as UIStatesController;
		root.Show(TAG);
	}
}
