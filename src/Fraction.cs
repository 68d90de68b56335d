using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One side of the fight, found by the side's tag. Its units are the enemies of every other
/// fraction in the scene; a destroyed unit leaves all the lists.
/// </summary>
public class Fraction : MonoBehaviour {
	List<Target> unitList = new List<Target>();
	List<Target> enemyList = new List<Target>();

	public List<Target> units {
		get {return unitList;}
	}

	public List<Target> enemies {
		get {return enemyList;}
	}

	/// <summary>
	/// The fraction on an object with this tag, or null.
	/// </summary>
	public static Fraction Find(string tag) {
		foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag(tag)) {
			Fraction fraction = gameObject.GetComponent<Fraction>();
			if (fraction != null) {
				return fraction;
			}
		}
		return null;
	}

	/// <summary>
	/// A unit already in the list is not added again, so pooled units may register on each enable.
	/// </summary>
	public void AddUnit(Target unit) {
		if (!unitList.Contains(unit)) {
			unitList.Add(unit);
			unit.onDestroyed += OnUnitDestroyed;
			foreach (Fraction fraction in FindObjectsOfType(typeof(Fraction))) {
				if (fraction != this) {
					fraction.enemyList.Add(unit);
				}
			}
		}
	}

	void OnUnitDestroyed(Target unit) {
		unit.onDestroyed -= OnUnitDestroyed;
		unitList.Remove(unit);
		foreach (Fraction fraction in FindObjectsOfType(typeof(Fraction))) {
			fraction.enemyList.Remove(unit);
		}
	}
}
