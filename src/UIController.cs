using UnityEngine;

/// <summary>
/// A screen: its view, and the calls a UIStatesController makes when it shows or hides the screen.
/// The screen is shown while its view is; without a view, while its own renderers are.
/// </summary>
public class UIController : AObject
{
	public UIView view;

	UIController root;

	public override bool show {
		get {return view != null ? view.show : base.show;}
		set {
			if (view != null)
				view.show = value;
			else
				base.show = value;
		}
	}

	/// <summary>
	/// The UIStatesController the screen belongs to: the nearest one above it in the hierarchy, or
	/// else the scene's one.
	/// </summary>
	public UIController rootControler {
		get {
			if (root == null) {
				for (Transform t = goTransform.parent; t != null && root == null; t = t.parent) {
					root = t.GetComponent<UIStatesController>();
				}
				if (root == null)
					root = (UIStatesController)FindObjectOfType(typeof(UIStatesController));
			}
			return root;
		}
	}

	public virtual void ViewWillAppear() {
	}

	public virtual void ViewDidAppear() {
	}

	public virtual void ViewDidDisappear() {
	}
}
