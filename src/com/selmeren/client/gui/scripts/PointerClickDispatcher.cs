using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Passes the clicks on its object to the listeners of OnClick, so a plain graphic can be
    /// clicked like a button.
    /// </summary>
    public class PointerClickDispatcher : MonoBehaviour, IPointerClickHandler
    {
        public event Action<PointerEventData> OnClick;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClick != null)
            {
                OnClick(eventData);
            }
        }
    }
}
