/*
 * Drives a three-tab friends dialog (friends, incoming requests, add-friend search) on a view
 * component that already sits on the given list view's game object. Create fills the localized
 * labels and wires each tab toggle to its Show method. It also wires the close button to hide the
 * dialog and send a close event, then opens the friends tab. Each Show method acts only when its
 * own toggle is on: it activates its panel, deactivates the other two and reports a screen switch
 * from the old tab to the new one. GetCurrentTabForTracker derives the tab name from which panel
 * is visible, so it gives a different answer before and after the panels change.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.selmeren.client;
using System.Text;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.client.data.player;
using com.selmeren.util;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.list.view;
using com.selmeren.nio;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;

namespace com.selmeren.client.phone.view
{
    public class FriendsListDialogView : InternalDialog3D
    {
        [SerializeField]
        Button closeButton;

        [SerializeField]
        TextMeshProUGUI title;
        
        [SerializeField]
        Toggle friendsTableButton, requestTableButton, searchTableButton;

        [SerializeField]
        Image friendsTableButtonBackground, requestTableButtonBackground, searchTableButtonBackground;

        [SerializeField]
        TextMeshProUGUI friendsTableButtonText, requestTableButtonText, searchTableButtonText;

        [SerializeField]
        GameObject friendList, requestList, searchingDialog;

        private FriendsListDialog presenter;
        private static GameObject prefab;

        public static FriendsListDialogView Create(FriendsListDialog presenter, CachedScrollListView parentView)
        {
            prefab = parentView.gameObject;

            var view = prefab.GetComponent<FriendsListDialogView>();
            view.title.text = Env.GetString(DefaultKeySet.LB_BUDDIES);
            view.friendsTableButtonText.text = Env.GetString(DefaultKeySet.GAME_FRIENDS_BUTTON);
            view.requestTableButtonText.text = Env.GetString(DefaultKeySet.LB_BUDDY_REQUESTS);
            view.searchTableButtonText.text = Env.GetString(DefaultKeySet.LB_ADD_BUDDY);

            // The toggle's new value is ignored, because the Show method checks isOn itself. The
            // flag passed is whether the pointer is inside this toggle, so only a switch made by
            // pressing it is tracked.
            view.friendsTableButton.onValueChanged.AddListener((tg) => view.ShowFriendsList(UIUtils.IsInputInsideRect(view.friendsTableButton.transform)));
            view.requestTableButton.onValueChanged.AddListener((tg) => view.ShowRequestsList(UIUtils.IsInputInsideRect(view.requestTableButton.transform)));
            view.searchTableButton.onValueChanged.AddListener((tg) => view.ShowSearchingDialog(UIUtils.IsInputInsideRect(view.searchTableButton.transform)));

            // Passing false shows the friends panel without sending a switch event.
            view.ShowFriendsList(false);

            view.closeButton.onClick.AddListener(() => {
                view.Hide();
                TrackerAWS.FriendListEvent(Evt.CLOSE, view.GetCurrentTabForTracker(), null);
            });

            view.presenter = presenter;
            return view;
        }

        public void ForceShowFriendsList()
        {
            // The other toggles are turned off before friends is turned on. Their handlers do
            // nothing while off, and turning friends on fires its own handler.
            if (!friendsTableButton.isOn)
            {
                requestTableButton.isOn = false;
                searchTableButton.isOn = false;
                friendsTableButton.isOn = true;
            }
            // Called even when the friends toggle was already on, so the panels are always reset
            // to the friends layout.
            ShowFriendsList(false);
        }

        public override bool CanHideByHotKey()
        {
            return true;
        }

        private void ShowFriendsList(bool userAction)
        {
            if (friendsTableButton.isOn)
            {
                // Read before the panels change, so it names the tab being left, e.g. "ADD_FRIEND"
                // when coming from search.
                var prevTabName = GetCurrentTabForTracker();

                friendList.SetActive(true);
                requestList.SetActive(false);
                searchingDialog.SetActive(false);

                SwitchScreenEvent(userAction, GetCurrentTabForTracker(), prevTabName);
            }
        }

        private void ShowRequestsList(bool userAction)
        {
            if (requestTableButton.isOn)
            {
                //unselect notifier bubble           
                MainMenu.Instance.updateRequestNotifier(0);

                var prevTabName = GetCurrentTabForTracker();

                friendList.SetActive(false);
                requestList.SetActive(true);
                searchingDialog.SetActive(false);

                SwitchScreenEvent(userAction, GetCurrentTabForTracker(), prevTabName);
            }
        }

        private void ShowSearchingDialog(bool userAction)
        {
            if (searchTableButton.isOn)
            {
                var prevTabName = GetCurrentTabForTracker();

                friendList.SetActive(false);
                requestList.SetActive(false);
                searchingDialog.SetActive(true);

                SwitchScreenEvent(userAction, GetCurrentTabForTracker(), prevTabName);
            }
        }

        private void SwitchScreenEvent(bool userAction, string targetScreen, string initialScreen)
        {
            // Programmatic switches pass false and send nothing.
            if (userAction) TrackerAWS.SwitchScreen(EvtLoc.FRIEND_LIST, targetScreen, initialScreen, false, null);
        }

        public string GetCurrentTabForTracker()
        {
            // Checked in this order, so the first visible panel wins; with no panel visible the
            // result is "UNKNOWN".
            if (friendList.IsVisible()) return "FRIENDS";
            if (requestList.IsVisible()) return "FRIEND_REQUEST";
            if (searchingDialog.IsVisible()) return "ADD_FRIEND";
            return "UNKNOWN";
        }
    }
}
