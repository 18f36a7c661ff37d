/*
 * Chat input field that switches the keyboard between smiles and normal modes. A pointer down
 * marks the keyboard as shown and requests the smiles keyboard. On deselect, a touch in the lower
 * 52.5 percent of the screen while the keyboard is shown makes the field reselect itself at the
 * end of the frame. Otherwise it hides the keyboard, restores the normal one and deselects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine.EventSystems;
using Code.Plugins.Android;

namespace Plugins
{
    public class ChatInputField : InputField
    {
        /// <summary>
        /// Percentage of screen height, measured from the bottom, that the keyboard is treated as
        /// covering.
        /// </summary>
        private const float KEYBOARD_HEIGHT_PERCENTS = 52.5f;

        [DllImport("__Internal")]
        private static extern void UnityKeyboardInterface_SetSmilesKeyboard();

        [DllImport("__Internal")]
        private static extern void UnityKeyboardInterface_SetNormalKeyboard();

        public override void OnDeselect(BaseEventData eventData)
        {
            // Input.mousePosition.y counts from the bottom. On a 1920-pixel-high screen the limit
            // is 1920 / 100 * 52.5 = 1008, so a touch at y = 900 keeps focus.
            if ((Input.mousePosition.y <= Screen.height / 100f * KEYBOARD_HEIGHT_PERCENTS) && Input.touchCount > 0 && KeyboardListener.GetInstance().IsKeyboardShown())
            {
                StartCoroutine(SetSelectedGameObjectInNextFrame(eventData));
                return;
            }
            KeyboardListener.GetInstance().HideKeyboard();
            KeyboardListener.GetInstance().SetKeyboardShown(false);
            AKeyboardCaller.SetNormalKeyboard();
            base.OnDeselect(eventData);
        }

        private IEnumerator SetSelectedGameObjectInNextFrame(BaseEventData data)
        {
            // Waiting to the end of the frame lets the current deselection finish before the field
            // is selected again.
            yield return new WaitForEndOfFrame();

            if (data != null)
            {
                EventSystem.current.SetSelectedGameObject(this.gameObject);
                // Marks the event as used once the field is reselected.
                data.Use();
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            KeyboardListener.GetInstance().SetKeyboardShown(true);
            AKeyboardCaller.SetSmilesKeyboard();
            base.OnPointerDown(eventData);
        }
    }
}
