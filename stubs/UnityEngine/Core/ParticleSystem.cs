// Stand-in for UnityEngine.ParticleSystem (Unity engine): no particles; it keeps whether it is
// playing (for its duration on Time, or until stopped when looping).
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		private float m_StartTime = -1f;
		private bool m_Paused;

		[field: SerializeField] public float duration { get; set; } = 5f;
		[field: SerializeField] public bool loop { get; set; } = true;
		[field: SerializeField] public bool playOnAwake { get; set; } = true;
		[field: SerializeField] public float startDelay { get; set; }
		[field: SerializeField] public float playbackSpeed { get; set; } = 1f;
		public int particleCount { get { return 0; } }
		public float time { get { return m_StartTime < 0f ? 0f : Time.time - m_StartTime; } set { m_StartTime = Time.time - value; } }

		public bool isPlaying { get { return m_StartTime >= 0f && !m_Paused && (loop || Time.time - m_StartTime < duration); } }
		public bool isStopped { get { return m_StartTime < 0f || (!loop && Time.time - m_StartTime >= duration); } }
		public bool isPaused { get { return m_Paused; } }
		public bool isEmitting { get { return isPlaying; } }

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			if (m_StartTime < 0f || isStopped) m_StartTime = Time.time;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Play(false);
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			m_StartTime = -1f;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Stop(false);
		}

		public void Pause() { Pause(true); }

		public void Pause(bool withChildren)
		{
			m_Paused = true;
			if (withChildren) foreach (ParticleSystem ps in Children()) ps.Pause(false);
		}

		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { }
		public bool IsAlive() { return !isStopped; }
		public bool IsAlive(bool withChildren) { return !isStopped; }

		private ParticleSystem[] Children()
		{
			System.Collections.Generic.List<ParticleSystem> list = new System.Collections.Generic.List<ParticleSystem>();
			foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
				if ((object)ps != this) list.Add(ps);
			return list.ToArray();
		}
	}
}
