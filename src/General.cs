/*
 * Commander that hooks its unit spawners. Each spawned unit joins the fraction, and the unit's
 * Junior, if any, gets this General as its commander. Attack and safe points come from the two
 * control points; enemies are the fraction's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class General : Commander {
    public Fraction fraction;
    public UnitSpawner[] unitSpawners;
    public ControlPoint attackPoint;
    public ControlPoint safePoint;

    void Start() {
        foreach (UnitSpawner spawner in unitSpawners) {
            spawner.onUnitSpawned += OnUnitSpawned;
        }
    }
    
    public override Vector3 GetAttackPoint(Vector3 point) {
        return attackPoint.GetPoint(point);
    }
    
    public override Vector3 GetSafePoint(Vector3 point) {
        return safePoint.GetPoint(point);
    }
    
    public override List<Target> GetEnemies() {
        return fraction.enemies;
    }
    
    private void OnUnitSpawned(Target unit) {
        Junior junior = unit.GetComponentInChildren<Junior>();
        if (junior != null) {
            junior.InitComander(this);
        }
        fraction.AddUnit(unit);
    }
}
