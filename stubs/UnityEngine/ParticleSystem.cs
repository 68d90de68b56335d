// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// ParticleSystem: nothing is drawn; it keeps its emission rate.
namespace UnityEngine {

	public class ParticleSystem : Component {
		public float emissionRate = 10;

		public void Play() {
		}

		public void Play(bool withChildren) {
		}

		public void Stop() {
		}

		public void Clear() {
		}
	}
}
