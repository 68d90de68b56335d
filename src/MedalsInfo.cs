/*
 * Medal counter label. count formats against maxCount, while SetCount formats against a given
 * maximum; with the default format, 3 and 5 give "3/5".
 */
using UnityEngine;

public class MedalsInfo : UIContainer
{
	
	public UIText label;
	public UIView icon;
	
	public string format = "{0}/{1}";
	public int maxCount = 1;
	
	public int count {
		set {label.text = string.Format(format, value, maxCount);}
	}
	
	public void SetCount(int value, int maxValue) {
		label.text = string.Format(format, value, maxValue);
	}
}
