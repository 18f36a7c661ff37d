/*
 * Tablet chat header that exposes its selectable as a Button and moves itself between two vertical
 * positions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public sealed class HeaderViewTablet : HeaderViewBase
    {
        public Button Button
        {
            get { return GetButtonOfType<Button>(); }
        }

        public void SetHeaderVisible(bool visible)
        {
            // Visible keeps the current x and sets y to -46; hidden resets both x and y to zero.
            RectTransform.anchoredPosition = visible
                ? new Vector2(RectTransform.anchoredPosition.x, -46f)
                : Vector2.zero;
        }
    }
}
