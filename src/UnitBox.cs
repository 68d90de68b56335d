/*
 * On ticks that GetTick(DELAY) allows, removes units of its tag's Fraction that lie within range.
 */
using UnityEngine;

public class UnitBox : AObject
{
	const int DELAY = 20;

	public float range = 1;

	Fraction fraction;
	
	void Start()
	{
		fraction = Fraction.Find(tag);
	}
	
	void FixedUpdate()
	{
		if (fraction != null && GetTick(DELAY))
		{
			foreach (var unit in fraction.units)
			{
				if (unit.position.IsDistanceLow(position, range))
				{
					// Members that are not Unit instances stay in place, even within range.
					var objectToDelete = unit as Unit;
					if (objectToDelete != null)
					{
						objectToDelete.Remove();
					}
				}
			}
		}
	}
	
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(transform.position, range);
	}
}
