/*
 * Builds one room-list row: a static factory makes the row, passes the room and join callback to
 * the base Init, fills the player and buddy counts, and sends friends-icon taps to the presenter.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view
{
    public class RowRoomView : RowRoomTabletBase
    {
        [SerializeField] private Button iconFriends = null;
        [SerializeField] private TMPro.TextMeshProUGUI labelPlayers = null;
        [SerializeField] private TMPro.TextMeshProUGUI labelFriends = null;

        public static RowRoomView Create(RoomlistDialogView.RowRoom presenter, Room room, JoinRoomDelegate joinRoomCallback)
        {
            var instance = Create<RowRoomView>();
            instance.Init(room, joinRoomCallback);

            // The lambda captures this room, so each row reports its own room when tapped.
            instance.iconFriends.onClick.AddListener(() => { presenter.OnFriendsTap(room); });

            instance.labelPlayers.text = room.players.ToString();
            instance.labelFriends.text = room.getBuddies().Count.ToString();

            // With zero buddies the count label and icon both hide; three buddies shows "3".
            bool isVisible = room.getBuddies().Count != 0;
            instance.labelFriends.SetVisible(isVisible);
            instance.iconFriends.SetVisible(isVisible);

            instance.buttonFull.SetText(Env.GetString(DefaultKeySet.LB_FULL));
            instance.buttonInvisible.SetText(Env.GetString(DefaultKeySet.LB_INVISIBLE));

            return instance;
        }

        public Vector2 getIconFriendsPos()
        {
            // transform.position is in world space; converting to Vector2 drops z.
            return iconFriends.transform.position;
        }
    }
}
