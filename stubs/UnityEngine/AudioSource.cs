// Stand-in for UnityEngine.AudioSource: nothing is heard; it plays until its clip's length has
// passed on the engine's clock.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		double endTime = -1;

		public bool isPlaying { get { return Engine.time < endTime; } }

		public void Play()
		{
			endTime = Engine.time + (clip == null ? 0f : clip.length);
		}

		public void Stop()
		{
			endTime = -1;
		}
	}
}
