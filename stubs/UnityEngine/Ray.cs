// Engine stand-in: Ray (not the engine; plain own code written for this project's scripts).

namespace UnityEngine {
	/// <summary>Half-line from origin along a unit direction.</summary>
	public struct Ray {
		Vector3 m_Origin;
		Vector3 m_Direction;

		/// <summary>direction is normalized.</summary>
		public Ray(Vector3 origin, Vector3 direction) {
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin {
			get { return m_Origin; }
		}

		public Vector3 direction {
			get { return m_Direction; }
		}
	}
}
