using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Runs action when its object (an input field) loses the selection.
    /// </summary>
    public class ActionOnDeselect : MonoBehaviour, IDeselectHandler
    {
        public Action action;

        public void OnDeselect(BaseEventData eventData)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
