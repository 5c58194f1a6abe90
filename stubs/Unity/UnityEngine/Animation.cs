// Stand-in for the engine's animator and audio (no clips play: triggers fire the host's registered animation
// events, and each sound played is recorded in Host.played): a plain replacement so the game's scripts run; not the engine.

namespace UnityEngine {

	public class Animator : Behaviour {
		public static int StringToHash(string name) {
			int h = 17;
			foreach (char c in name) h = unchecked(h * 31 + c);
			return h;
		}

		public void SetTrigger(int id) {
			if (!gameObject.activeInHierarchy) return;
			foreach (var e in Host.clipEvents)
				if (e.animator == this && e.hash == id)
					Host.animationCalls.Add(new Host.Call { target = this, method = e.method, due = Host.now + e.delay });
		}

		// No state machine: parameters drive nothing here.
		public void SetInteger(string name, int value) {}
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Played(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Played(clip); }
		void Played(AudioClip c) { if (enabled && gameObject.activeInHierarchy) Host.played.Add(c); }
	}
}
