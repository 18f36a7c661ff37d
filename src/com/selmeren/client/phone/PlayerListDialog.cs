/*
 * Presenter for the player list; search text is passed straight to the content pane's player table
 * as its filter.
 */
using com.selmeren.client.list.view;
using com.selmeren.client.phone.view;
using com.selmeren.util;

namespace com.selmeren.client.phone {
    public class PlayerListDialog : Presenter<PlayerListDialogView> {
        public PlayerListDialog(CachedScrollListView parentView) {
            view = PlayerListDialogView.Create(this, parentView);
        }

        /// <summary>
        /// Each call replaces the table's filter with s.
        /// </summary>
        public void Searching(string s) {
            Env.GetClient().contentPane.PlayerTable.SetPlayersFilter(s);
        }

        public void Show() {
            View.ForceShow();
        }

        public void Hide() {
            View.Hide();
        }
    }
}
