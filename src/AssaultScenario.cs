/*
 * Ends the scenario when one side has lost all its targets. When the last enemy target is
 * destroyed, Victory is scheduled; when the last player target is destroyed, Defeat is scheduled.
 * Both are called by name through Invoke after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssaultScenario : Scenario
{
	/// <summary>
	/// Seconds between the last loss and the outcome call.
	/// </summary>
	private const float DELAY = 3.0f;
	
	public List<Target> playerTargets;
	
	public List<Target> enemyTargets;
	
	void Start() {
		foreach(Target item in playerTargets) {
			item.onDestroyed += OnPlayerTargetonDestroyed;
		}
		
		foreach(Target item in enemyTargets) {
			item.onDestroyed += OnEmenyTargetonDestroyed;
		}
	}

	void OnEmenyTargetonDestroyed(Target target) {
		target.onDestroyed -= OnEmenyTargetonDestroyed;

		enemyTargets.Remove(target);
		
		if(enemyTargets.Count == 0) {
			Invoke("Victory", DELAY);
		}
	}

	void OnPlayerTargetonDestroyed(Target target) {
		target.onDestroyed -= OnPlayerTargetonDestroyed;

		playerTargets.Remove(target);

		if(playerTargets.Count == 0) {
			Invoke("Defeat", DELAY);
		}
	}
}
