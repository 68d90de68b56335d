/*
 * Pays for speed: time accumulated in FixedUpdate takes pointsRate per second off in steps of 100.
 * For example, 25 seconds at rate 10 costs 200 and leaves 800.
 */
using UnityEngine;

public class TimePointsLogic : PointsLogicElement {

	private float timer;

	public int		maxPoints = 1000;
	public int		pointsRate = 10;
	
	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init (pointsLogicDelegate);
	}
	
	void FixedUpdate () {
		timer += Time.deltaTime;
	}
	
	public override int GetBonusPoints () {
		int points = (int)(timer * pointsRate / 100) * 100;
		return Mathf.Clamp(maxPoints - points, 0, maxPoints);
	}
}
