/*
 * Base data source for PageController; it reports zero elements and fills nothing until
 * overridden.
 */
using UnityEngine;

public class PageDataProvider : MonoBehaviour
{
	public virtual int GetElementCount() {
		return 0;
	}
	
	public virtual void SetElementWithIndex(UIElement element, int index) {
	}
}
