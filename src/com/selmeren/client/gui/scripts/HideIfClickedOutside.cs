using System;
using UnityEngine;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Tells the listeners of OnClickedOutside when a press lands outside its rectangle while it
    /// is shown, e.g. to close a popup panel.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class HideIfClickedOutside : MonoBehaviour
    {
        public event Action OnClickedOutside;

        private void Update()
        {
            if (OnClickedOutside == null || !Input.GetMouseButtonDown(0))
            {
                return;
            }
            Vector3 p = Input.mousePosition;
            if (!RectTransformUtility.RectangleContainsScreenPoint((RectTransform) transform, new Vector2(p.x, p.y), Camera.main))
            {
                OnClickedOutside();
            }
        }
    }
}
