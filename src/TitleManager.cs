/*
 * Keeps a text label above each registered target. AddTitleTo pulls a label from SceneResources,
 * stores target and label at the same index of two parallel lists and subscribes to onDestroyed;
 * LateUpdate moves each label to its target's position plus offset; OnTargetDestroyed deactivates
 * and pushes the label back and drops both entries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Name labels that follow their targets at offset, taken from the pool and put back when the
/// target is destroyed.
/// </summary>
public class TitleManager : MonoBehaviour {
	const string TAG = "TitleManager";

	public UIText titlePrefab;
	public Vector3 offset = Vector3.up;

	/// <summary>
	/// Entry i of targets and titles belong together, so both lists change only at the same index.
	/// </summary>
	List<Target> targets = new List<Target>();
	List<UIText> titles = new List<UIText>();

	public static TitleManager Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return gameObject != null ? gameObject.GetComponent<TitleManager>() : null;
	}

	public void AddTitleTo(Target target, string text) {
		GameObject go = SceneResources.Pop(titlePrefab.gameObject, target.position + offset, titlePrefab.transform.rotation);
		go.SetActiveRecursively(true);
		UIText title = go.GetComponent<UIText>();
		title.text = text;
		targets.Add(target);
		titles.Add(title);
		target.onDestroyed += OnTargetDestroyed;
	}

	/// <summary>
	/// Runs after every Update, so each label uses the position its target reached this frame.
	/// </summary>
	void LateUpdate() {
		for (int i = 0; i < targets.Count; i++) {
			titles[i].transform.position = targets[i].position + offset;
		}
	}

	void OnTargetDestroyed(Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		int index = targets.IndexOf(target);
		GameObject go = titles[index].gameObject;
		go.SetActiveRecursively(false);
		SceneResources.Push(go);
		targets.RemoveAt(index);
		titles.RemoveAt(index);
	}
}
