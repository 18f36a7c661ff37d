using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Keeps a vertical scroll view at its bottom while content is added, as long as the user has
    /// not scrolled up. Scrolling back to the bottom sticks it again.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class AutoScrollDown : MonoBehaviour
    {
        /// <summary>
        /// How close to the bottom (in normalized position) still counts as the bottom.
        /// </summary>
        private const float BOTTOM = 0.001f;

        private ScrollRect scroll;
        private bool stick = true;
        private bool moving;

        private void Awake()
        {
            scroll = GetComponent<ScrollRect>();
            scroll.onValueChanged.AddListener(OnScrolled);
        }

        /// <summary>
        /// Sticks to the bottom again and goes there, e.g. after the content was replaced.
        /// </summary>
        public void ReInit()
        {
            stick = true;
            ScrollDown();
        }

        private void LateUpdate()
        {
            if (stick && scroll.verticalNormalizedPosition > BOTTOM)
            {
                ScrollDown();
            }
        }

        private void ScrollDown()
        {
            if (scroll == null)
            {
                return;
            }
            moving = true;
            scroll.verticalNormalizedPosition = 0;
            moving = false;
        }

        private void OnScrolled(Vector2 position)
        {
            if (!moving)
            {
                stick = scroll.verticalNormalizedPosition <= BOTTOM;
            }
        }
    }
}
