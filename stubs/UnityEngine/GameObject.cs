// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// GameObject: components, tag, layer, active state and the lookups by tag and name.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfFlag = true;
		/// <summary>A prefab template: never in the scene, only cloned.</summary>
		[NonSerialized] internal bool asset;
		[NonSerialized] internal bool persistent;
		[NonSerialized] Transform cachedTransform;
		/// <summary>
		/// This stub accepts any string as a tag. Unity reports an error when a tag that is not
		/// defined in its tag list is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool register) {
			this.name = name;
			cachedTransform = new Transform();
			Attach(cachedTransform);
			Engine.Register(this);
			if (register) {
				Engine.OnCreated(this);
			}
		}

		internal void Attach(Component c) {
			c.gameObjectRef = this;
			components.Add(c);
		}

		public GameObject gameObject {
			get {return this;}
		}

		public Transform transform {
			get {return cachedTransform;}
		}

		internal bool inScene {
			get {return !destroyed && !transform.root.gameObject.asset;}
		}

		public bool activeSelf {
			get {return activeSelfFlag;}
			internal set {activeSelfFlag = value;}
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (!t.gameObject.activeSelfFlag) {
						return false;
					}
				}
				return inScene;
			}
		}

		/// <summary>The object's own active flag (the engine's old API).</summary>
		public bool active {
			get {return activeSelfFlag;}
		}

		public void SetActiveRecursively(bool state) {
			var before = Engine.ActiveStates(this);
			SetFlagRecursively(transform, state);
			Engine.ApplyActiveChange(before);
		}

		static void SetFlagRecursively(Transform t, bool state) {
			t.gameObject.activeSelfFlag = state;
			for (int i = 0; i < t.childCount; i++) {
				SetFlagRecursively(t.GetChild(i), state);
			}
		}

		public Component AddComponent(Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() {
			object c = GetComponent(typeof(T));
			return c == null ? default(T) : (T)c;
		}

		public Component[] GetComponents(Type type) {
			var list = new List<Component>();
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) {
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		public T[] GetComponents<T>() {
			return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c);
		}

		public Component GetComponentInChildren(Type type) {
			Component[] all = GetComponentsInChildren(type, false);
			return all.Length > 0 ? all[0] : null;
		}

		public T GetComponentInChildren<T>() {
			object c = GetComponentInChildren(typeof(T));
			return c == null ? default(T) : (T)c;
		}

		public Component[] GetComponentsInChildren(Type type) {
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) {
			var list = new List<Component>();
			Collect(transform, type, includeInactive, list);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() {
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}

		static void Collect(Transform t, Type type, bool includeInactive, List<Component> list) {
			GameObject go = t.gameObject;
			if (!includeInactive && !go.activeSelfFlag) {
				return;
			}
			foreach (Component c in go.components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) {
					list.Add(c);
				}
			}
			for (int i = 0; i < t.childCount; i++) {
				Collect(t.GetChild(i), type, includeInactive, list);
			}
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					received |= Engine.Send(c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			var list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.tag == tag && go.activeInHierarchy) {
					list.Add(go);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// This stub finds only an exact match of an object's own name. Unity also reads a name
		/// with slashes as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}
}
