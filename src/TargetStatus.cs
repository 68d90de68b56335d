/*
 * Shows the target's remaining armor rate on a progress bar after each hit and hides the bar once
 * the rate reaches zero; hits before Start subscribes aren't shown.
 */
using UnityEngine;

public class TargetStatus : MonoBehaviour
{	
	public Target target;
	public ProgressBar progressBar;
	
	void Start()
	{
		target.onHit += OnTargetHit;
	}
	
	void OnTargetHit (Target target, Damage damage) 
	{
		if(target.armorRate > 0f)
		{
			progressBar.SetProgress(target.armorRate);
		}
		else
			progressBar.show = false;
	}
}
