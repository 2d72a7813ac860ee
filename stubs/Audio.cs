// Stand-in for Unity's audio (AudioSource, AudioListener, AudioClip). No sound is played; a
// source keeps its state so that the host can read it.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying, paused;
		/// <summary>The clip of the last PlayOneShot.</summary>
		public AudioClip lastOneShot;

		public void Play() { isPlaying = true; paused = false; }
		public void PlayDelayed(float delay) { Play(); }
		public void Pause() { isPlaying = false; paused = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}
}
