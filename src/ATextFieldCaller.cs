/*
 * Forwards text-field operations to static methods of an Android Java class, calling each one by
 * name through CallStatic and logging the call first. CreateTextField must run before any other
 * method, because it is the only place that assigns the shared textField handle; until then every
 * other call dereferences null and throws a NullReferenceException. The getters return whatever
 * the Java side returns for the text and the cursor position.
 */
using UnityEngine;

public class ATextFieldCaller {

    private const string DEBUG_TAG = "ATextFieldCaller: ";
    private const string PLUGIN_CLASS_NAME = "com.selmeren.unityplugins.UEditTextManager";
    private const string CREATE_TEXT_FIELD = "CreateTextField";
    private const string SET_TEXT = "SetText";
    private const string SET_SIZE = "SetSize";
    private const string HIDE_KEYBOARD = "HideKeyboard";
    private const string REMOVE = "Remove";
    private const string SET_CURSOR_POS = "SetCursorPos";
    private const string GET_CURSOR_POS = "GetCursorPos";
    private const string GET_TEXT = "GetText";
    private const string REQUEST_FOCUS = "RequestFocus";

    /// <summary>
    /// Shared handle for all calls, replaced with a new AndroidJavaClass each time CreateTextField
    /// runs.
    /// </summary>
    private static AndroidJavaClass textField;

    public static void CreateTextField(int x, int y, int width, int height, bool secure) {
            Debug.Log (DEBUG_TAG + "Calling #CreateTextField");
                textField = new AndroidJavaClass (PLUGIN_CLASS_NAME);
                // The Java method receives six arguments in this order: position, size, the secure
                // flag, and then the screen scale multiplier.
                textField.CallStatic (CREATE_TEXT_FIELD, x, y, width, height, secure, ScreenUtils.GetScaleMultiplier ());
	}
	
    public static string GetText()
    {
        Debug.Log(DEBUG_TAG + "Calling #GetText");
        // The generic CallStatic reads the Java return value as a string.
        return textField.CallStatic<string>(GET_TEXT);
    }

	public static void SetText(string text){
            Debug.Log (DEBUG_TAG + "Calling #SetText" + " with text: " + text);		
            textField.CallStatic (SET_TEXT, text);
	}

	public static void SetTextSize(int size){
            Debug.Log (DEBUG_TAG + "Calling #SetSize" + " with size: " + size);		
            textField.CallStatic (SET_SIZE, size);
	}
	
	public static void HideKeyboard(){
            Debug.Log (DEBUG_TAG + "Calling #HideKeyboard");
            textField.CallStatic (HIDE_KEYBOARD);
	}
	
	public static void RemoveTextField() {
            Debug.Log (DEBUG_TAG + "Calling #Remove");
            textField.CallStatic (REMOVE);
	}

    public static int GetCursorPos()
    {
            Debug.Log(DEBUG_TAG + "Calling #GetCursorPos");
            // The Java return value is read as an int.
            return textField.CallStatic<int>(GET_CURSOR_POS);
    }

    public static void SetCursorPos(int pos)
    {
        Debug.Log(DEBUG_TAG + "Calling #SetCursorPos" + " with pos: " + pos);
        textField.CallStatic(SET_CURSOR_POS, pos);
    }

    public static void RequestFocus()
    {
        Debug.Log(DEBUG_TAG + "Calling #RequestFocus");
        textField.CallStatic(REQUEST_FOCUS);
    }
}
