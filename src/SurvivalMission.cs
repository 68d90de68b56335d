/*
 * Completes once every spawner has reported finishing and fails once every defended target is
 * destroyed. Each handler detaches and removes the reporter, so the list counts track what
 * remains.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurvivalMission : Mission {

	public List<MissionUnitSpawner>	spawners;
	public List<Target>				defenceTargets;	
	
	void Start () {
		foreach(MissionUnitSpawner spawner in spawners) {
			spawner.onFinished += OnSpawnerFinished;
		}
		foreach(Target target in defenceTargets) {
			target.onDestroyed += OnTargetDestroyed;	
		}
	}
	
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		defenceTargets.Remove(target);
		if(defenceTargets.Count <= 0) {
			Fail();
		}
	}
	void OnSpawnerFinished (MissionUnitSpawner spawner) {
		spawner.onFinished -= OnSpawnerFinished;
		spawners.Remove(spawner);
		if(spawners.Count <= 0) {
			Complete();
		}
	}
}
