/*
 * Builds the side panel. The constructor creates the player and room info presenters and places
 * their views in the panel view. Later calls add the chat, player list and friend list as tabs
 * keyed by SideTab values. They also link views together: the player list receives the room info's
 * player-count text, and the friend list receives the panel's friend-requests badge.
 */
using System.Collections.Generic;
using com.selmeren.client.content.tablet.view;
using com.selmeren.client.list;
using com.selmeren.client.list.view;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.tablet
{
    public class SidePanel : SimplePresenter<SidePanelView>
    {
        public SidePanel()
        {
            var playerInfoPanel = new PlayerInfoPanel();
            View.AddPlayerInfoPanel(playerInfoPanel.View);

            RoomInfoPanel = new RoomInfoPanel();
            View.AddRoomInfoPanel(RoomInfoPanel.View);
        }

        protected override SidePanelView CreateView()
        {
            return SidePanelView.Create(this);
        }

        /// <summary>
        /// Kept so SetRoomName and AddPlayerList can reach the room info view.
        /// </summary>
        protected RoomInfoPanel RoomInfoPanel { get; private set; }

        public void AddChat(RectTransform chat)
        {
            View.AddTab((int) SideTab.CHAT, chat);
        }

        /// <summary>
        /// The cast needs a PlayerTableViewTablet; any other view type throws InvalidCastException.
        /// </summary>
        public void AddPlayerList(PlayerTable list)
        {
            var view = (PlayerTableViewTablet) list.View;
            View.AddTab((int) SideTab.PLAYERLIST, view.RectTransform);
            view.SetPlayersCountComponent(RoomInfoPanel.View.PlayerAmount);
        }

        public void AddFriendList(BuddyTable list)
        {
            // The cast needs a UniversalBuddyTableViewTablet, or it throws InvalidCastException.
            var view = (UniversalBuddyTableViewTablet) list.View;
            View.AddTab((int) SideTab.FRIENDLIST, view.RectTransform);
            view.SetFriendRequestsBadge(View.GetFriendRequestsBadge());
        }

        public void ShowChat()
        {
            view.ShowTab((int)SideTab.CHAT); 
        }

        public void SetRoomName(string roomName)
        {
            RoomInfoPanel.View.RoomName = roomName;
        }

        public virtual void SetRoomType(string roomType)
        {
        }

        /// <summary>
        /// Toggle names in chat, player list, friend list order; subclasses may override them.
        /// </summary>
        protected internal virtual List<string> GetTabNames()
        {
            var result = new List<string>();
            result.Add("toggle_chat");
            result.Add("toggle_playerlist");
            result.Add("toggle_friendslist");
            return result;
        }
    }
}
