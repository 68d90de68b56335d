/*
 * Base for mission scoring: subclasses must decide the status, and the text and point queries
 * default to empty strings and zero.
 */
using UnityEngine;

public abstract class MissionResult : MonoBehaviour {
	
	public abstract MissionData.Status		GetMissionStatus ();
	
	public virtual string 		GetPointsText () { return string.Empty; }
	public virtual string 		GetBonusText () { return string.Empty; }
	public virtual string 		GetTotalPointsText () { return string.Empty; }
	public virtual string 		GetTipText () { return string.Empty; }
	
	public virtual int 			GetPoints () { return 0; }
}
