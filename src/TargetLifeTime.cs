/*
 * Destroys target once, after time seconds of fixed steps; re-enabling restarts the count.
 */
using UnityEngine;

public class TargetLifeTime : MonoBehaviour
{
	public Target target;
	public float time;
	float timer;

	void OnEnable()
	{
		timer = 0;
	}
	
	void FixedUpdate()
	{
		if (timer < time)
		{
			timer += Time.deltaTime;
			if (timer >= time)
			{
				target.Destroy();
			}
		}
	}
}
