// Stand-in for UnityEngine audio (Unity 4): AudioSource and AudioClip — no sound is played.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() {
		}

		public void Stop() {
		}
	}

	// 空声音：每个都长 1 秒
	public class AudioClip : Object {
		public float length { get { return 1; } }
	}
}
