// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// MonoBehaviour: the base of the scripts; Invoke timers run on game time.
namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.AddInvoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() {
			Engine.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName) {
			Engine.CancelInvoke(this, methodName);
		}

		public bool IsInvoking(string methodName) {
			return Engine.IsInvoking(this, methodName);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}
