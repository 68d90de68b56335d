// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Camera: screen points to rays and back, for orthographic and perspective cameras; Screen size.
namespace UnityEngine {

	public class Camera : Behaviour {
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (Object o in Engine.FindAll(typeof(Camera))) {
					Camera c = (Camera)o;
					if (c.enabled && c.tag == "MainCamera") {
						return c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera {
			get {return main;}
		}

		public float aspect {
			get {return (float)Screen.width / Screen.height;}
		}

		float HalfHeight(float distance) {
			return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		/// <summary>
		/// For a perspective camera the ray starts at the camera's own position, unlike Unity,
		/// where it starts on the near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float u = (position.x / Screen.width) * 2 - 1;
			float v = (position.y / Screen.height) * 2 - 1;
			Transform t = transform;
			if (orthographic) {
				float h = orthographicSize;
				Vector3 origin = t.position + t.right * (u * h * aspect) + t.up * (v * h) + t.forward * nearClipPlane;
				return new Ray(origin, t.forward);
			}
			float hp = HalfHeight(1);
			Vector3 dir = t.forward + t.right * (u * hp * aspect) + t.up * (v * hp);
			return new Ray(t.position, dir);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Transform t = transform;
			Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
			float h = HalfHeight(local.z);
			float u = local.x / (h * aspect), v = local.y / h;
			return new Vector3((u + 1) * 0.5f * Screen.width, (v + 1) * 0.5f * Screen.height, local.z);
		}
	}

	public static class Screen {
		/// <summary>
		/// Width and height start at 480 by 320 and can be set here, unlike Unity, where they are
		/// read-only and report the real screen.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 320;
	}
}
