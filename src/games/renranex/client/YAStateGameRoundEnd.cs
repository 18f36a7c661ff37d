/*
 * Handles messages after a round ends, with separate party and normal tables picked per message by
 * the PARTYMODE flag. In party mode, id 425 moves the machine to the round-start state. Ids other
 * than 425 and 426 pass through a second switch for the leave dialog, round settings and
 * next-round wishes before falling back to BasicStateGameRoundEnd. In normal mode the
 * finished-games list is kept current. The reveal-all-cards id also adds a balance animation on
 * phones and a tracking event before the base handles it.
 */
using com.selmeren.client;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.client.hybrid;
using games.renranex.client.hybrid.gamelist;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAStateGameRoundEnd : BasicStateGameRoundEnd
    {
        private readonly YAListener gameListener;

        public YAStateGameRoundEnd(BasicStateGameCommon state) : base(state)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // Party mode needs a YAEnginePartyMode engine for every message; a null or
                // different engine throws before any case runs.
                YAEnginePartyMode engine = (YAEnginePartyMode)gameListener.getEngine();
                var gamePanel = engine.getGamePanel();

                switch (m.getId())
                {
                    case 426:
                        gamePanel.waitingForPlayers();
                        break;

                    case 425:
                        // The state moves to round start before the panel starts waiting with the
                        // int payload, and the player list's recently unlocked achievements are
                        // then cleared.
                        setState(YAStates.STATE_GAME_ROUND_START);
                        gamePanel.buyRoundWaiting(((Msg.Int)m).Value);
                        Env.GetPlayerList().clearRecentlyUnlockedAchievs();
                        break;

                    default:
                        // Inner switch reached only for ids other than 425 and 426; its default is
                        // the only path to the base handler in party mode.
                        switch (m.getId())
                        {
                            #region YATopBar.GAME_ACTION_LEAVE_GAME in YAContentPaneHybrid

                            case 901:
                                listener.showLeaveDialog();
                                break;

                            #endregion

                            #region Round settings

                            case 415:
                                // SYARoundSettingsMsg.SYA_SEND_BUY_ROUND_SETTINGS:
                                gamePanel.setRoundSettings((SYARoundSettingsMsg)m);
                                break;

                            #endregion

                            #region SP/SB ROUND - CLIENT waits until ROUND_END if the CLIENT jumped in the middle of the round

                            case 145:
                                // SPROUND_SP_IM_IN_ROUND
                                gameListener.getEngine().playerWantNextRound(((SNextRound)m).name, ((SNextRound)m).want);
                                break;

                            #endregion

                            #region CLIENT-SERVER messages - commands Server gets from a client

                            case 503:
                                // Swallowed, so in party mode the base handler does not see it in
                                // this state.
                                break;

                            #endregion

                            default:
                                base.processMessage(m);
                                break;
                        }
                        break;
                }
            }
            else
            {
                switch (m.getId())
                {
                    #region YAFinishedGameInfoMsg

                    // SYAFinishedGameInfoMsg.SYA_REMOVE_FINISHED_GAME:
                    case 445:
                        YAGameListHybrid.RemoveFinishedGame(((Msg.LongM)m).Value);
                        break;

                    // SYAFinishedGameInfoMsg.SYA_ADD_FINISHED_GAME:
                    case 446:
                        YAGameListHybrid.AddFinishedGame((SYAAddFinishedGameMsg)m);
                        break;

                    #endregion

                    #region YAA_GAME_OVER in YAContentPaneHybrid

                    // YAMID_REVEALALLCARDS
                    case 124:
                        if (Env.LayoutType == LayoutType.PHONE)
                        {
                            ((YATopBar)Env.GetClient().GetContentPane<YAContentPaneHybrid>().header).ShowUpdateBalanceAnim();
                        }
                        // The tracking event is sent before base handling, with -1 as its last
                        // argument.
                        TrackerAWS.IngameEvent(Evt.ROUND_ENDED, EvtLoc.INGAME, YAEngine.GetGameInfoForTracker(), -1);
                        base.processMessage(m);
                        break;

                    #endregion

                    default:
                        base.processMessage(m);
                        break;
                }
            }
        }
    }
}
