/*
 * Follows the selected plane model. SetModel picks an index and either snaps position to that
 * model or lets Update smooth-damp toward it. Once within MIN_DISTANCE, Update raises
 * onPlaneSwitched and stops animating.
 */
using System;
using UnityEngine;

public class PlaneModel : AObject
{
	private const float MIN_DISTANCE = 0.1f;
	
	public Transform[] models;
	
	public event Action<PlaneModel> onPlaneSwitched;
	
	bool animate;
	
	Vector3 velocity;

	public float smoothTime = 1f;
	
	public int modelCount {
		get {return models.Length;}
	}
	
	int selectedModel = -1;
	
	public Transform activeModel {
		get { return selectedModel >= 0 && selectedModel < models.Length ? models[selectedModel] : null; }
	}
	
	void Update()
	{
		if (animate && activeModel != null) {
			position = Vector3.SmoothDamp(position, activeModel.position, ref velocity, smoothTime);
			
			if (Utils.IsDistanceLow(position, activeModel.position, MIN_DISTANCE)) {
				if (onPlaneSwitched != null) onPlaneSwitched(this);
				animate = false;
			}
		}
	}
	
	public void SetModel(int modelIndex, bool animate = false) {
		// Resets the previous model's rotation, such as one applied by dragging, before switching.
		if (activeModel != null)
			activeModel.localRotation = Quaternion.identity;
		
		selectedModel = modelIndex;
		this.animate = animate;
		
		// Without animation the index must name an existing model, since activeModel is read
		// directly.
		if (!animate) {
			position = activeModel.position;
		}
	}
}
