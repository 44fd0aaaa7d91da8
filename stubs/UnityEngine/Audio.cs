// Stand-in for the Unity engine: audio is a device, so nothing is heard. Sources keep their state
// and every clip started is recorded in Engine.sounds for the host to print.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public int priority = 128;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.sounds.Add(clip.name);
		}

		public void PlayScheduled(double time) { Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Engine.sounds.Add(clip.name); }
	}

	public static class AudioSettings
	{
		public static double dspTime { get { return Time.time; } }
	}

	public static class Resources
	{
		// A blank placeholder clip named after the path.
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			return new AudioClip { name = path };
		}
	}
}
