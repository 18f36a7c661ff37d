/*
 * Builds the tablet layout of the content pane. The constructor creates a side panel and mounts it
 * in the tablet view. It then moves the chat view, player table and buddy table into that panel,
 * so base construction must already have created chat, playerTable and buddyTable. After a load, a
 * reconnect or a reload, the side panel's room name is refreshed from the current room. The game
 * results screen is created only when the ENABLE_GAME_RESULTS setting is on.
 */
using com.selmeren.client.content.tablet;
using com.selmeren.client.data.room;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.list;
using com.selmeren.client.sound;
using com.selmeren.client.gui;
using UnityEngine;
using SoundManager = com.selmeren.client.sound.SoundManager;

namespace com.selmeren.client.content
{
    public class ContentPaneTablet : ContentPane
    {
        readonly SidePanel sidePanel;

        public ContentPaneTablet(bool enableGameChat) : base(enableGameChat, false, true)
        {
            // CreateSidePanel is virtual and is called from this constructor, so an override runs
            // before the overriding class's own constructor body has run.
            sidePanel = CreateSidePanel();
            var contentPaneTabletView = GetView<ContentPaneTabletView>();
            contentPaneTabletView.AddSidePanel(sidePanel.View);
            // In this layout the chat, the player list and the friend list all sit inside the side
            // panel.
            sidePanel.AddChat(chat.GetView<com.selmeren.client.content.chat.view.ChatViewTablet>().RectTransform);
            sidePanel.AddPlayerList(playerTable);
            sidePanel.AddFriendList(buddyTable);
        }

        protected override ContentPaneView CreateView()
        {
            return ContentPaneTabletView.Create();
        }

        public override BuddyTable CreateBuddyTable()
        {
            return new UniversalBuddyTable();
        }

        public override void postLoadingActions(bool reconnecting)
        {
            base.postLoadingActions(reconnecting);
            // Runs after the base loading steps, both on first load and on reconnect.
            UpdateSidePanelInfo();
        }

        public override void postReloadingActions()
        {
            base.postReloadingActions();
            UpdateSidePanelInfo();
        }

        protected virtual SidePanel CreateSidePanel()
        {
            return new SidePanel();
        }

        protected virtual void UpdateSidePanelInfo()
        {
            // A current room must be set, since its name is read without a null check.
            var currentRoom = Env.GetRoomList().getCurrentRoom();
            GetSidePanel().SetRoomName(currentRoom.name);
        }

        public SidePanel GetSidePanel()
        {
            return sidePanel;
        }

        public virtual void InitSound(bool enable)
        {
        }

        public override void initGameResults()
        {
            var enableGameResults = Env.GetBoolean(data.DefaultKeySet.ENABLE_GAME_RESULTS, false);
            // The null check means repeated calls create and register the results screen only
            // once. The false default leaves it off when the key is absent.
            if (enableGameResults && gameResultScreen == null)
            {
                gameResultScreen = createGameResults();
                gameScreen.setScreen(gameResultScreen.GetView(), global::com.selmeren.client.content.screens.main.game.GameScreenType.GAME_RESULTS);
            }
        }
    }
}
