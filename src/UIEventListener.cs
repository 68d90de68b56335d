/*
 * Touch listener contract: an ordering key, a ray hit test, and touch handling.
 */
using UnityEngine;

public interface UIEventListener
{
	int order
	{
		get;
	}

	bool Contains(Ray ray);
	bool SetEvent(UITouch touch);
}
