/*
 * Drives the player list dialog's search box on a view component found on the given list view's
 * game object. Create sets the labels, hooks the close button to the presenter and a close event,
 * and sends every edit of the input field to the presenter's Searching. The search button toggles
 * the input on and off. Turning it off clears the text and searches with an empty string.
 */
using com.selmeren.client.list.view;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data;
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.data.tracking.aws;

namespace com.selmeren.client.phone.view
{
    public class PlayerListDialogView : InternalDialog3D
    {
        [SerializeField]
        TextMeshProUGUI dialogTitile;

        [SerializeField]
        Text searchFieldText;

        [SerializeField]
        Image inputBackground;

        [SerializeField]
        Text inputText;

        [SerializeField]
        InputField inputField;

        [SerializeField]
        Button searchButton;

        [SerializeField]
        Button closeButton;

        private PlayerListDialog presenter;

        private bool inputFieldState = false;

        private static GameObject prefab;

        public static PlayerListDialogView Create (PlayerListDialog presenter, CachedScrollListView parentView)
        {
            prefab = parentView.gameObject;

            var view = prefab.GetComponent<PlayerListDialogView>();
            view.dialogTitile.text = Env.GetString(DefaultKeySet.LB_PLAYER_LIST);
            view.searchFieldText.text = Env.GetString(DefaultKeySet.LB_GAME_SEARCH_PLAYER);

            view.closeButton.onClick.AddListener (() =>
            {
                presenter.Hide();
                TrackerAWS.SimpleEvent(Evt.CLOSE, EvtLoc.PLAYERLIST, false);
                
            });

            // Cleared first so a repeated Create on the same object leaves one toggle listener,
            // not two that would cancel each other out.
            view.searchButton.onClick.RemoveAllListeners();
            view.searchButton.onClick.AddListener(view.SearchFieldTrigger);

            view.inputField.onValueChanged.AddListener((a)=> 
            {
                view.Searching(view.inputField.text);
            });

            view.presenter = presenter;
            return view;
        }

        void SearchFieldTrigger()
        {
            // Starts false, so the first press shows the input.
            inputFieldState = !inputFieldState;

            inputText.enabled = inputFieldState;
            inputField.enabled = inputFieldState;
            inputBackground.enabled = inputFieldState;
            if (!inputFieldState)
            {
                // Both the displayed text and the field value are cleared, then an empty search is
                // sent so the presenter's filter resets.
                inputField.textComponent.text = string.Empty;
                inputField.text = string.Empty;
                Searching(string.Empty);
            }
        }

        void Searching(string s)
        {
            presenter.Searching(s);
        }

        public override bool CanHideByHotKey()
        {
            return true;
        }
    }
}
