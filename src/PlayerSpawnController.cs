/*
 * A spawn controller whose Init does nothing; subclasses override it to drive spawning.
 */
using UnityEngine;

public class PlayerSpawnController : MonoBehaviour
{
    public virtual void Init(PlayerSpawner playerSpawner)
    {
    }
}
