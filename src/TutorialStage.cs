/*
 * Base tutorial step: Init starts it and Complete notifies subscribers.
 */
using UnityEngine;

public class TutorialStage : MonoBehaviour {

	public virtual void Init () {}

	public event System.Action <TutorialStage> onCompleted;
	
	public void Complete () {
		if(onCompleted != null)
			onCompleted(this);
	}
}
