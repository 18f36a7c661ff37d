// Stand-in for UnityEngine.AudioSource (Unity engine): plays nothing, but keeps its settings and
// reports isPlaying for the clip's length (on Time), or until stopped when looping.
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		private float m_StartTime = -1f;
		private float m_PausedAt = -1f;

		[field: SerializeField] public AudioClip clip { get; set; }
		[field: SerializeField] public float volume { get; set; } = 1f;
		[field: SerializeField] public float pitch { get; set; } = 1f;
		[field: SerializeField] public bool loop { get; set; }
		[field: SerializeField] public bool mute { get; set; }
		[field: SerializeField] public bool playOnAwake { get; set; } = true;
		[field: SerializeField] public int priority { get; set; } = 128;
		[field: SerializeField] public float spatialBlend { get; set; }
		[field: SerializeField] public float panStereo { get; set; }
		[field: SerializeField] public bool ignoreListenerPause { get; set; }

		private float Length { get { return (object)clip == null ? 0f : clip.length / (pitch == 0f ? 1f : System.Math.Abs(pitch)); } }

		public bool isPlaying
		{
			get
			{
				if (m_StartTime < 0f || m_PausedAt >= 0f || (object)clip == null) return false;
				return loop || Time.time - m_StartTime < Length;
			}
		}

		public float time
		{
			get
			{
				if (m_StartTime < 0f || (object)clip == null || clip.length <= 0f) return 0f;
				float t = ((m_PausedAt >= 0f ? m_PausedAt : Time.time) - m_StartTime) * pitch;
				return loop ? t % clip.length : Mathf.Min(t, clip.length);
			}
			set { m_StartTime = Time.time - value / (pitch == 0f ? 1f : pitch); }
		}

		public void Play() { m_StartTime = Time.time; m_PausedAt = -1f; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { m_StartTime = Time.time + delay; m_PausedAt = -1f; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { m_StartTime = -1f; m_PausedAt = -1f; }
		public void Pause() { if (m_StartTime >= 0f && m_PausedAt < 0f) m_PausedAt = Time.time; }
		public void UnPause() { if (m_PausedAt >= 0f) { m_StartTime += Time.time - m_PausedAt; m_PausedAt = -1f; } }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
