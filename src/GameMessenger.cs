using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Short floating messages on the UI: each rises by rise over time seconds and is then put back in
/// the pool. The object sits at the centre of the UI, whose units uiCamera gives.
/// </summary>
public class GameMessenger : AObject {
	const string TAG = "GameMessenger";

	public UIText messagePrefab;
	public Camera uiCamera;
	public float time = 1f;
	public Vector2 rise = new Vector2(0f, 40f);

	List<UIText> labels = new List<UIText>();
	List<Vector2> offsets = new List<Vector2>();
	List<float> timers = new List<float>();

	/// <summary>
	/// A message over a point of the game world. Does nothing if no object carries the tag.
	/// </summary>
	public static void Message(string text, Vector3 point) {
		GameMessenger messenger = Find();
		if (messenger != null) {
			messenger.Show(text, messenger.GetOffset(point));
		}
	}

	/// <summary>
	/// A message offset from the centre of the screen, in UI units.
	/// </summary>
	public static void Message(string text, Vector2 offset) {
		GameMessenger messenger = Find();
		if (messenger != null) {
			messenger.Show(text, offset);
		}
	}

	static GameMessenger Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return gameObject != null ? gameObject.GetComponent<GameMessenger>() : null;
	}

	/// <summary>
	/// The point's screen position from the screen centre, scaled from pixels to UI units.
	/// </summary>
	Vector2 GetOffset(Vector3 point) {
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(point);
		float scale = uiCamera.orthographicSize * 2f / Screen.height;
		return new Vector2(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f) * scale;
	}

	Vector3 GetPosition(Vector2 offset) {
		return position + rotation * new Vector3(offset.x, offset.y, 0f);
	}

	void Show(string text, Vector2 offset) {
		GameObject go = SceneResources.Pop(messagePrefab.gameObject, GetPosition(offset), rotation);
		go.SetActiveRecursively(true);
		UIText label = go.GetComponent<UIText>();
		label.text = text;
		labels.Add(label);
		offsets.Add(offset);
		timers.Add(0f);
	}

	void Update() {
		float deltaTime = Time.deltaTime;
		for (int i = labels.Count - 1; i >= 0; i--) {
			float timer = timers[i] += deltaTime;
			GameObject go = labels[i].gameObject;
			if (timer > time) {
				go.SetActiveRecursively(false);
				SceneResources.Push(go);
				labels.RemoveAt(i);
				offsets.RemoveAt(i);
				timers.RemoveAt(i);
			}
			else {
				go.transform.position = GetPosition(offsets[i] + rise * (timer / time));
			}
		}
	}
}
