/*
 * AI helper that drops one bomb per step when the launcher is ready and an enemy matching unitMask
 * is near, along z, a point advance units ahead.
 */
using UnityEngine;

public class Bombardier : Junior {
    private const int DELAY = 20;
    public Airship airship;
    public int unitMask;
    public float advance = 1;
    public float range = 0.5f;

    void FixedUpdate() {
        if (airship.bombLauncher.ready) {
            Vector3 aimPoint = position + forward * advance;
            foreach (Target target in commander.GetEnemies()) {
                if (target.armor.CheckMask(unitMask)) {
                    // Example: position z 0, forward z 1, advance 1 puts the aim at z 1; an enemy
                    // at z 1.3 is 0.3 away, under range 0.5, so a bomb drops.
                    float distance = Mathf.Abs(aimPoint.z - target.position.z);
                    if (distance < range) {
                        airship.DropBomb();
                        break;
                    }
                }
            }
        }
    }
}
