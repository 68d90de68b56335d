using UnityEngine;

/// <summary>
/// A pooled trail that follows a projectile. Once released it stays for lifeTime seconds, so the
/// trail can fade, and then goes back to the pool.
/// </summary>
public class Trail : AObject {
	public float lifeTime = 0.5f;

	Transform target;
	float timer;

	/// <summary>
	/// Called on the prefab: takes a trail from the pool and sets it to follow target.
	/// </summary>
	public Trail Instantiate(Transform target) {
		GameObject go = SceneResources.Pop(gameObject, target.position, target.rotation);
		Trail trail = go.GetComponent<Trail>();
		trail.target = target;
		trail.timer = 0f;
		go.SetActiveRecursively(true);
		return trail;
	}

	/// <summary>
	/// Stops following; the trail is pooled after lifeTime.
	/// </summary>
	public void RemoveEffect() {
		target = null;
		timer = 0f;
	}

	void LateUpdate() {
		if (target != null) {
			position = target.position;
			rotation = target.rotation;
		}
		else if ((timer += Time.deltaTime) > lifeTime) {
			Remove();
		}
	}

	void Remove() {
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
