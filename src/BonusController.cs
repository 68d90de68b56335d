/*
 * Server-side spawner for network bonuses; only the server keeps this enabled. While fewer than
 * bonusMaxLimit are live, it spawns a random MPBonus every cooldown seconds. Each bonus's
 * onRemoved lowers the count and unsubscribes the handler.
 */
using UnityEngine;

public class BonusController : MonoBehaviour {

    public SpawnArea spawnArea;
    public MPBonus[] bonuses;
    public float cooldown;
    public int bonusMaxLimit;

    private float timer;

    public int bonusLimit { get; private set; }

    void Start() {
        this.enabled = Network.isServer;
    }

    void FixedUpdate() {
        if (bonusLimit < bonusMaxLimit) {
            timer += Time.deltaTime;
            if (timer > cooldown) {
                timer = 0;
                Transform t = spawnArea.GetSpawnLocation();
                MPBonus bonus = bonuses[Random.Range(0, bonuses.Length)].Instantiate(t.position, t.rotation);
                bonus.onRemoved += OnBonusRemoved;
                ++bonusLimit;
            }
        }
    }

    void OnBonusRemoved(MPBonus bonus) {
        bonus.onRemoved -= OnBonusRemoved;
        --bonusLimit;
    }
}
