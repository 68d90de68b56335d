/*
 * Completes the mission when the last listed target is destroyed and fails it when the last ally
 * is gone. Destroyed objects are removed from their list, which is what the count checks rely on.
 */
using UnityEngine;
using System.Collections.Generic;

public class DestroyMission : Mission {

	public List<Target>		targets;		// objects to be destroyed
	public List<Target>		allies;			// objects must remain alive
	
	void Start () {
		foreach(Target target in targets) {
			target.onDestroyed += OnTargetDestroyed;
		}
		foreach(Target ally in allies) {
			ally.onDestroyed += OnAllyDestroyed;
		}
	}
	
	void OnAllyDestroyed(Target ally) {
		allies.Remove(ally);
		if(allies.Count <= 0) {
			Fail();
		}
	}
	void OnTargetDestroyed(Target target) {
		targets.Remove(target);
		if(targets.Count <= 0) {
			Complete();
		}
	}

}
