using UnityEngine;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Contains all pending buddies on your buddy list
    /// Description: Represents the entire pending buddy list, composed of rows as prefabs PendingBuddyTableItemViewPhone. Connects these rows to their prefab
    /// automatically by overriding the CachedScrollListView class.
    /// </summary>
    public class PendingBuddyTableViewPhone : CachedScrollListView
    {
        /// <summary>
        /// Separator objects are compared by reference to the presenter's two instances, so
        /// presenter must be set before any path is asked for.
        /// </summary>
        public override string GetItemPrefabPath(object item)
        {
            if (item == this.GetPresenter<PendingBuddyTable>().ReceivedSeparator ||
                item == this.GetPresenter<PendingBuddyTable>().SentSeparator)
            {
                return "FriendsList/friendSeparator";
            }

            return "FriendsList/pendingFriendRow";
        }

        public static PendingBuddyTableViewPhone Create(CachedScrollListView parentView)
        {
            // The view is looked up on the given view's GameObject; nothing is instantiated, and
            // the result is null if it is missing.
            var instance = parentView.gameObject.GetComponent<PendingBuddyTableViewPhone>();
            return instance;
        }
    }
}
