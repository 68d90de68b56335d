/*
 * Selects only the toggle whose position matches the page index; an index outside the array
 * deselects all of them.
 */
using UnityEngine;

public class PageIndicator : UIContainer
{
	public UIToggle[] indicators;
	
	public int pageIndex {get; private set;}
	
	public void SetPage(int pageIndex) {
		this.pageIndex = pageIndex;
		for (int i = 0; i < indicators.Length; i++) {
			indicators[i].SetSelect(i == pageIndex);
		}
	}
}
