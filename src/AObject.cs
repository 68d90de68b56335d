using UnityEngine;

/// <summary>
/// Base of the game's scripts: a cached transform with shortcuts to its placement, a tick counter
/// for work done every n-th physics step, and show/hide of the object's renderers.
/// </summary>
public class AObject : MonoBehaviour {
	Transform cachedTransform;
	int tick;
	bool shown = true;

	public Transform goTransform {
		get {
			if (cachedTransform == null) {
				cachedTransform = transform;
			}
			return cachedTransform;
		}
	}

	public Vector3 position {
		get {return goTransform.position;}
		set {goTransform.position = value;}
	}

	public Vector3 localPosition {
		get {return goTransform.localPosition;}
		set {goTransform.localPosition = value;}
	}

	public Quaternion rotation {
		get {return goTransform.rotation;}
		set {goTransform.rotation = value;}
	}

	public Quaternion localRotation {
		get {return goTransform.localRotation;}
		set {goTransform.localRotation = value;}
	}

	public Vector3 forward {
		get {return goTransform.forward;}
		set {goTransform.forward = value;}
	}

	public Vector3 normal {
		get {return goTransform.up;}
		set {goTransform.up = value;}
	}

	public void Rotate(Vector3 eulerAngles) {
		goTransform.Rotate(eulerAngles);
	}

	public void Rotate(Vector3 eulerAngles, Space relativeTo) {
		goTransform.Rotate(eulerAngles, relativeTo);
	}

	/// <summary>
	/// True on the first call and then once every n calls.
	/// </summary>
	public bool GetTick(int n) {
		bool result = tick % n == 0;
		tick++;
		return result;
	}

	/// <summary>
	/// Turns the object's renderers on or off; the object stays active, so its scripts keep running.
	/// </summary>
	public virtual bool show {
		get {return shown;}
		set {
			shown = value;
			Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
			for (int i = 0; i < renderers.Length; i++) {
				renderers[i].enabled = value;
			}
		}
	}
}
