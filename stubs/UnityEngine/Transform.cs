// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Transform: the hierarchy, and local and world placement (positions, rotations, scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space {
		World,
		Self
	}

	public class Transform : Component, IEnumerable {
		Vector3 m_LocalPosition = Vector3.zero;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;
		Transform m_Parent;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition {
			get {return m_LocalPosition;}
			set {m_LocalPosition = value;}
		}

		public Quaternion localRotation {
			get {return m_LocalRotation;}
			set {m_LocalRotation = value;}
		}

		public Vector3 localScale {
			get {return m_LocalScale;}
			set {m_LocalScale = value;}
		}

		public Vector3 position {
			get {return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);}
			set {m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);}
		}

		public Quaternion rotation {
			get {return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;}
			set {m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;}
		}

		public Vector3 lossyScale {
			get {return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);}
		}

		/// <summary>
		/// Read-only here, unlike Unity, where localEulerAngles can also be set.
		/// </summary>
		public Vector3 localEulerAngles {
			get {return m_LocalRotation.eulerAngles;}
		}

		public Vector3 forward {
			get {return rotation * Vector3.forward;}
			set {rotation = Quaternion.LookRotation(value);}
		}

		public Vector3 up {
			get {return rotation * Vector3.up;}
			set {rotation = Quaternion.FromToRotation(Vector3.up, value);}
		}

		/// <summary>
		/// No setter here, unlike Unity, whose right can also be assigned.
		/// </summary>
		public Vector3 right {
			get {return rotation * Vector3.right;}
		}

		/// <summary>Setting the parent keeps the world placement, as the engine's parent property does.</summary>
		public Transform parent {
			get {return m_Parent;}
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value) {
			if (m_Parent != null) {
				m_Parent.children.Remove(this);
			}
			var before = gameObject != null ? Engine.ActiveStates(gameObject) : null;
			m_Parent = value;
			if (value != null) {
				value.children.Add(this);
			}
			if (before != null) {
				Engine.ApplyActiveChange(before);
			}
		}

		internal void RemoveChild(Transform child) {
			children.Remove(child);
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.m_Parent != null) {
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount {
			get {return children.Count;}
		}

		public int GetChildCount() {
			return children.Count;
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		/// <summary>
		/// Matches only direct children by exact name, unlike Unity's Transform.Find, which also
		/// takes a path such as a/b to reach deeper children.
		/// </summary>
		public Transform Find(string name) {
			foreach (Transform child in children) {
				if (child.name == name) {
					return child;
				}
			}
			return null;
		}

		public Vector3 TransformPoint(Vector3 point) {
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 s = lossyScale;
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
		}

		static float Div(float a, float b) {
			return b == 0 ? 0 : a / b;
		}

		public Matrix4x4 localToWorldMatrix {
			get {return Matrix4x4.TRS(position, rotation, lossyScale);}
		}

		public Matrix4x4 worldToLocalMatrix {
			get {return localToWorldMatrix.inverse;}
		}

		public void Rotate(Vector3 eulerAngles) {
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo) {
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) {
				m_LocalRotation = m_LocalRotation * q;
			} else {
				rotation = q * rotation;
			}
		}

		public void Rotate(float x, float y, float z) {
			Rotate(new Vector3(x, y, z), Space.Self);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
