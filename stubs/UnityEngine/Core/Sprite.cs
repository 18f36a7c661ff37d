// Stand-in for UnityEngine.Sprite (Unity engine): a rectangle of a texture.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		private Texture2D m_Texture;
		private Rect m_Rect;

		private Sprite()
		{
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if ((object)texture == null)
				return null;
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			return s;
		}

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
	}
}
