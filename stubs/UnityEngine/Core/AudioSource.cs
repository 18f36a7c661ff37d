// Stand-in for UnityEngine.AudioSource (Unity engine): plays nothing, but keeps its clip, volume
// and loop, and is playing for the clip's length on Time (until stopped, when looping).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		private float m_StartTime = -1f;

		[field: SerializeField] public AudioClip clip { get; set; }
		[field: SerializeField] public float volume { get; set; } = 1f;
		[field: SerializeField] public bool loop { get; set; }

		public bool isPlaying
		{
			get
			{
				if (m_StartTime < 0f || (object)clip == null) return false;
				return loop || Time.time - m_StartTime < clip.length;
			}
		}

		public void Play() { m_StartTime = Time.time; }
		public void Stop() { m_StartTime = -1f; }
	}
}
