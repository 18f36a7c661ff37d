using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Turns a horizontal scroll view into pages ("screens"): the children of its content, one
    /// screen wide each. A drag ends on the nearest screen.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class SnapScroll : MonoBehaviour, IEndDragHandler
    {
        /// <summary>
        /// Tells the index of the screen shown after a drag or a SetCurrentScreen.
        /// </summary>
        public event Action<int> OnScreenChanged;

        private ScrollRect scroll;
        private int screenCount;
        private int currentScreen;

        private ScrollRect Scroll
        {
            get { return scroll ?? (scroll = GetComponent<ScrollRect>()); }
        }

        private void Awake()
        {
            UpdateChildCount();
        }

        /// <summary>
        /// Counts the screens again after children of the content were added or removed.
        /// </summary>
        public void UpdateChildCount()
        {
            screenCount = Scroll.content != null ? Scroll.content.childCount : 0;
            if (currentScreen >= screenCount)
            {
                currentScreen = Math.Max(0, screenCount - 1);
            }
        }

        public void ClearScreenHolder()
        {
            RectTransform content = Scroll.content;
            for (int i = content.childCount - 1; i >= 0; i--)
            {
                Transform child = content.GetChild(i);
                child.SetParent(null, false);
                Destroy(child.gameObject);
            }
            currentScreen = 0;
            UpdateChildCount();
        }

        public void AddScreenHolder(RectTransform screen)
        {
            screen.SetParent(Scroll.content, false);
            UpdateChildCount();
        }

        public void SetCurrentScreen(int index)
        {
            if (screenCount == 0)
            {
                return;
            }
            index = Mathf.Clamp(index, 0, screenCount - 1);
            Scroll.horizontalNormalizedPosition = screenCount > 1 ? (float) index / (screenCount - 1) : 0;
            Scroll.velocity = Vector2.zero;
            if (index != currentScreen)
            {
                currentScreen = index;
                if (OnScreenChanged != null)
                {
                    OnScreenChanged(index);
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (screenCount <= 1)
            {
                return;
            }
            SetCurrentScreen(Mathf.RoundToInt(Scroll.horizontalNormalizedPosition * (screenCount - 1)));
        }
    }
}
