// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Audio: no sound comes out; sources keep their settings and play a clip for the clip's length.
using System;

namespace UnityEngine {

	public enum AudioRolloffMode {
		Linear
	}

	/// <summary>A silent clip of a given length.</summary>
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake = true;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		public float minDistance = 1;
		public float maxDistance = 500;
		[NonSerialized] float playingUntil = -1;
		[NonSerialized] bool playing;
		[NonSerialized] bool live;

		/// <summary>True while a clip plays: its length in game time, or for ever when looping.</summary>
		public bool isPlaying {
			get {return playing && clip != null && (loop || Time.time < playingUntil);}
		}

		public void Play() {
			if (clip == null) {
				return;
			}
			playing = true;
			playingUntil = Time.time + clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
		}

		public void Stop() {
			playing = false;
		}

		/// <summary>Plays on awake each time it comes alive; stops when deactivated or disabled.</summary>
		internal void Refresh() {
			bool now = enabled && gameObject.activeInHierarchy;
			if (now != live) {
				live = now;
				if (!now) {
					Stop();
				} else if (playOnAwake) {
					Play();
				}
			}
		}

		public void PlayOneShot(AudioClip clip) {
		}
	}

	public class AudioListener : Behaviour {
		public static float volume { get; set; } = 1;
	}
}
