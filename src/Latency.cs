/*
 * Collects time samples through a static entry point as whole milliseconds and, every updateTime
 * seconds, shows their integer average on a label before clearing them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Latency : MonoBehaviour
{
	static Latency latency;
	
	public UIText label;
	public float updateTime = 0.25f;
	public List < int > array;
	
	float timer;

	public static void SetValue(float deltaTime)
	{
		if (latency == null)
		{
			latency = (Latency) GameObject.FindObjectOfType(typeof(Latency));
		}
		if (latency != null)
		{
			// The cast truncates: 0.0167 seconds becomes 16.
			latency.array.Add((int)(deltaTime * 1000));
		}
	}

	void Update()
	{
		if ((timer += Time.deltaTime) > updateTime)
		{
			timer = 0;
			if (array.Count > 0)
			{
				int value = 0;
				foreach (var sample in array)
				{
					value += sample;
				}
				// Integer division truncates, so samples 16 and 17 average to 16.
				value /= array.Count;
				array.Clear();
				label.text = value.ToString();
			}
		}
	}
}
