/*
 * Paged grid of buttons. ViewWillAppear computes the page count from the data provider, and
 * ViewDidAppear restores the page saved in PlayerPrefs under id. SetPage asks the provider to fill
 * each button for that page. Clicks map back to a global element index for onElementClicked, and
 * Escape and the back button leave through the root UIStatesController.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PageController : UIController
{
	public event Action<PageController, int> onPageSet;
	public event Action<PageController, int> onElementClicked;
	
	public List<UIButton> buttons;
	
	public UIButton leftButton;
	public UIButton rightButton;
	public UIButton backButton;
	
	public PageDataProvider dataProvider;
	
	public PageIndicator pageIndicator;
	
	public string id = "PageController";
	
	bool isFocused;
	
	public int pageCount {
		get; private set;
	}
	
	public int elementCount {
		get {return buttons.Count;}
	}
	
	int page {
		get {return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetInt(id) : 0;}
		set {PlayerPrefs.SetInt(id, value);}
	}
	
	void Start() {
		backButton.onClicked += a => Back();
		leftButton.onClicked += a => SetPage(page - 1);
		rightButton.onClicked += a => SetPage(page + 1);
		
		foreach (var button in buttons) {
			button.onClicked += OnButtonClicked;
		}
	}
	
	void OnButtonClicked (UIButton button)
	{
		if (onElementClicked != null) {
			// Global index example: on page 2 with 3 buttons, clicking the second button gives
			// 2*3+1 = 7.
			int index = page * buttons.Count + buttons.IndexOf(button);
			onElementClicked(this, index);
		}
	}
	
	public override void ViewWillAppear ()
	{
		// Ceiling division: 7 elements over 3 buttons gives 2.33, so pageCount is 3; exactly 6
		// elements gives 2.
		float pages = (float)dataProvider.GetElementCount() / (float)buttons.Count;
		float wholePages = (int)pages;
		pageCount = pages > wholePages ? (int)wholePages + 1 : (int)wholePages;
	}
	
	public override void ViewDidAppear ()
	{
		SetPage(page);
	}
		
	public void Show() {
		UIStatesController s = rootControler as UIStatesController;
		s.Show(id);
	}
	
	public void Back() {
		UIStatesController s = rootControler as UIStatesController;
		s.Back();
	}
	
	public void SetPage(int pageIndex) {
		// Indices at or past pageCount are ignored, leaving the buttons and the saved page
		// unchanged.
		if (pageIndex < pageCount) {
			for (int i = 0; i < buttons.Count; i++) {
				// On the last page the indices can pass the element count (6, 7 and 8 for 7
				// elements), so the provider has to handle them.
				int index = pageIndex * buttons.Count + i;
				dataProvider.SetElementWithIndex(buttons[i], index);
			}
			
			leftButton.show = pageIndex > 0;
			rightButton.show = pageIndex < pageCount - 1;
			
			if (pageIndicator != null)
				pageIndicator.SetPage(pageIndex);
			
			page = pageIndex;
			if (onPageSet != null) onPageSet(this, pageIndex);
		}
	}
	
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Back();
			}
		}
	}
}
