/*
 * While a mission runs, spawns a random barrel prefab at a spawn-area location every cooldown
 * seconds, with at most barrelMaxLimit alive. barrelLimit counts live barrels: it rises on each
 * spawn and falls when a barrel's onDestroyed fires. The handler then unsubscribes so a reused
 * barrel is not counted twice.
 */
using UnityEngine;

public class BarrelSpawner : MonoBehaviour, MissionListener {
    public SpawnArea spawnArea;
    public Barrel[] barrels;
    public bool autoSpawn = true;
    public float cooldown = 10;
    public int barrelMaxLimit = 1;
    public bool deactivate = true;

    private float timer;

    public int barrelLimit { get; private set; }

    void FixedUpdate() {
        if (autoSpawn && !deactivate && barrelLimit < barrelMaxLimit) {
            timer += Time.deltaTime;
            if (timer > cooldown) {
                timer = 0;
                SpawnBarrel();
            }
        }
    }

    /// <summary>
    /// Called directly, this ignores deactivate and barrelMaxLimit; only FixedUpdate checks them.
    /// </summary>
    public void SpawnBarrel() {
        Transform t = spawnArea.GetSpawnLocation();
        Barrel barrel = barrels[Random.Range(0, barrels.Length)].Instantiate(t.position, t.rotation);
        barrel.onDestroyed += OnBarrelDestroyed;
        ++barrelLimit;
    }

    void OnBarrelDestroyed(Target barrel) {
        barrel.onDestroyed -= OnBarrelDestroyed;
        --barrelLimit;
    }

    public void MissionStarted() {
        deactivate = false;
    }

    public void MissionFinished() {
        deactivate = true;
    }
}
