/*
 * Base for AI commanders: gives juniors attack and safe points relative to a position, plus the
 * current enemy list.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Commander : MonoBehaviour {
    public abstract Vector3 GetAttackPoint(Vector3 point);
    public abstract Vector3 GetSafePoint(Vector3 point);
    public abstract List<Target> GetEnemies();
}
