/*
 * Drives a particle effect from the target's armor: emission is scaled by one minus the armor
 * rate, and the effect stops when that value reaches 1. OnEnable clears the effect and resyncs it,
 * and Start subscribes to armor updates.
 */
using UnityEngine;

public class DamageAnimation : MonoBehaviour
{
    public Target target;
    public ParticleSystem effect;
    public float scale = 2.0f;

    // Use this for initialization
    void OnEnable()
    {
        effect.Clear();
        SetRate(1.0f - target.armorRate);
    }

    void Start()
    {
        target.armor.onUpdated += OnArmorUpdated;
    }

    void OnArmorUpdated(Armor armor)
    {
        SetRate(1.0f - armor.rate);
    }

    void SetRate(float rate)
    {
        // Nothing changes while the effect's object is inactive.
        if (effect.gameObject.active)
        {
            if (rate < 1.0f)
            {
                effect.Play();
                // An armor rate of 0.25 gives a rate of 0.75, which becomes an emission of 1.5
                // with a scale of 2.
                effect.emissionRate = scale * rate;
            }
            else
            {
                effect.Stop();
            }
        }        
    }
}
