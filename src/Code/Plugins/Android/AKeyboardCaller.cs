/*
 * Forwards keyboard commands from C# to a Java class through Unity's Android bridge. Each method
 * calls one Java method by name and passes no arguments, except AddText, which passes its text as
 * given.
 */
using UnityEngine;

namespace Code.Plugins.Android
{
	public class AKeyboardCaller
	{
		private const string PLUGIN_CLASS_NAME = "com.unity3d.player.s";
		private const string HIDE_KEYBOARD = "HideKeyboard";
		private const string ADD_TEXT = "AddText";
		private const string SET_SMILES_KEYBOARD = "SetSmilesKeyboard";
		private const string SET_NORMAL_KEYBOARD = "SetNormalKeyboard";
		
		/// <summary>
		/// The field holds the Java class itself, not an object, so each call below is a CallStatic
		/// and no Java object is created.
		/// </summary>
		private static readonly AndroidJavaObject INSTANCE = new AndroidJavaClass(PLUGIN_CLASS_NAME);
		
		public static void HideKeyboard()
		{
			INSTANCE.CallStatic(HIDE_KEYBOARD);
		}
		
		public static void AddText(string text)
		{
			INSTANCE.CallStatic(ADD_TEXT, text);
		}

		public static void SetSmilesKeyboard()
		{
			INSTANCE.CallStatic(SET_SMILES_KEYBOARD);
		}
		
		public static void SetNormalKeyboard()
		{
			INSTANCE.CallStatic(SET_NORMAL_KEYBOARD);
		}
	}
}
