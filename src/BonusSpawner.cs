/*
 * While a mission runs and autoSpawn is set, spawns a random single-player bonus every cooldown
 * seconds, up to bonusMaxLimit live ones. Each spawn is counted and announced through
 * onBonusSpawned, and removal lowers the count.
 */
using UnityEngine;

public class BonusSpawner : MonoBehaviour, MissionListener {
    public SpawnArea spawnArea;
    public Bonus[] bonuses;
    public bool autoSpawn = true;
    public float cooldown = 10;
    public int bonusMaxLimit = 1;
    public bool deactivate = true;

    private float timer;

    public int bonusLimit { get; private set; }

    void FixedUpdate() {
        if (autoSpawn && !deactivate && bonusLimit < bonusMaxLimit) {
            timer += Time.deltaTime;
            if (timer > cooldown) {
                timer = 0;
                SpawnBonus();
            }
        }
    }

    /// <summary>
    /// Wave triggers call this directly; it checks neither deactivate nor bonusMaxLimit.
    /// </summary>
    public void SpawnBonus() {
        Transform t = spawnArea.GetSpawnLocation();
        Bonus bonus = bonuses[Random.Range(0, bonuses.Length)].Instantiate(t.position, t.rotation);
        bonus.onRemoved += OnBonusRemoved;
        ++bonusLimit;
        if (onBonusSpawned != null) {
            onBonusSpawned(this, bonus);
        }
    }
    
    public event System.Action<BonusSpawner, Bonus> onBonusSpawned;
    
    public void MissionStarted() {
        deactivate = false;
    }

    public void MissionFinished() {
        deactivate = true;
    }
    
    void OnBonusRemoved(Bonus bonus) {
        bonus.onRemoved -= OnBonusRemoved;
        --bonusLimit;
    }
}
