/*
 * Shows a titled message with one button and forwards the button's click to OnClickListener.
 * Create sets the texts, and Show labels and hooks the button and activates the object. Hide
 * clears the button's events before deactivating, so each Show after a Hide attaches the handler
 * anew.
 */
using System;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    public sealed class YAMessageOverlay : MonoBehaviour
    {
        public Action OnClickListener { get; set; }

        [SerializeField] private TextMeshProUGUI labelTitle;
        [SerializeField] private TextMeshProUGUI labelText;
        [SerializeField] private Button button;

        public void Create(string title, string text = "")
        {
            labelTitle.text = title;
            labelText.text = text;
        }

        public void Show()
        {
            button.SetText(Env.GetString(DefaultKeySet.LB_CHANGE_ROOM_TITLE));
            button.AddOnClickListenerSafe(InvokeEvent);
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            button.ResetEvents();
            gameObject.SetActive(false);
        }

        private void InvokeEvent()
        {
            // A click with no listener set does nothing.
            if (OnClickListener != null)
            {
                OnClickListener.Invoke();
            }
        }
    }
}
