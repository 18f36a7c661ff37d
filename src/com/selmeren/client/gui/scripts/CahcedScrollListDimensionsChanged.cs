using System;
using UnityEngine;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Tells a cached scroll list when its scroll view changed size, so it can lay out the rows
    /// that are visible now.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class CahcedScrollListDimensionsChanged : MonoBehaviour
    {
        public event Action onSizeChanged;

        private Vector2 size;

        private void Start()
        {
            size = ((RectTransform) transform).rect.size;
        }

        private void LateUpdate()
        {
            Vector2 now = ((RectTransform) transform).rect.size;
            if (now != size)
            {
                size = now;
                if (onSizeChanged != null)
                {
                    onSizeChanged();
                }
            }
        }
    }
}
