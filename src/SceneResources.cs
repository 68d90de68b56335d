using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of the scene's objects keyed by GameObject name. Awake must run before any static call.
/// </summary>
public class SceneResources : MonoBehaviour {

	static SceneResources current;
	Dictionary<string, Queue<GameObject>> resources = new Dictionary<string, Queue<GameObject>>();

	/// <summary>
	/// A pooled object if there is one, moved to the given pose and left active or not as it was
	/// pushed; otherwise a new copy of item.
	/// </summary>
	public static GameObject Pop(GameObject item, Vector3 position, Quaternion rotation) {
		Dictionary<string, Queue<GameObject>> _resources = current.resources;
		Queue<GameObject> queue;
		if (_resources.TryGetValue(item.name, out queue) && queue.Count > 0) {
			GameObject go = queue.Dequeue();
			Transform transform = go.transform;
			transform.position = position;
			transform.rotation = rotation;
			return go;
		}
		return InstantiateItem(item, position, rotation);
	}

	public static void Push(GameObject item) {
		Dictionary<string, Queue<GameObject>> _resources = current.resources;
		Queue<GameObject> queue;
		if (!_resources.TryGetValue(item.name, out queue)) {
			queue = new Queue<GameObject>();
			_resources.Add(item.name, queue);
		}
		queue.Enqueue(item);
	}

	/// <summary>
	/// Makes a new copy of item and puts it in the pool ahead of use.
	/// </summary>
	public static GameObject Buffer(GameObject item, Vector3 position, Quaternion rotation) {
		GameObject go = InstantiateItem(item, position, rotation);
		Push(go);
		return go;
	}

	/// <summary>
	/// The copy keeps the prefab's name, so Push files it under the key Pop looks up.
	/// </summary>
	static GameObject InstantiateItem(GameObject item, Vector3 position, Quaternion rotation) {
		GameObject go = (GameObject)Instantiate(item, position, rotation);
		go.name = item.name;
		return go;
	}

	void Awake() {
		current = this;
	}
}
