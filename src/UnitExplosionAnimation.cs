/*
 * Pooled explosion that restarts its particle effect on each enable and, if autoRemove is set,
 * returns to SceneResources once the emitter stops emitting.
 */
using UnityEngine;

public class UnitExplosionAnimation : AObject {
	public GeometryEmitter emitter;
	public ParticleSystem explosionEffect;
	public bool autoRemove = true;

	private void OnEnable () {
		explosionEffect.Clear ();
		explosionEffect.Play (true);
	}

	private void FixedUpdate () {
		if (autoRemove && !emitter.emit) {
			Remove ();
		}	
	}

	public void Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop (gameObject, position, rotation);
		clone.SetActiveRecursively (true);
	}

	public void Remove () { 
		gameObject.SetActiveRecursively (false);
		SceneResources.Push (gameObject);
	}
}
