/*
 * Pools network-instantiated objects by name: Push files an object under its name, and Pop reuses
 * the oldest one filed under the prefab's name or spawns a new one through Network.Instantiate.
 * The static methods go through the instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetworkSceneResources:MonoBehaviour {

	static NetworkSceneResources current;
	Dictionary<string,Queue<GameObject>> resources=new Dictionary<string,Queue<GameObject>> ();

    public static GameObject Pop(GameObject item,Vector3 position,Quaternion rotation)
    {
		string name=item.name;
		Dictionary<string,Queue<GameObject>> _resources = current.resources;
		if (_resources.ContainsKey (name)) {
			Queue<GameObject> queue=_resources[name];
			if (queue.Count > 0) {
				GameObject go=queue.Dequeue();
				Transform transform=go.transform;
				// A reused object only gets its pose set here.
				transform.position=position;
				transform.rotation=rotation;
				return go;
			}
		}
		return InstantiateItem (item, position, rotation);
    }


	public static void Push(GameObject item)
	{
		string name = item.name;
		Dictionary<string,Queue<GameObject>> _resources = current.resources;
		if (_resources.ContainsKey (name)) {
			Queue<GameObject> queue=_resources[name];
			queue.Enqueue(item);
		}else{
			Queue<GameObject> queue=new Queue<GameObject>();
			queue.Enqueue(item);
			_resources.Add(item.name,queue);
		}
	}

	public static GameObject InstantiateItem(GameObject item,Vector3 position,Quaternion rotation)
	{
		GameObject go=(GameObject)Network.Instantiate (item, position, rotation, 0);
		// Copies the prefab name so the clone, once pushed, is filed under the same key Pop looks
		// up.
		go.name = item.name;
		return go;
	}

	void Awake()
	{
		current = this;
	}
}
