// Stand-in for the Unity engine: AudioClip and AudioSource. Nothing is heard: each play or stop is
// printed to Host.Output, which is the stand-in's sound.
using System.Globalization;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds.
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		static string Volume(float v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Host.Output.WriteLine("sound: " + clip.name + " (volume " + Volume(volume) + ")");
		}

		public void Play()
		{
			if (clip == null)
				return;
			isPlaying = true;
			Host.Output.WriteLine("music: play " + clip.name + " (volume " + Volume(volume) + ")");
		}

		public void Stop()
		{
			isPlaying = false;
			Host.Output.WriteLine("music: stop");
		}
	}
}
