/*
 * Base for chat headers, holding one inspector-assigned selectable and a title text; subclasses
 * expose that selectable as their concrete control type.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public abstract class HeaderViewBase : RectTransformPanel
    {
        [SerializeField] private Selectable selectable;

        [SerializeField] public Text title;

        protected T GetButtonOfType<T>() where T : Selectable
        {
            return (T) selectable;
        }
    }
}
