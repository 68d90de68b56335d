/*
 * Pooled demo plane that shows a label and returns itself to SceneResources once lifeTime has
 * elapsed since it was last enabled.
 */
using UnityEngine;

public class DemoAirplane : MonoBehaviour {
	public UIText label;
	public float lifeTime;

	private float timer;
	
	public string title {
		set { label.text = value; }
	}

	private void OnEnable () {
		timer = lifeTime;
	}

	private void FixedUpdate () {
		// A zero or negative lifeTime removes the plane on its first physics step.
		if ((timer -= Time.deltaTime) <= 0f) {
			Remove ();
		}
	}

	public DemoAirplane Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop (gameObject, position, rotation);
		clone.gameObject.SetActiveRecursively (true);
		return clone.GetComponent<DemoAirplane> ();
	}

	public void Remove () {
		gameObject.SetActiveRecursively (false);
		SceneResources.Push (gameObject);
	}
}
