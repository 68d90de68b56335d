// Engine stand-in: Vector4 (not the engine; plain own code written for this project's scripts).

namespace UnityEngine {
	/// <summary>4D vector (homogeneous points, rectangles packed as x, y, z, w).</summary>
	public struct Vector4 {
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}
}
