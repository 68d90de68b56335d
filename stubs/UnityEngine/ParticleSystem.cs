// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// ParticleSystem: nothing is drawn; it keeps whether it plays and its emission settings.
namespace UnityEngine {

	public class ParticleSystem : Component {
		public float emissionRate = 10;
		public bool playOnAwake = true;
		public bool loop = true;
		bool playing;

		public bool isPlaying {
			get {return playing;}
		}

		public int particleCount { get; private set; }

		public void Play() {
			playing = true;
		}

		public void Play(bool withChildren) {
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] {this}) {
				p.playing = true;
			}
		}

		public void Stop() {
			playing = false;
		}

		public void Stop(bool withChildren) {
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] {this}) {
				p.playing = false;
			}
		}

		public void Clear() {
			particleCount = 0;
		}

		public void Clear(bool withChildren) {
			foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] {this}) {
				p.particleCount = 0;
			}
		}

		public void Emit(int count) {
			particleCount += count;
		}
	}
}
