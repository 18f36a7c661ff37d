using System;
using System.Collections.Generic;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.unity
{
    /// <summary>
    /// Binds a key (mostly the back key, Escape) to a button: the key press clicks the button. When
    /// several bound buttons can take the same key, the one bound last wins, so a dialog opened
    /// later takes the key before the screen under it.
    /// </summary>
    public class KeyBinder : MonoBehaviour
    {
        public enum ExecuteSetting
        {
            /// <summary>
            /// Acts only while no shown dialog covers the button.
            /// </summary>
            CLIENT,
            /// <summary>
            /// Acts whenever the button is shown and interactable.
            /// </summary>
            ENABLED,
            /// <summary>
            /// The back button of a menu: like CLIENT.
            /// </summary>
            MENU_BACK_BUTTON,
            /// <summary>
            /// Acts at once, before the other bindings of the key are asked.
            /// </summary>
            immediately
        }

        private static readonly List<KeyBinder> binders = new List<KeyBinder>();
        private static readonly Dictionary<KeyCode, int> handledFrame = new Dictionary<KeyCode, int>();

        private Button button;
        private KeyCode key;
        private bool forceHide;
        private ExecuteSetting executeMode;
        private Action customAction;

        public static void AddHotKeyToButton(Button button, KeyCode key, bool forceHide = false, ExecuteSetting executeMode = ExecuteSetting.CLIENT, Action customAction = null)
        {
            if (button == null)
            {
                return;
            }
            KeyBinder binder = button.gameObject.AddComponent<KeyBinder>();
            binder.button = button;
            binder.key = key;
            binder.forceHide = forceHide;
            binder.executeMode = executeMode;
            binder.customAction = customAction;
            binders.Remove(binder);
            binders.Add(binder);
        }

        private void OnDestroy()
        {
            binders.Remove(this);
        }

        private void Update()
        {
            if (button == null || !Input.GetKeyDown(key))
            {
                return;
            }
            int frame;
            if (handledFrame.TryGetValue(key, out frame) && frame == Time.frameCount)
            {
                return;
            }
            if (executeMode != ExecuteSetting.immediately)
            {
                // The last bound binding of this key that can act takes the key; an immediate one
                // takes it first.
                for (int i = binders.Count - 1; i >= 0; i--)
                {
                    KeyBinder other = binders[i];
                    if (other == null || other == this || other.key != key || !other.CanExecute())
                    {
                        continue;
                    }
                    if (other.executeMode == ExecuteSetting.immediately || binders.IndexOf(this) < i)
                    {
                        return;
                    }
                }
            }
            if (!CanExecute())
            {
                return;
            }
            handledFrame[key] = Time.frameCount;
            Execute();
        }

        private bool CanExecute()
        {
            if (button == null || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable)
            {
                return false;
            }
            if (executeMode == ExecuteSetting.CLIENT || executeMode == ExecuteSetting.MENU_BACK_BUTTON)
            {
                // A dialog on the glass pane covers every button that is not in a shown dialog.
                if (Env.INSTANCE != null && Env.GetGlassPane() != null && Env.GetGlassPane().IsVisible)
                {
                    InternalDialog3D dialog = button.GetComponentInParent<InternalDialog3D>();
                    if (dialog == null || !dialog.IsShowing())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private void Execute()
        {
            if (customAction != null)
            {
                customAction();
            }
            else
            {
                button.onClick.Invoke();
            }
            if (forceHide)
            {
                InternalDialog3D dialog = button.GetComponentInParent<InternalDialog3D>();
                if (dialog != null && dialog.IsShowing())
                {
                    dialog.Hide();
                }
            }
        }
    }
}
