/*
 * Dialog announcing a plane. Show loads the picture and name for the plane type and switches the
 * root UIStatesController to this state. Select and cancel call Close, which only raises onClosed
 * with the choice and leaves any state change to the listener.
 */
using System;
using UnityEngine;

public class NewPlaneDialog : UIController
{
	private const string TAG = "NewPlaneDialog";
	
	public UIText title;
	public UIButton selectButton;
	public UIButton cancelButton;
	
	public UIView picture;
	
	public string[] paths;
	
	public string[] names;
		
	public event Action<NewPlaneDialog, bool> onClosed;		
	
	public static NewPlaneDialog Show(int planeType) {
		GameObject g = GameObject.FindWithTag(TAG);
		if (g != null) {
			NewPlaneDialog d = g.GetComponent<NewPlaneDialog>();
			d.LoadPicture(planeType);
			d.Show();
			return d;
		}
		return null;
	}
	
	void Start() {
		selectButton.onClicked += delegate{
			Close(true);
		};
		
		cancelButton.onClicked += delegate{
			Close(false);
		};
	}
	
	public void Show() {
		UIStatesController s = rootControler as UIStatesController;
		s.Show(TAG);
	}
	
	public void Close(bool selected) {
		if (onClosed != null) onClosed(this, selected);
	}
	
	/// <summary>
	/// Each array is bounds-checked separately, so a missing entry leaves the previous picture or
	/// title in place.
	/// </summary>
	public void LoadPicture(int index) {
		if (index < paths.Length) {
			picture.texture = Resources.Load(paths[index], typeof(Texture)) as Texture;
		}
		
		if (index < names.Length) {
			title.text = names[index];
		}
	}
}
