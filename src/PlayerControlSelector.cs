/*
 * Cycles the stored player control type on each switch click and mirrors it on the indicator; with
 * three controls, type 2 wraps to 0.
 */
using UnityEngine;

public class PlayerControlSelector : UIController
{
	public UIButton switchButton;
	public UIIndicator indicator;
	
	void Start ()
	{
		switchButton.onClicked += OnSwitchButtonClicked;
		indicator.SetState(PlayerControlController.playerControlType);
	}
	
	void OnSwitchButtonClicked (UIButton obj)
	{
		int value = (PlayerControlController.playerControlType + 1) % PlayerControlController.controlCount;
		PlayerControlController.playerControlType = value;
		
		indicator.SetState(value);
	}
}
