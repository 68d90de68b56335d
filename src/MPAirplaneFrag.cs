/*
 * Scores airplane kills, but only on the instance where airplaneMP.source is set. If the plane was
 * hit after the last physics step, the hitter gets +1. Otherwise the plane's own id gets -1.
 */
using UnityEngine;

public class MPAirplaneFrag : MonoBehaviour
{
    public AirplaneMP airplaneMP;

    private const int EMPTY = -100;

    private FragsController fragsController;
    private int offender;

    void Start()
    {
        if(airplaneMP.source)
        {
            fragsController = FragsController.Find();
            if(fragsController != null)
            {
                airplaneMP.onHit += OnTargetHit;
                airplaneMP.onDestroyed += OnTargetDestroyed;
            }
        }
    }

    void FixedUpdate()
    {
        // Resets every physics step, so only a hit that lands after the last FixedUpdate counts as
        // the kill.
        offender = EMPTY;
    }

    private void OnTargetDestroyed(Target target)
    {
        if(offender != EMPTY)
            fragsController.AddFragBonus(offender, FragsController.FragType.Airplane, 1);
        else
            fragsController.AddFragBonus(target.id, FragsController.FragType.Airplane, -1);
    }

    private void OnTargetHit(Target target, Damage damage)
    {
        offender = damage.weaponId;
    }
}
