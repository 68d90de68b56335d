using UnityEngine;

/// <summary>
/// The UI's progress bar: the part filled, from 0 (empty) to 1 (full).
/// </summary>
public class UIProgressBar : ProgressBar
{
	[SerializeField] float value;

	public float progress {
		get {return value;}
		set {this.value = Mathf.Clamp01(value);}
	}

	public override void SetProgress(float progress) {
		this.progress = progress;
	}
}
