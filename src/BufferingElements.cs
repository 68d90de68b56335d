/*
 * Hands count copies of every prefab in elements to SceneResources.Buffer at this object's pose,
 * switching each copy off.
 */
using UnityEngine;

public class BufferingElements:AObject {

	public GameObject[] elements;
	public int count=1;

	void Start()
	{
		foreach (GameObject element in elements) {
			for (int i=0; i<count; i++) {
				GameObject go=SceneResources.Buffer (element, position, rotation);
				go.SetActiveRecursively (false);
			}
		}
	}
}
