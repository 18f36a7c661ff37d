// Stand-in for UnityEngine.ParticleSystem (Unity engine): no particles are made; it keeps
// whether it is playing, for its duration on Time.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		private float m_StartTime = -1f;

		[field: SerializeField] public float duration { get; set; } = 5f;

		public bool isPlaying { get { return m_StartTime >= 0f && Time.time - m_StartTime < duration; } }

		public void Play() { m_StartTime = Time.time; }

		public void Clear() { }
	}
}
