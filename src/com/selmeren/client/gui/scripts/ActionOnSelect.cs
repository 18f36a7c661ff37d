using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Runs action when its object (an input field) is selected.
    /// </summary>
    public class ActionOnSelect : MonoBehaviour, ISelectHandler
    {
        public Action action;

        public void OnSelect(BaseEventData eventData)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
