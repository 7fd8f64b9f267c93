// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the scripts call.
namespace UnityEngine
{
	// No sound device here: the source keeps its settings and what it was asked to play.
	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}
}
