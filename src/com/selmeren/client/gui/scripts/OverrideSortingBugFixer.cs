using UnityEngine;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// A canvas with its own sorting loses it when its object is turned off and on again; this
    /// sets it again each time the object is turned on.
    /// </summary>
    public class OverrideSortingBugFixer : MonoBehaviour
    {
        private Canvas canvas;
        private int sortingOrder;
        private bool overrideSorting;

        private void Awake()
        {
            canvas = GetComponent<Canvas>();
            if (canvas != null)
            {
                sortingOrder = canvas.sortingOrder;
                overrideSorting = canvas.overrideSorting;
            }
        }

        private void OnEnable()
        {
            if (canvas == null)
            {
                return;
            }
            // Sorting set after Awake wins over the one seen then.
            if (canvas.overrideSorting)
            {
                overrideSorting = true;
                sortingOrder = canvas.sortingOrder;
            }
            canvas.overrideSorting = false;
            canvas.overrideSorting = overrideSorting;
            canvas.sortingOrder = sortingOrder;
        }
    }
}
