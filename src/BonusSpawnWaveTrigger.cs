/*
 * Spawns one bonus when a finished wave's index is listed in waves, so waves {1, 3} rewards only
 * the second and fourth waves.
 */
using System.Collections.Generic;
using UnityEngine;

public class BonusSpawnWaveTrigger : MonoBehaviour {
    public BonusSpawner bonusSpawner;
    public UnitWaveSpawner waveSpawner;
    public List<int> waves;

    void Start() {
        waveSpawner.onWaveFinished += OnWaveFinished;
    }

    private void OnWaveFinished(UnitWaveSpawner spawner, int waveIndex) {
        if (waves.Contains(waveIndex)) {
            bonusSpawner.SpawnBonus();
        }
    }
}
