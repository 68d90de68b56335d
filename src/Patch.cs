/*
 * Base for one-time data migrations that Boot applies in order at startup.
 */
using UnityEngine;

public abstract class Patch : MonoBehaviour {

    public abstract void Apply();

} // Patch
