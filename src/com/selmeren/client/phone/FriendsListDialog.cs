/*
 * Presenter for the friends list. It builds the search sub-dialog on the same parent view and
 * hooks the table's profile, accept, decline and cancel actions so that each is reported to
 * tracking with the tab that is open when the action happens.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.list;
using com.selmeren.client.phone.view;
using com.selmeren.util;

namespace com.selmeren.client.phone {
    public class FriendsListDialog : Presenter<FriendsListDialogView> {

        public FriendSearchingDialog friendSearchingDialog;

        public FriendsListDialog(BuddyTable parent) {
            // The search dialog shares parent.View with this dialog and gets a back-reference so
            // it can read the current tab.
            friendSearchingDialog = new FriendSearchingDialog(parent.View, this);
            view = FriendsListDialogView.Create(this, parent.View);
            // The lambdas read the tab at event time, not when they are registered.
            parent.AddOpenProfileListener((BasicPlayer player) => TrackerAWS.FriendListEvent(Evt.PLAYER_PROFILE, view.GetCurrentTabForTracker(), player));
            parent.AddAcceptInviteListener((BasicPlayer player) => TrackerAWS.FriendListEvent(Evt.ACCEPT, view.GetCurrentTabForTracker(), player));
            parent.AddDeclineInviteListener((BasicPlayer player) => TrackerAWS.FriendListEvent(Evt.DECLINE, view.GetCurrentTabForTracker(), player));
            parent.AddCancelInviteListener((BasicPlayer player) => TrackerAWS.FriendListEvent(Evt.CANCEL, view.GetCurrentTabForTracker(), player));
        }

        /// <summary>
        /// Forces the friends list tab before showing the dialog.
        /// </summary>
        public void Show() {
            view.ForceShowFriendsList();
            View.ForceShow();
        }

        public string GetCurrentTabForTracker() {
            return View.GetCurrentTabForTracker();
        }
    }
}
