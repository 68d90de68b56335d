/*
 * Spawns one bonus after every finished wave except the last; with 3 waves, only indices 0 and 1
 * give a bonus.
 */
using UnityEngine;

public class BonusSpawnTrigger : MonoBehaviour {
    public BonusSpawner bonusSpawner;
    public UnitWaveSpawner waveSpawner;

    void Start() {
        waveSpawner.onWaveFinished += (spawner, waveIndex) => {
            if (waveIndex < spawner.waves.Length - 1) {
                bonusSpawner.SpawnBonus();
            }
        };
    }
}
