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

		public string tag {
			get {return gameObjectRef.tag;}
			set {gameObjectRef.tag = value;}
		}

		public Renderer renderer {
			get {return GetComponent<Renderer>();}
		}

		public Collider collider {
			get {return GetComponent<Collider>();}
		}

		public AudioSource audio {
			get {return GetComponent<AudioSource>();}
		}

		public Camera camera {
			get {return GetComponent<Camera>();}
		}

		public NetworkView networkView {
			get {return GetComponent<NetworkView>();}
		}

		public ParticleSystem particleSystem {
			get {return GetComponent<ParticleSystem>();}
		}

		public bool CompareTag(string tag) {
			return gameObjectRef.tag == tag;
		}

		public Component GetComponent(Type type) {
			return gameObjectRef.GetComponent(type);
		}

		public T GetComponent<T>() {
			return gameObjectRef.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObjectRef.GetComponent(type);
		}

		public Component[] GetComponents(Type type) {
			return gameObjectRef.GetComponents(type);
		}

		public T[] GetComponents<T>() {
			return gameObjectRef.GetComponents<T>();
		}

		public Component GetComponentInChildren(Type type) {
			return gameObjectRef.GetComponentInChildren(type);
		}

		public T GetComponentInChildren<T>() {
			return gameObjectRef.GetComponentInChildren<T>();
		}

		public Component[] GetComponentsInChildren(Type type) {
			return gameObjectRef.GetComponentsInChildren(type);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) {
			return gameObjectRef.GetComponentsInChildren(type, includeInactive);
		}

		public T[] GetComponentsInChildren<T>() {
			return gameObjectRef.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			return gameObjectRef.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName) {
			gameObjectRef.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			gameObjectRef.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			gameObjectRef.SendMessage(methodName, value, options);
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
