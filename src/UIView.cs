using UnityEngine;

/// <summary>
/// What a screen or an element looks like: a shown flag, a texture and a blink. Hiding a view hides
/// every UI part under it; its renderers are left as they are.
/// </summary>
public class UIView : AObject
{
	/// <summary>
	/// Seconds the view is on, and then off, while it blinks. Real time, so it blinks during pause.
	/// </summary>
	public float blinkTime = 0.5f;

	bool hidden;
	bool blinking;
	Texture image;

	public override bool show {
		get {return !hidden;}
		set {hidden = !value;}
	}

	public Texture texture {
		get {return image;}
		set {
			image = value;
			Renderer r = GetComponent<Renderer>();
			if (r != null)
				r.material.mainTexture = value;
		}
	}

	/// <summary>
	/// Blinks the view's renderer; stopping leaves it on.
	/// </summary>
	public void Blink(bool value) {
		blinking = value;
		Renderer r = GetComponent<Renderer>();
		if (!value && r != null)
			r.enabled = true;
	}

	void Update() {
		if (blinking) {
			Renderer r = GetComponent<Renderer>();
			if (r != null)
				r.enabled = Mathf.Repeat(Time.realtimeSinceStartup, blinkTime * 2f) < blinkTime;
		}
	}
}
