/*
 * Credits screen that is found by type and shown by switching the root UIStatesController to the
 * "Credits" state.
 */
using UnityEngine;

public class Credits : UIController
{
	public UIButton exitButton;
	
	public static Credits Find() {
		return Object.FindObjectOfType( typeof(Credits) ) as Credits;
	}
	
	public void Show() {
		UIStatesController statecontroller = rootControler as UIStatesController;
		statecontroller.Show("Credits");
	}
}
