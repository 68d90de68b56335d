/*
 * Scores a networked plane, but only on the machine that owns it. A hit makes its weaponId the
 * pending scorer for resetDelay seconds, after which the pending scorer reverts to the owner. On
 * destruction, another scorer gains points, while the owner itself loses them.
 */
using UnityEngine;

public class ScoreBonus : MonoBehaviour 
{
	public int points = 1;
	public AirplaneMP plane;

	const float resetDelay = 1.0f;

	private float timer;
	private Scores scores;
    private int playerId;
    private int targetId;

    void OnEnable()
    {
        targetId = playerId;
    }

	void Start () 
	{
		if(plane.source)
		{
			scores = Scores.Find();
			if(scores != null)
			{
				plane.onDestroyed += OnTargetDestroyed;
				plane.onHit += OnTargetHit;
                // The local NetworkPlayer's string form, parsed as the owner id.
                playerId = int.Parse(Network.player.ToString());
            }
		}
		else
			enabled = false;
	}

	private void FixedUpdate()
	{
		// After more than one second without a hit, a destruction counts against the owner.
		if((timer += Time.deltaTime) > resetDelay)
			targetId = playerId;
	}

	private void OnTargetHit(Target target, Damage damage)
	{
		targetId = damage.weaponId;
		timer = 0;
	}

	private void OnTargetDestroyed(Target target)
	{
		scores.SetScore(targetId, targetId == playerId ? -points : points);
	}
}
