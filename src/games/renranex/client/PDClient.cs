using System.Collections;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.client.hybrid;
using games.renranex.client.panels;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    /// <summary>
    /// Client for the dice game (game id 33) in the portrait phone layout; it builds the hybrid
    /// content pane and the waiting screen, and the engine of the table the player sits at or
    /// watches.
    /// </summary>
    public sealed class PDClient : Client
    {
        /// <summary>
        /// A table seats up to four players, one for each seat colour.
        /// </summary>
        public const int PLAYER_MAX_COUNT = 4;

        /// <summary>
        /// Engine of the current game; null between games outside party mode.
        /// </summary>
        private YAEngine engine;

        /// <summary>
        /// Built once: its game panel stays on the game screen and is reused by every later game.
        /// </summary>
        private YAEngine gameEngine;

        /// <summary>
        /// The content folder names the game's sounds (audio/renranex/); its prefabs are found by
        /// game id, under RenraNex and RoyalDiceHybrid_Temp.
        /// </summary>
        public PDClient(PDBehaviour parentBehaviour) : base("renranex", parentBehaviour, LayoutType.PHONE, true)
        {
            // Game id this client reports for itself.
            game_id = 33;
        }

        protected override ClientListener initListener()
        {
            return new YAListener(this);
        }

        public override MsgFactory getMsgFactory()
        {
            return new YAPlayerMsgFactory();
        }

        protected override void loadConst()
        {
            YADefaultValues.setDefaultValues(this, Env.GetDefaults());
        }

        /// <summary>
        /// The content pane must exist before the waiting screen is attached to it. In party mode
        /// the player always sits at the party table, so its engine is built with the screens.
        /// </summary>
        protected override IEnumerator initGame()
        {
            if (Env.GetBoolean("PARTYMODE"))
            {
                contentPane = new YAContentPanePartyHybrid();
            }
            else
            {
                contentPane = new YAContentPaneHybrid();
            }

            // Yields one frame after the content pane is built before the remaining screens are
            // created.
            yield return null;

            wfps = new YAWFPScreen();
            cgd = new YACreateGameDialogV2();
            contentPane.setGameScreens();

            if (Env.GetBoolean("PARTYMODE"))
            {
                startEngine();
            }
        }

        public YAEngine getEngine()
        {
            return engine;
        }

        /// <summary>
        /// Called when the player is back in the lobby; the next game starts the engine again.
        /// </summary>
        public void clearEngine()
        {
            engine = null;
        }

        /// <summary>
        /// The engine is created on first use, party or normal after PARTYMODE, and its game panel
        /// becomes the game screen.
        /// </summary>
        private YAEngine startEngine()
        {
            if (gameEngine == null)
            {
                if (Env.GetBoolean("PARTYMODE"))
                {
                    gameEngine = new YAEnginePartyMode(this);
                }
                else
                {
                    gameEngine = new YAEngineNormal(this);
                }
                contentPane.setScreen(gameEngine.GetGamePanel().getView(), GameScreenType.GAME);
            }
            engine = gameEngine;
            return engine;
        }

        public void newGame(SYANewRoundMsg m)
        {
            startEngine().newRound(m);
        }

        public void snoopOk(SYASnoopMsg m)
        {
            startEngine().snoopOk(m);
        }

        public void restore(SYARestoreMsg m)
        {
            startEngine().restore(m);
        }

        public void showFinishedGame(SYAFinishedGameInfoMsg m, bool gameChannelReadOnly)
        {
            startEngine().showFinishedGame(m, gameChannelReadOnly);
        }

        /// <summary>
        /// Covers a room change with the loading screen until the new room answers.
        /// </summary>
        public void ShowFakeLoadingScreen()
        {
            showPreloadPanel();
        }

        public void HideFakeLoadingScreen()
        {
            ShowScreen(ScreenType.CONTENT_PANE);
        }
    }
}
