using UnityEngine;

/// <summary>
/// A pooled visual effect: spawned at a point, it restarts its particles and goes back to the pool
/// after lifeTime seconds.
/// </summary>
public class Effect : AObject {
	public float lifeTime = 1f;

	ParticleSystem[] particles;
	float timer;

	void Awake() {
		particles = GetComponentsInChildren<ParticleSystem>(true);
	}

	/// <summary>
	/// A pooled instance may still hold particles from its last run, so they are cleared first.
	/// </summary>
	void OnEnable() {
		timer = 0f;
		for (int i = 0; i < particles.Length; i++) {
			particles[i].Clear();
			particles[i].Play(false);
		}
	}

	void FixedUpdate() {
		if ((timer += Time.deltaTime) > lifeTime) {
			Remove();
		}
	}

	/// <summary>
	/// Called on the prefab: takes an effect from the pool and starts it at the given pose.
	/// </summary>
	public void Instantiate(Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop(gameObject, position, rotation);
		clone.SetActiveRecursively(true);
	}

	/// <summary>
	/// Deactivated before it is pushed, so a pooled effect never keeps running.
	/// </summary>
	public void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
