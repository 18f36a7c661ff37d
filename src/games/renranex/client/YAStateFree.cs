/*
 * Handles messages while the player is in the free state. Game-specific ids go to the game
 * listener, its engine, the finished-games list or the share screens, and every other id goes to
 * BasicStateFree. The base class receives a fresh YAStateCommon, and the constructor keeps a typed
 * view of the inherited listener for the game-specific calls. Some ids switch the state machine to
 * round end before the listener acts, so later messages are dispatched to that state.
 */
using com.selmeren.client;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.client.hybrid.gamelist;
using games.renranex.client.panels;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAStateFree : BasicStateFree
    {
        /// <summary>
        /// The inherited listener cast once to YAListener, so each case can call game-specific
        /// methods without casting again.
        /// </summary>
        private readonly YAListener gameListener;

        public YAStateFree() : base(new YAStateCommon())
        {
            // The base constructor runs before this body; the inherited listener must be a
            // YAListener or this cast throws InvalidCastException and the state cannot be built.
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            switch (m.getId())
            {
                case 416:
                    // Party mode is entered on the listener first, then the waiting dialog and the
                    // client's fake loading screen are hidden.
                    gameListener.joinPartyMode();
                    WaitingDialog.Hide();
                    Env.GetClient<PDClient>().HideFakeLoadingScreen();
                    break;

                case 445: // SYAFinishedGameInfoMsg.SYA_REMOVE_FINISHED_GAME
                    YAGameListHybrid.RemoveFinishedGame(((Msg.LongM)m).Value);
                    break;

                case 446: // SYAFinishedGameInfoMsg.SYA_ADD_FINISHED_GAME
                    YAGameListHybrid.AddFinishedGame((SYAAddFinishedGameMsg)m);
                    break;

                case 444: // SYAFinishedGameInfoMsg.SYA_FINISHED_GAMES_HISTORY
                    YAGameListHybrid.AddFinishedGames((SYAFinishedGamesMsg)m);
                    break;

                case 447: // SYAFinishedGameInfoMsg.SYA_FINISHED_GAME_INFO
                    SYAFinishedGameInfoMsg msg = (SYAFinishedGameInfoMsg)m;
                    // The state changes to round end before the whole typed message is handed to
                    // the listener's showFinishedGame.
                    setState(YAStates.STATE_GAME_ROUND_END);
                    gameListener.showFinishedGame(msg);
                    break;

                case 718: // SYA shop item activated
                    // Share screens show only in portrait layout. The per-item flag defaults to
                    // true, so a screen appears only when the stored value is explicitly false,
                    // and the flag is set to true before showing so it is not shown again. For
                    // example, item type 7 reads and writes USER_CFG_CUP_SHARED_7, or
                    // USER_CFG_DICE_SHARED_7 for a dice item.
                    if (Env.GetClient().IsPortrait)
                    {
                        int itemType = ((Msg.Int)m).Value;

                        if (Env.GetCollections().getItem(itemType).type == com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup &&
                            Env.GetBoolean("ENABLE_CUP_SHOP", false))
                        {
                            if (!Env.GetBoolean("USER_CFG_CUP_SHARED_" + itemType, true))
                            {
                                Env.SetUserValue("USER_CFG_CUP_SHARED_" + itemType, true);
                                YAShareScreen.showCupScreen(false, itemType);
                            }
                        }
                        else if (Env.GetCollections().getItem(itemType).type == com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice &&
                                 Env.GetBoolean("ENABLE_DICE_SHOP", false) &&
                                 !Env.GetBoolean("USER_CFG_DICE_SHARED_" + itemType, true))
                        {
                            Env.SetUserValue("USER_CFG_DICE_SHARED_" + itemType, true);
                            YAShareScreen.showDiceScreen(itemType);
                        }
                    }

                    // Runs in every case, whether or not the layout is portrait or a share screen
                    // was shown.
                    sendMsg(m);
                    break;

                case 512: // SYAUserFreeCupOffer.MID_USER_FREE_CUP_OFFER = 512;
                    // Swallowed so that BasicStateFree does not handle it.
                    break;

                case 515: // SYAPartyCupCongrats.MID_PARTY_CUP_CONGRATS = 515;
                case 516: // SYAPartyCupCongratsRound.MID_PARTY_CUP_CONGRATS_ROUND = 516;
                    // Both ids are passed on unchanged through sendMsg rather than to the base
                    // handler.
                    sendMsg(m);
                    break;

                case 405: // SYA receive jackpot
                    {
                        // Jackpot values are dropped in party mode and when no engine exists yet;
                        // otherwise the long payload goes straight to the engine.
                        if (!Env.GetBoolean("PARTYMODE", false))
                        {
                            YAEngine engine = gameListener.getEngine();
                            if (engine != null)
                            {
                                engine.setJackpot(((Msg.LongM)m).Value);
                            }
                        }
                        break;
                    }

                case 919:
                    // Logs the client out through the global client; the message gets no other
                    // handling.
                    Env.GetClient().Logout();
                    break;

                case 406: // SYAShowJackpotMsg.SYA_SHOW_JACKPOT
                    gameListener.showJackpotMessage((SYAShowJackpotMsg)m);
                    break;

                default:
                    // Every id not listed above falls back to BasicStateFree.
                    base.processMessage(m);
                    break;
            }
        }
    }
}
