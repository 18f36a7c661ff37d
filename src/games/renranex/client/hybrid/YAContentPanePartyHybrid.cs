/*
 * Party-mode variant of the hybrid pane with no home screen, so the client stays on the game
 * screen. Lobby screen requests are redirected to the game screen and the header is kept hidden.
 * After loading, the client sends a join command and shows the game.
 */
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.nio.cmd;

namespace games.renranex.client.hybrid
{
    public class YAContentPanePartyHybrid : YAContentPaneHybrid
    {
        public YAContentPanePartyHybrid() : base(false)
        {
            mainScreen.setDefaultScreen(com.selmeren.client.content.screens.main.MainScreenType.GAME);
            playerTable.hideSeparators();
            // The chat is placed in game mode at once, because screenChanged is overridden to do
            // nothing.
            SetChatIngameMode(true);
            header.Hide();
        }

        public override void postLoadingActions(bool reconnecting)
        {
            base.postLoadingActions(reconnecting);
            com.selmeren.client.Env.GetClient().addMsg(new CJoin(326, -1, -1));
            showScreen(GameScreenType.GAME);
        }
        
        public override bool showScreen(ScreenType2 type)
        {
            // Every lobby screen type, and the main lobby, become the game screen.
            if (type is LobbyScreenType)
                type = GameScreenType.GAME;
            else if (type == com.selmeren.client.content.screens.main.MainScreenType.LOBBY)
                type = GameScreenType.GAME;

            header.Hide();
            return base.showScreen(type);
        }

        public override void screenChanged(ScreenType2 type)
        {
        }
    }
}
