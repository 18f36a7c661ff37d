// Stand-in for UnityEngine.TouchScreenKeyboard (Unity engine): the machine has no on-screen
// keyboard, so isSupported is false; an opened keyboard only holds its text.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		public enum Status { Visible = 0, Done = 1, Canceled = 2, LostFocus = 3 }

		private TouchScreenKeyboard(string text, TouchScreenKeyboardType type)
		{
			this.text = text;
			this.type = type;
			active = true;
		}

		public static bool isSupported { get { return false; } }
		public static bool hideInput { get; set; }
		public static bool visible { get { return false; } }
		public static Rect area { get { return new Rect(0f, 0f, 0f, 0f); } }

		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text, TouchScreenKeyboardType.Default); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard(text, keyboardType); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return new TouchScreenKeyboard(text, keyboardType); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return new TouchScreenKeyboard(text, keyboardType); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return new TouchScreenKeyboard(text, keyboardType); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) { return new TouchScreenKeyboard(text, keyboardType); }

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get { return status == Status.Done; } }
		public bool wasCanceled { get { return status == Status.Canceled; } }
		public Status status { get; set; }
		public TouchScreenKeyboardType type { get; private set; }
		public int characterLimit { get; set; }
	}
}
