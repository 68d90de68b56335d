// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// MonoBehaviour: the base of the scripts; Invoke timers run on game time.
namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke() {
			Engine.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}
	}
}
