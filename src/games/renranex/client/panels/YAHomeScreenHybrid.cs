/*
 * Presenter for the hybrid home screen, whose view holds a swipe menu of home, lobby and chat
 * pages. It forwards room updates, chat placement, unread counts and page selection to the view.
 * It starts and stops the top-three list with the pane's tables, and opens dialogs for suggested
 * settings and quick play.
 */
using com.selmeren.client;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.data;
using com.selmeren.client.engine.sound;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using games.renranex.client.hybrid;

namespace games.renranex.client.panels
{
    public class YAHomeScreenHybrid : YAHomeScreen
    {
        /// <summary>
        /// Page keys for the swipe menu; the same strings name pages when they are added and when
        /// they get badges.
        /// </summary>
        public const string TAB_HOME_SCREEN = "home";
        public const string TAB_GAME_LIST_HYBRID = "gamelist";
        public const string TAB_CHAT = "chat";
        public const string TAB_LOBBY = "lobby";

        private readonly YATop3PlayersList top3Players;

        public YAHomeScreenHybrid()
        {
            // The view is read in the constructor, so it must already exist once the base
            // constructor finishes.
            top3Players = new YATop3PlayersList(this.GetView<YAHomeScreenHybridView>().top3List);
        }

        public string SelectedPage
        {
            get
            {
                return GetView<YAHomeScreenHybridView>().SelectedPage;
            }
        }

        protected override com.selmeren.client.content.screens.main.lobby.home.HomeScreenView CreateView()
        {
            return YAHomeScreenHybridView.Create(this);
        }

        public override void suggestedSettings(SUnqueue m)
        {
            var suggestedGameDialog = new YASuggestedGameDialog(m);
            suggestedGameDialog.show();
        }
        
        private void OnPlayNow()
        {
            var createGameDialogSimple = new YACreateGameDialogSimple(0, -1, -1);
            createGameDialogSimple.show();
        }

        public void AddChat(RectTransformPanel chat)
        {
            GetView<YAHomeScreenHybridView>().AddChat(chat);
        }

        public void UpdateRoom()
        {
            GetView<YAHomeScreenHybridView>().UpdateRoom();
        }

        public void InitTables()
        {
            // The top-three list is synchronised from the content pane's initTables and released
            // from its deinitTables.
            top3Players.Synch();
        }

        public void DeinitiTables()
        {
            top3Players.Desynch();
        }

        public void SetRoomScreen(RoomScreen roomScreen)
        {
            GetView<YAHomeScreenHybridView>().AddSwipePanel(roomScreen, TAB_LOBBY);
        }

        public override void ShowChat()
        {
            GetView<YAHomeScreenHybridView>().ShowChat(TAB_CHAT);
        }

        public void OnPrivateUnreadMessage(int unreadMsg)
        {
            GetView<YAHomeScreenHybridView>().OnPrivateUnreadMessage(unreadMsg);
        }
    }
}
