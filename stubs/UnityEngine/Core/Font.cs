// Stand-in for UnityEngine.Font (Unity engine): a font known by name; nothing is drawn.
namespace UnityEngine
{
	public sealed class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}
}
