// Stand-in for UnityEngine.AudioClip (Unity engine): a sound of a length; nothing is played. A
// placeholder from Resources is silent and has length 0.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		private readonly float m_Length;

		internal AudioClip(string name, float length)
		{
			this.name = name;
			m_Length = length;
		}

		public float length { get { return m_Length; } }
	}
}
