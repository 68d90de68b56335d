// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Physics: the fixed step's trigger checks and OverlapSphere over the scene's enabled colliders.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Physics {
		static List<Collider> ActiveColliders() {
			var list = new List<Collider>();
			foreach (Object o in Engine.FindAll(typeof(Collider))) {
				Collider c = (Collider)o;
				if (c.enabled) {
					list.Add(c);
				}
			}
			return list;
		}

		internal static void Step() {
			Engine.CheckTriggers(ActiveColliders());
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			var list = new List<Collider>();
			foreach (Collider c in ActiveColliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) {
					continue;
				}
				SphereCollider sphere = c as SphereCollider;
				bool hit = sphere != null
					? (sphere.worldCenter - position).sqrMagnitude <= (radius + sphere.worldRadius) * (radius + sphere.worldRadius)
					: SphereCollider.OverlapsSphere(c.bounds, position, radius);
				if (hit) {
					list.Add(c);
				}
			}
			return list.ToArray();
		}
	}
}
