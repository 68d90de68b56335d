/*
 * Plane stats panel that sets the name label and the armor, speed and attack bars in one call.
 */
using UnityEngine;

public class PlaneParams : UIContainer
{
	public UIParamBar armorBar;
	public UIParamBar speedBar;
	public UIParamBar attackBar;
	
	public UIText planeNameLabel;
	
	public void SetParams(string planeName, int armor, int speed, int attack) {
		planeNameLabel.text = planeName;
		armorBar.SetValue(armor);
		speedBar.SetValue(speed);
		attackBar.SetValue(attack);
	}
}
