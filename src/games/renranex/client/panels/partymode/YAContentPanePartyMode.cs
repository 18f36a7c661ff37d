/*
 * Content pane for party mode that keeps the player on the game screen. The static constructor
 * switches ContentPane to the new hierarchy before any instance is built. The constructor makes
 * GAME the default main screen. After loading, it sends a join command and shows the game screen,
 * and showScreen turns every lobby request into the game screen.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content;

namespace games.renranex.client.panels.partymode
{
    public sealed class YAContentPanePartyMode : YAContentPane
    {
        static YAContentPanePartyMode()
        {
            ContentPane.useNewContentPaneHierarchy = true;
        }

        public YAContentPanePartyMode() : base(false)
        {
            mainScreen.setDefaultScreen(MainScreenType.GAME);
            playerTable.hideSeparators();
        }

        /// <summary>
        /// Overridden with an empty body, so no game chat opens in this mode.
        /// </summary>
        public override void showGameChat(bool isPlayer, int gsid = -1){}

        public override void postLoadingActions(bool reconnecting)
        {
            base.postLoadingActions(reconnecting);
            Env.GetClient().addMsg(new com.selmeren.client.nio.cmd.CJoin(326, -1, -1));
            showScreen(GameScreenType.GAME);
        }

        public override bool showScreen(ScreenType2 type)
        {
            // Both any LobbyScreenType and the main LOBBY entry are redirected to
            // GameScreenType.GAME before the base call.
            if (type is LobbyScreenType)
            {
                type = GameScreenType.GAME;
            }
            else if (type == MainScreenType.LOBBY)
            {
                type = GameScreenType.GAME;
            }

            return base.showScreen(type);
        }

        protected override AbstractLandingScreen CreateRoomList()
        {
            return new list.room.YARoomlistDialog();
        }
    }
}
