using UnityEngine;

/// <summary>
/// Base of the UI's parts: its view, a disabled flag and a shown flag. It listens for touches
/// while enabled; it is asked for one only where the ray hits its collider, while the player sees
/// it and it is not disabled. The base takes no touch.
/// </summary>
public class UIElement : AObject, UIEventListener
{
	public UIView view;

	bool hidden;
	bool disabled;
	bool started;

	public int order {
		get {return 0;}
	}

	public bool disable {
		get {return disabled;}
		set {disabled = value;}
	}

	/// <summary>
	/// Set shows or hides the element and all under it. Get is true only while the player sees it:
	/// its object active, and neither it nor any UIView, UIElement or UIController above it hidden.
	/// </summary>
	public override bool show {
		get {return gameObject.activeInHierarchy && IsShown(goTransform);}
		set {hidden = !value;}
	}

	static bool IsShown(Transform t) {
		for (; t != null; t = t.parent) {
			foreach (AObject o in t.GetComponents<AObject>()) {
				UIElement element = o as UIElement;
				if (element != null && element.hidden)
					return false;
				if ((o is UIView || o is UIController) && !o.show)
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Registers once every part of the scene is awake, then again each time it is enabled.
	/// </summary>
	protected virtual void Start() {
		started = true;
		UIEventSource source = UIEventManager.source;
		if (source != null)
			source.AddListener(this);
	}

	protected virtual void OnEnable() {
		UIEventSource source = UIEventManager.source;
		if (started && source != null)
			source.AddListener(this);
	}

	protected virtual void OnDisable() {
		UIEventSource source = UIEventManager.source;
		if (source != null)
			source.RemoveListener(this);
	}

	public virtual bool Contains(Ray ray) {
		Collider c = GetComponent<Collider>();
		RaycastHit hit;
		return c != null && !disabled && show && c.Raycast(ray, out hit, Mathf.Infinity);
	}

	public virtual bool SetEvent(UITouch touch) {
		return false;
	}
}
