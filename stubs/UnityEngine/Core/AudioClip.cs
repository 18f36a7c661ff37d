// Stand-in for UnityEngine.AudioClip (Unity engine): a sound of a length; nothing is played.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		private float m_Length;
		private int m_Samples;
		private int m_Channels = 1;
		private int m_Frequency = 44100;

		internal AudioClip(string name, float length)
		{
			this.name = name;
			m_Length = length;
			m_Samples = (int)(length * m_Frequency);
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip(name, frequency > 0 ? (float)lengthSamples / frequency : 0f);
			c.m_Samples = lengthSamples;
			c.m_Channels = channels;
			c.m_Frequency = frequency;
			return c;
		}

		public float length { get { return m_Length; } }
		public int samples { get { return m_Samples; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }
		public bool isReadyToPlay { get { return true; } }
		public bool LoadAudioData() { return true; }
		public bool UnloadAudioData() { return true; }
	}
}
