// Stand-in for UnityEngine.TextAsset (Unity engine): a file loaded by Resources, as bytes or text.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
	}
}
