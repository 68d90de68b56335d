/*
 * Gives points to players when the target this component watches is destroyed, by way of the
 * scene's FragsController. Each hit is reported by the target and recorded, keyed by
 * damage.weaponId. Without assist, only the last hit recorded since the previous physics step gets
 * the full bonus. With assist, every hitter gets a share scaled by its summed rate. If no
 * FragsController is found at Start, nothing is subscribed and no bonus is ever sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class FragBonus : MonoBehaviour
{
    public Target target;
    public FragsController.FragType fragType;
    public int points = 1;
    public bool enableAssist;

    private const int EMPTY = -100;

    /// <summary>
    /// Sum of damage rates per weaponId, kept only in assist mode and emptied after each payout.
    /// </summary>
    private Dictionary<int, float> assistPoints = new Dictionary<int, float>();
    private FragsController fragsController;
    private int offender;

    void Start()
    {
        fragsController = FragsController.Find();
        if(fragsController != null)
        {
            target.onHit += OnTargetHit;
            target.onDestroyed += OnTargetDestroyed;
        }
    }

    void FixedUpdate()
    {
        // Clearing every physics step means a non-assist bonus goes only to a hit that lands after
        // the last FixedUpdate before destruction.
        if(!enableAssist)
            offender = EMPTY;
    }

    private void OnTargetDestroyed(Target target)
    {
        if(enableAssist)
        {
            // Assist
            foreach (int playerID in assistPoints.Keys) {
                // The summed rate is clamped to 0..1, so repeated hits can never earn more than
                // the full points.
                float playerPoints = points * Mathf.Clamp01(assistPoints[playerID]);
                // Rounds down to a multiple of ten: points 100 and a summed rate of 0.37 give 37,
                // then 30. Any share below 10 becomes 0.
                playerPoints = (int)(playerPoints / 10) * 10;

                fragsController.AddFragBonus(playerID, fragType, (int)playerPoints);
            }
            assistPoints.Clear();
        }
        else if(offender != EMPTY)
        {
            fragsController.AddFragBonus(offender, fragType, points);
        }
    }

    private void OnTargetHit(Target target, Damage damage)
    {
        if(enableAssist)
        {
            float rate = target.armor.GetDamageRate(damage);
            int playerID = damage.weaponId;

            if(assistPoints.ContainsKey(playerID))
                assistPoints[playerID] += rate;
            else
                assistPoints.Add(playerID, rate);
        }
        else
            offender = damage.weaponId;
    }
}
