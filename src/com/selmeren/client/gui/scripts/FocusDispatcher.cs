using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Tells the listeners of OnFocus when its object (an input field) is selected.
    /// </summary>
    public class FocusDispatcher : MonoBehaviour, ISelectHandler
    {
        public event Action OnFocus;

        public void OnSelect(BaseEventData eventData)
        {
            if (OnFocus != null)
            {
                OnFocus();
            }
        }
    }
}
