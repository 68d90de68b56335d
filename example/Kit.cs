// What the scene builders share: objects made in plain code as a scene file holds them, the UI's
// camera and its parts. Touchable parts are laid out on a grid of the UI camera's screen, one cell
// each, so that no two of them overlap; art is a blank placeholder.
using UnityEngine;

public static class Kit {
	/// <summary>The UI lives far above the game world, so that its colliders never meet the game's.</summary>
	public static readonly Vector3 UI_ORIGIN = new Vector3(0, 1000, 0);
	const int CELL = 20;
	const int COLUMNS = 24;
	const int ROWS = 16;
	static int cell;

	/// <summary>A new object, optionally under a parent and with a tag.</summary>
	public static GameObject Make(string name, Transform parent = null, string tag = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		if (tag != null) {
			go.tag = tag;
		}
		return go;
	}

	/// <summary>A new object holding one component.</summary>
	public static T Make<T>(string name, Transform parent = null, string tag = null) where T : Component {
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A prefab, outside the scene: Instantiate brings in copies of it.</summary>
	public static GameObject Prefab(string name) {
		return Engine.Prefab(name);
	}

	/// <summary>A blank placeholder for a picture or a sound.</summary>
	public static Texture Picture(string name) {
		return new Texture {name = name};
	}

	public static AudioClip Clip(string name, float length = 1f) {
		return new AudioClip {name = name, length = length};
	}

	/// <summary>The UI's orthographic camera, one world unit a pixel, with the touch event source.</summary>
	public static Camera UICamera() {
		cell = 0;
		GameObject go = Make("UICamera");
		go.transform.position = UI_ORIGIN + new Vector3(0, 0, -10);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = Screen.height / 2f;
		go.AddComponent<UIEventManager>();
		return camera;
	}

	/// <summary>The game's orthographic main camera, looking across the y–z play area.</summary>
	public static Camera MainCamera(float size = 60) {
		GameObject go = Make("MainCamera", null, "MainCamera");
		go.transform.position = new Vector3(-100, 0, 0);
		go.transform.rotation = Quaternion.LookRotation(Vector3.right);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = size;
		return camera;
	}

	/// <summary>A view with a renderer, under the parent at the UI's origin.</summary>
	public static UIView View(string name, Transform parent) {
		GameObject go = Make(name, parent);
		if (parent == null) {
			go.transform.position = UI_ORIGIN;
		}
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<UIView>();
	}

	/// <summary>A screen with its view: the controller and the view on one object.</summary>
	public static T Controller<T>(string name, Transform parent, string tag = null) where T : UIController {
		UIView view = View(name, parent);
		if (tag != null) {
			view.gameObject.tag = tag;
		}
		T controller = view.gameObject.AddComponent<T>();
		controller.view = view;
		return controller;
	}

	/// <summary>The states controller of a scene's UI.</summary>
	public static UIStatesController States(string name, params UIStatesController.State[] states) {
		UIStatesController controller = Controller<UIStatesController>(name, null);
		controller.states = states;
		return controller;
	}

	public static UIStatesController.State State(string name, params UIController[] controllers) {
		return new UIStatesController.State {name = name, controllers = controllers};
	}

	/// <summary>Places a touchable part in the next free cell, with a collider that fills it.</summary>
	static T Touchable<T>(string name, Transform parent) where T : UIElement {
		GameObject go = Make(name, parent);
		int i = cell++ % (COLUMNS * ROWS);
		go.transform.position = UI_ORIGIN + new Vector3((i % COLUMNS - COLUMNS / 2 + 0.5f) * CELL, (ROWS / 2 - 0.5f - i / COLUMNS) * CELL, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(CELL - 2, CELL - 2, 1);
		T element = go.AddComponent<T>();
		element.view = View(name + "View", go.transform);
		return element;
	}

	public static UIButton Button(string name, Transform parent) {
		return Touchable<UIButton>(name, parent);
	}

	public static T Button<T>(string name, Transform parent) where T : UIElement {
		return Touchable<T>(name, parent);
	}

	/// <summary>A button whose view is of the given kind (a mission, sound or achievement button view).</summary>
	public static UIButton Button<TView>(string name, Transform parent, out TView view) where TView : UIView {
		UIButton button = Touchable<UIButton>(name, parent);
		Object.DestroyImmediate(button.view);
		view = button.view.gameObject.AddComponent<TView>();
		button.view = view;
		return button;
	}

	public static UIText Text(string name, Transform parent, string text = "") {
		UIText label = Make<UIText>(name, parent);
		label.text = text;
		return label;
	}
}
