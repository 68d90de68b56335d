/*
 * Base mission that raises completion or failure events to subscribers; current looks the mission
 * up in the scene on each access.
 */
using UnityEngine;

public class Mission : MonoBehaviour {

	public static Mission current {
		get {
			return FindObjectOfType(typeof(Mission)) as Mission;
		}
	}

	public event System.Action <Mission> onCompleted;
	public event System.Action <Mission> onFailed;
	
	public virtual void Complete () {
		if(onCompleted != null)
			onCompleted(this);
	}
	public virtual void Fail () {
		if(onFailed != null)
			onFailed(this);
	}

}
