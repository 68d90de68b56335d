// Engine stand-in: Rect (not the engine; plain own code written for this project's scripts).

namespace UnityEngine {
	/// <summary>Axis-aligned rectangle from (x, y) with width and height.</summary>
	public struct Rect {
		float m_XMin;
		float m_YMin;
		float m_Width;
		float m_Height;

		public Rect(float left, float top, float width, float height) {
			m_XMin = left;
			m_YMin = top;
			m_Width = width;
			m_Height = height;
		}

		public float x { get { return m_XMin; } }
		public float y { get { return m_YMin; } }
		public float width { get { return m_Width; } }
		public float height { get { return m_Height; } }
	}
}
