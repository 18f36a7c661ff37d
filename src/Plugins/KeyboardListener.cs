/*
 * Holds the smile keyboard panel and forwards keyboard actions. A singleton made by Create keeps
 * the object given by SetKeyboard and shows or hides it, and it passes text, hide and done
 * requests on to AKeyboardCaller or the chat. SetKeyboard must be called before ShowSmiles or
 * HideSmiles, because both use the object without a null check.
 */
using System.Runtime.InteropServices;
using Code.Plugins.Android;
using com.selmeren.client;
using com.selmeren.util;

namespace Plugins
{
    using UnityEngine;

    public class KeyboardListener : MonoBehaviour
    {
        private GameObject smilesKeyboard;
        private static KeyboardListener instance;
        private bool keyboardShown = false;

        [DllImport("__Internal")]
        private static extern void UnityKeyboardInterface_HideKeyboard();

        [DllImport("__Internal")]
        private static extern void UnityKeyboardInterface_AddText(string text);

        public static KeyboardListener GetInstance()
        {
            return instance;
        }

        public static void Create()
        {
            // Needs an active object named "Listeners" in the scene to parent under. The instance
            // is stored only after that step succeeds.
            var obj = GameObjectUtils.CreateWithComponent<KeyboardListener>();
            obj.transform.SetParent(GameObject.Find("Listeners").transform, false);
            instance = obj;
        }

        public void SetKeyboard(GameObject keyboardObject)
        {
            smilesKeyboard = keyboardObject;
        }

        public void ShowSmiles(string param)
        {
            smilesKeyboard.SetActive(true);
            smilesKeyboard.transform.SetAsLastSibling();
        }

        public void HideSmiles(string param)
        {
            smilesKeyboard.SetActive(false);
        }

        public void Done()
        {
            Env.GetChat().irc.chat.Done();
        }

        public void SetText(string text)
        {
            AKeyboardCaller.AddText(text);
        }

        public bool IsKeyboardShown()
        {
            return keyboardShown;
        }

        public void SetKeyboardShown(bool value)
        {
            keyboardShown = value;
        }

        public void HideKeyboard()
        {
            // keyboardShown is only a flag: callers keep it through SetKeyboardShown, and this
            // method clears it.
            keyboardShown = false;
            AKeyboardCaller.HideKeyboard();
        }
    }
}
