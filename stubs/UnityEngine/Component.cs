// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Component: the part of a GameObject, with the engine's shortcuts to its siblings.
using System;

namespace UnityEngine {

	public class Component : Object {
		[NonSerialized] internal GameObject gameObjectRef;

		public GameObject gameObject {
			get {return gameObjectRef;}
		}

		public Transform transform {
			get {return gameObjectRef.transform;}
		}

		public override string name {
			get {return gameObjectRef.name;}
			set {gameObjectRef.name = value;}
		}

		/// <summary>
		/// It is read-only here, while Unity's Component.tag can also be set.
		/// </summary>
		public string tag {
			get {return gameObjectRef.tag;}
		}

		public Renderer renderer {
			get {return GetComponent<Renderer>();}
		}

		public Component GetComponent(Type type) {
			return gameObjectRef.GetComponent(type);
		}

		public T GetComponent<T>() {
			return gameObjectRef.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObjectRef.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObjectRef.GetComponentInChildren<T>();
		}

		public Component[] GetComponentsInChildren(Type type) {
			return gameObjectRef.GetComponentsInChildren(type);
		}

		public T[] GetComponentsInChildren<T>() {
			return gameObjectRef.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			return gameObjectRef.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component {
		[SerializeField] bool m_Enabled = true;

		public bool enabled {
			get {return m_Enabled;}
			set {
				if (m_Enabled == value) {
					return;
				}
				m_Enabled = value;
				Engine.OnEnabledChanged(this);
			}
		}
	}
}
