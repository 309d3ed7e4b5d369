// Stand-in for the Unity engine's AudioSource (no sound is made).
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool playOnAwake;
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
