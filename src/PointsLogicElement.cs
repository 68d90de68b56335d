/*
 * Base for score contributors: Init stores the delegate that receives immediate points, and by
 * default nothing is added to the end bonus.
 */
using UnityEngine;

public class PointsLogicElement : MonoBehaviour {

	public PointsLogicDelegate	pointsLogicDelegate;

	public virtual void Init (PointsLogicDelegate pointsLogicDelegate) {
		this.pointsLogicDelegate = pointsLogicDelegate;
	}
	
	public virtual int GetBonusPoints () { return 0; }
	public virtual string GetBonusText () { return string.Empty; }
}
