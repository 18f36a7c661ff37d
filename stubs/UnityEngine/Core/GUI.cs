// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine namespace): the stand-in
// draws nothing and never calls OnGUI; a style keeps its settings.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public sealed class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
