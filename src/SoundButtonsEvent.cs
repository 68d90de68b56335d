using UnityEngine;

/// <summary>
/// Plays the button-click sound whenever one of the listed buttons gains focus.
/// </summary>
public class SoundButtonsEvent : MonoBehaviour 
{
	public UIButton[] buttons;
	
	// Use this for initialization
	void Start () 
	{
		for(int i = 0; i < buttons.Length; ++i)
		{
			UIButton button = buttons[i];

			button.onFocused += OnButtonFocused;
		}
	}
	
	private void OnButtonFocused(UIButton button)
	{
        SoundManager.PlayButtonClick(true);
	}
}
