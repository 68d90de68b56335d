using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one touch event source, on the UI camera. Each frame it turns the mouse (one finger) into a
/// UITouch and casts the camera's ray through it. A touch that begins goes to the listeners hit by
/// the ray, in the order they were added, until one takes it; that one then gets the touch's moves
/// and its end, wherever the finger goes.
/// </summary>
public class UIEventManager : MonoBehaviour, UIEventSource
{
	static UIEventManager current;

	List<UIEventListener> listeners = new List<UIEventListener>();
	UIEventListener target;
	Camera uiCamera;
	Vector2 lastPosition;

	/// <summary>
	/// The scene's event source, or null while there is none.
	/// </summary>
	public static UIEventSource source {
		get {
			if (current == null)
				return null;
			return current;
		}
	}

	void Awake() {
		current = this;
	}

	void OnDestroy() {
		if (current == this)
			current = null;
	}

	public void AddListener(UIEventListener listener) {
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	/// <summary>
	/// A listener that goes away while it holds the touch gets it cancelled.
	/// </summary>
	public void RemoveListener(UIEventListener listener) {
		listeners.Remove(listener);
		if (listener == target) {
			target = null;
			listener.SetEvent(NewTouch(lastPosition, TouchPhase.Canceled));
		}
	}

	void Update() {
		Vector3 mouse = Input.mousePosition;
		Vector2 position = new Vector2(mouse.x, mouse.y);

		if (Input.GetMouseButtonDown(0)) {
			lastPosition = position;
			Begin(NewTouch(position, TouchPhase.Began));
		}
		else if (Input.GetMouseButton(0)) {
			Send(NewTouch(position, position != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary));
		}

		if (Input.GetMouseButtonUp(0)) {
			Send(NewTouch(position, TouchPhase.Ended));
		}
		lastPosition = position;
	}

	UITouch NewTouch(Vector2 position, TouchPhase phase) {
		UITouch touch = new UITouch();
		touch.position = position;
		touch.delta = position - lastPosition;
		touch.phase = phase;
		if (uiCamera == null)
			uiCamera = GetComponent<Camera>();
		touch.ray = uiCamera.ScreenPointToRay(new Vector3(position.x, position.y, 0f));
		return touch;
	}

	void Begin(UITouch touch) {
		target = null;
		List<UIEventListener> hits = new List<UIEventListener>();
		foreach (UIEventListener listener in listeners) {
			// Skips listeners destroyed without being removed.
			if (listener is Object && (Object)listener == null)
				continue;
			if (listener.Contains(touch.ray))
				hits.Add(listener);
		}
		foreach (UIEventListener listener in hits) {
			if (listener.SetEvent(touch)) {
				target = listener;
				break;
			}
		}
	}

	/// <summary>
	/// The touch's end lets go of its listener before it is told.
	/// </summary>
	void Send(UITouch touch) {
		UIEventListener listener = target;
		if (touch.phase == TouchPhase.Ended)
			target = null;
		if (listener != null && listeners.Contains(listener))
			listener.SetEvent(touch);
	}
}
