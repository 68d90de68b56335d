/*
 * Proximity trigger for a barrel. On enable it finds its fraction by tag once and, if
 * addToFraction is set, registers the barrel. When GetTick(DELAY) allows, it checks the fraction's
 * enemies in order. The first one matching targetMask within range is passed to mountCollision
 * with weaponID, and the barrel explodes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosionBarrel : AObject {
	
    private const int DELAY = 5;
    public Barrel barrel;
    public MountCollision mountCollision;
    public float range;
    public bool addToFraction;
    public int targetMask;
    public int weaponID;

    private Fraction fraction;
	
    void OnEnable() {
		if (fraction == null) {
			fraction = Fraction.Find(tag);
		}
		if (fraction != null && addToFraction) {
			fraction.AddUnit(barrel);
		}
    }
	
    void FixedUpdate() {
		if (fraction != null && GetTick(DELAY)) {
			List<Target> enemies = fraction.enemies;
			for (int i = 0; i < enemies.Count; ++i) {
				Target target = enemies[i];
				if (target.armor.CheckMask(targetMask)) {
					if (Utils.IsDistanceLow(target.position, position, range)) {
						mountCollision.Collide(target, position, weaponID);
						barrel.Explode();
						return;
					}
				}                
			}
		}
    }
	
	void OnDrawGizmosSelected() {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(position, range);
    }
}
