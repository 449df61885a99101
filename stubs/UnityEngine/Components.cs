// Stand-in for Unity's audio, camera, particle, text and animation components. Nothing is heard or
// drawn: each component keeps the state that the scripts set, for the host to show.
namespace UnityEngine
{
	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class Camera : Behaviour { }

	public sealed class ParticleEmitter : Component
	{
		public bool emit;
	}

	public sealed class GUIText : Behaviour { }

	public sealed class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}
}
