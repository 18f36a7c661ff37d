using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Contains all the buddies on your buddy list
    /// Description: Represents the entire buddy list, composed of rows as prefabs BuddyTableItemViewPhone. Connects these rows to their prefab
    /// automatically by overriding the CachedScrollListView class.
    /// </summary>
    public class BuddyTableViewPhone : CachedScrollListView
    {
        /// <summary>
        /// Icon that shows up at the top of the selmeren window with how many pending friends are waiting on you.
        /// </summary>
        [SerializeField] private GameObject notificationIconImage = null;
        /// <summary>
        /// Text that shows up on the notificationIconImage that has how many pending friends are waiting for you.
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text notificationIconText = null;
        /// <summary>
        /// Gets the prefab path of a buddy row
        /// </summary>
        /// <param name="item">The player in the buddy list</param>
        /// <returns>Path to the prefab to use for a player in the buddy list</returns>
        public override string GetItemPrefabPath(object item)
        {
            // Every item uses the same prefab path, so all rows share one cache stack.
            return "FriendsList/friendRow";
        }

        /// <summary>
        /// Creates the BuddyTableViewPhone and returns it.
        /// </summary>
        /// <returns>The buddy list.</returns>
        public static BuddyTableViewPhone Create()
        {
            // The view comes from a prefab and is not initialised here; Init with a processor and
            // presenter must still be called.
            BuddyTableViewPhone instance = Env.GetPrefab2<BuddyTableViewPhone>("FriendsList/FriendList");
            return instance;
        }
        /// <summary>
        /// Receives how many buddies are online and offline.  This view does not display these numbers.
        /// </summary>
        /// <param name="onlineNum"></param>
        /// <param name="offlineNum"></param>
        public void SetBuddiesNumber(int onlineNum, int offlineNum)
        {
        }
        /// <summary>
        /// Shows how many pending friend requests are waiting, or hides the notification icon if there are none.
        /// </summary>
        /// <param name="totalPendingNum">How many pending friends request are waiting.</param>
        public void SetTotalPendingBuddiesNum(int totalPendingNum)
        {
            // Zero and negative counts both hide the icon, and the old count text is left as it
            // was.
            if(totalPendingNum > 0)
            {
                notificationIconImage.gameObject.SetActive(true);
                notificationIconText.text = totalPendingNum.ToString();
            } else
            {
                notificationIconImage.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Does nothing in this view.
        /// </summary>
        /// <param name="f"></param>
        public void SetOmniscientIsHere(bool f)
        {
        }

        /// <summary>
        /// Does nothing in this view.
        /// </summary>
        /// <param name="view"></param>
        public void SetPendingBuddies(CachedScrollListView view)
        {
        }
    }
}
