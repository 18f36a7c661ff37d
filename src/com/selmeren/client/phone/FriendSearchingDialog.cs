/*
 * Presenter for the add-friend box. It checks the typed name against the buddy list and either
 * shows an error or sends an add request and records a tracking event tagged with the friends
 * list's current tab.
 */
using com.selmeren.client.data;
using com.selmeren.client.phone.view;
using com.selmeren.nio;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.list.view;
using com.selmeren.util;

namespace com.selmeren.client.phone {
    public class FriendSearchingDialog : Presenter<FriendSearchingDialogView> {

        private readonly FriendsListDialog friendsListDialog;

        public FriendSearchingDialog(CachedScrollListView parentView, FriendsListDialog friendsListDialog) {
            this.friendsListDialog = friendsListDialog;
            view = FriendSearchingDialogView.Create(this, parentView);
        }

        public void AddBuddy(string name) {
            // Only names already on the buddy list reach the error branch; each one gets an error
            // message.
            if (Env.GetBuddiesList().getNames().Contains(name)) {
                BasicPlayer player = Env.GetBuddy(name);
                // Uses the low 16 bits of the buddy attributes; states 2 and 8 get the
                // already-in-requests message, and any other state gets the already-in-friends
                // message.
                int state = player.getBuddyAttributes() & 0xffff;
                if (state == 2 || state == 8) {
                    ShowAddBuddyErrorMessage(name + Env.GetString(DefaultKeySet.LB_PLAYER_ALREADY_IN_REQUESTS));
                } else {
                    ShowAddBuddyErrorMessage(name + Env.GetString(DefaultKeySet.LB_PLAYER_ALREADY_IN_FRIENDS));
                }
            } else {
                view.HideAddBuddyErrorMessage();
                // An empty name only clears the error; nothing is sent and nothing is tracked.
                if (!string.IsNullOrEmpty(name)) {
                    // Queues a string message with id 356 that carries the name.
                    Env.GetClient().addMsg(new Msg.Str(356, name));
                    TrackerAWS.FriendListEvent(Evt.ADD_FRIEND, friendsListDialog.GetCurrentTabForTracker(), null);
                }
            }
        }

        public void ShowAddBuddyErrorMessage(string message) {
            view.ShowAddBuddyErrorMessage(message);
        }
    }
}
