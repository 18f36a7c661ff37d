using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Shows a single buddy row in the Universal Buddy List
    /// Description: Represents a single item in the BuddyTableViewPhone, as a prefab that shows buddy info
    /// </summary>
    public class BuddyTableItemViewPhone : PlayerTableItemView
    {
        /// <summary>
        /// Green button on right side of buddy row (e.g. "Join")
        /// </summary>
        [SerializeField] public Button greenButton = null;
        /// <summary>
        /// Text that shows on green button
        /// </summary>
        [SerializeField] public TMPro.TextMeshProUGUI greenButtonText = null;

        /// <summary>
        /// Adds a new BuddyTableItemViewPhone to the BuddyTableViewPhone
        /// </summary>
        /// <param name="item">Our buddy</param>
        /// <param name="parent">The parent buddy list</param>
        public override void Init(object item, CachedScrollListView parent)
        {
            // The base call must run first so PrefabPath is set before this row can be cached and
            // reused.
            base.Init(item, parent);
            //Add clicked listener to the "Join" button on a player
            greenButton.onClick.AddListener(() =>
            {
                // Listeners are added once per view in Init, and the view is reused for other
                // players, so the lambda reads the player field at click time rather than the Init
                // item.
                parent.GetPresenter<BuddyTable>().JoinRoom(player);
            });

            avatarButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<BuddyTable>().ShowPlayerProfile(player);
            });
        }
        /// <summary>
        /// Updates the buddy list item with basic information about that player, and whether or not to show a "Join" button for him
        /// </summary>
        /// <param name="item">The buddy</param>
        public override void UpdateInfo(object item)
        {
            // The base call sets the player field that every check below reads.
            base.UpdateInfo(item);
            if (player != null)
            {
                // The button starts hidden on every update because a reused row may still show it
                // from a previous buddy.
                greenButton.SetVisible(false);
                // The label text is set again on each update, not only in Init.
                greenButtonText.text = Env.GetString(DefaultKeySet.LB_JOIN);
                //If the buddy plays this same game, a "Join" button may be shown that lets the user enter the buddy's room
                if (player.getServerId() == Env.GetClient().game_id) //this player plays the same game 
                {
                    // A null room means the buddy's port matches no room known to the room list,
                    // and the button stays hidden.
                    var playerRoom = Env.GetRoomList().getRoom(player.getPort());//This is the room that this player is in
                    //If this player is in a room, and is not in my current room, and the room is not full, then show the Join button in his buddy row
                    if (playerRoom != null && playerRoom.canEnter() && !Env.GetRoomList().isCurrentRoom(playerRoom))
                    {
                        greenButton.SetVisible(true);
                    }
                }
            }
        }
    }
}
