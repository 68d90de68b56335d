using UnityEngine;

/// <summary>
/// A text label: its text and colour.
/// </summary>
public class UIText : UIElement
{
	[SerializeField] string value = string.Empty;
	[SerializeField] Color tint = Color.white;

	public string text {
		get {return value;}
		set {this.value = value;}
	}

	public Color color {
		get {return tint;}
		set {tint = value;}
	}
}
