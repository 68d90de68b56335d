/*
 * Write-only view of one objective that pushes the description text and the image into their UI
 * elements.
 */
using UnityEngine;

public class ObjectiveInfo : UIController
{

	public UIView imageView;
	public UIText descriptionLabel;

	public string description {
		set { descriptionLabel.text = value; }
	}
	
	public Texture image {
		set { imageView.texture = value; }
	}
}
