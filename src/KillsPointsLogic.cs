/*
 * Counts kills among the units produced by the spawners after Init and pays a flat amount per kill
 * as the end bonus.
 */
using UnityEngine;

public class KillsPointsLogic : PointsLogicElement {
	
	public UnitSpawner[] unitSpawners;
	
	public int		points;
	
	private FragsController fragsController;
	private int kills;
	
	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init(pointsLogicDelegate);
		foreach(UnitSpawner unitSpawner in unitSpawners) {
			unitSpawner.onUnitSpawned += OnUnitSpawned;
		}
	}
	
	public override int GetBonusPoints () {
	    // Points 20 with 7 kills gives 140.
	    return points * kills;
	}
	public override string GetBonusText () {
    	return string.Format("Kills bonus : {0}", GetBonusPoints());
	}
	
	void OnUnitSpawned (Target target) {
		target.onDestroyed += OnTargetDestroyed;
	}
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		kills++;
	}
}
