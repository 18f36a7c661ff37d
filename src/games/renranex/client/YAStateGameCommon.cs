/*
 * Handles messages shared by the in-game states, using two separate tables chosen on each call by
 * the PARTYMODE flag. In party mode every message first needs the listener's engine to be a
 * YAEnginePartyMode with a game panel. Most of those ids update the panel or engine directly:
 * leaderboard, balances, synch data, round settings, card locks, round results and buy-round
 * prompts. In normal mode the ids cover the finished-games list, card corrections, jackpot, player
 * updates and shop items, and the engine is looked up per case and skipped when null. Unmatched
 * ids go to BasicStateGameCommon, and the new-player id calls the base first and then refreshes
 * player status.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.client.hybrid.gamelist;
using games.renranex.client.panels;
using games.renranex.client.parts;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAStateGameCommon : BasicStateGameCommon
    {
        /// <summary>
        /// Typed view of the inherited listener, used for engine and jackpot calls.
        /// </summary>
        private readonly YAListener gameListener;

        public YAStateGameCommon() : base(new YAStateCommon())
        {
            // Base constructor runs first; the inherited listener must be a YAListener or the cast
            // throws.
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            // The flag is read on every message, so a change takes effect on the next message
            // without rebuilding the state.
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // The engine is fetched and cast before the switch, so in party mode every
                // message, even one only passed to the base, needs a non-null YAEnginePartyMode. A
                // null engine throws at getGamePanel, and another engine type throws at the cast.
                YAEnginePartyMode engine = (YAEnginePartyMode)gameListener.getEngine();
                IYAGamePanelPartyMode gamePanel = engine.getGamePanel();

                switch (m.getId())
                {
                    case 410: //SYA_TOP13 = 410;
                        gamePanel.setTop13((SYATop13Msg)m);
                        break;

                    case 412: //SYA_UPDATE_BALANCES_ALL_PLAYERS = 412;
                        engine.updateBalances((SYAUpdateBalancesMsg)m);
                        break;

                    case 413: //SYA_SYNCHRONIZATION_DATA = 413;
                        engine.synch((SYASynchMsg)m);
                        break;

                    case 415: //SYARoundSettingsMsg.SYA_SEND_BUY_ROUND_SETTINGS = 415;
                        gamePanel.setRoundSettings((SYARoundSettingsMsg)m);
                        break;

                    case 417: //POINTS = 417;
                        // The long payload is passed to the panel's setWinst.
                        gamePanel.setWinst(((Msg.LongM)m).Value);
                        break;

                    case 418: //SYAHightRollerShowBankOverlay.SYA_HIGH_ROLLER_SHOW_BANK_OVERLAY_MSG_ID; 
                        // Opens the bank overlay, then reports a no-credits display to the tracker
                        // with 0 as its argument.
                        listener.showBankOverlay();
                        Tracker.globalNoCreditsShown(0);
                        break;

                    case 421:
                        gamePanel.setGsid(((Msg.LongM)m).Value);
                        break;

                    case 422: //LOCK_CARDS
                        gamePanel.lockCards();
                        break;

                    case 423: //UNLOCK_CARDS
                        gamePanel.unlockCards();
                        break;

                    case 427:
                        // Switches to round end before asking the panel for a round result with no
                        // message; id 173 below instead passes the typed result.
                        setState(YAStates.STATE_GAME_ROUND_END);
                        gamePanel.roundResult(null);
                        break;

                    case 428:
                        gamePanel.setYourPlace(((Msg.Int)m).Value);
                        break;

                    case 430:
                        gamePanel.waitForSuperRound();
                        break;

                    case 431:
                        SYANextRoundSP msg = (SYANextRoundSP)m;
                        // The message's currentRound flag only picks which localized chat line is
                        // printed.
                        if (msg.currentRound)
                        {
                            gamePanel.printChatMsg(Env.GetString("LB_ITS_SB_ROUND"));
                        }
                        else
                        {
                            gamePanel.printChatMsg(Env.GetString("LB_NEXT_ROUND_WILL_BE_SB_ROUND"));
                        }
                        break;

                    case 435://SYA_SEND_BUY_ROUND_GET_READY = 435;
                        // The boolean payload only picks the chat text; buyRoundStarted runs for
                        // both values.
                        if (((Msg.Bool)m).Value)
                        {
                            gamePanel.printChatMsg(Env.GetString("LB_SB_ROUND_GET_READY"));
                        }
                        else
                        {
                            gamePanel.printChatMsg(Env.GetString("LB_PPP_ROUND_GET_READY"));
                        }

                        gamePanel.buyRoundStarted();
                        break;

                    case 434: //SYA_SEND_BUY_ROUND_PLAYING_TIME = 434;
                        gamePanel.setSuperRoundWaitingTime(((Msg.Int)m).Value);
                        break;

                    case 439: //SYA_BEFORE_PANEL_START2 = 439; 
                        engine.startTutorialRound();
                        break;

                    case 329: //SYAShowMoneyAddedFeedbackMsg.ID
                    case 510:
                    case 513:
                        // These three ids are passed on unchanged through sendMsg instead of the
                        // base handler.
                        sendMsg(m);
                        break;

                    case 173:
                        // After the state change, the listener gets the raw message first, then
                        // the panel gets it as SYARoundResult.
                        setState(YAStates.STATE_GAME_ROUND_END);
                        listener.roundResult(m);
                        gamePanel.roundResult((SYARoundResult)m);
                        break;

                    case 214: //NEW_PLAYER
                        // Base handling runs first, so the panel's status refresh comes after
                        // whatever the base does for the new player.
                        base.processMessage(m);
                        gamePanel.updatePlayersStatus();
                        break;

                    case 311: //SELF_INFO
                        // With perks enabled, the perks dialog is hidden before the base processes
                        // the self info.
                        if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false))
                        {
                            client.getPerksDialog().hideDialog();
                        }
                        base.processMessage(m);
                        break;

                    case 332: //SYA_SHOW_ACHIEVEMENT_UNLOCKED = 332;
                        // Swallowed in party mode so that the base handler does not process it.
                        break;

                    case 718: // SYA shop item activated
                        // Same share-screen rule as in the free state: portrait only, shown only
                        // when the per-item flag is stored as false, then the flag is set. sendMsg
                        // runs in every case.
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

                        sendMsg(m);
                        break;

                    default:
                        base.processMessage(m);
                        break;
                }
            }
            else
            {
                switch (m.getId())
                {
                    case 511: //SYA_USER_FREE_CUP_OFFER_REPLY_NO = 511;
                    case 512: //SYAUserFreeCupOffer.MID_USER_FREE_CUP_OFFER = 512;
                        // Both free-cup offer ids are forwarded with sendMsg rather than handled
                        // here.
                        sendMsg(m);
                        break;

                    case 445: // SYAFinishedGameInfoMsg.SYA_REMOVE_FINISHED_GAME
                        YAGameListHybrid.RemoveFinishedGame(((Msg.LongM)m).Value);
                        break;

                    case 446: // SYAFinishedGameInfoMsg.SYA_ADD_FINISHED_GAME
                        YAGameListHybrid.AddFinishedGame((SYAAddFinishedGameMsg)m);
                        break;

                    case 407: //SYA_CARD_CORRECT = 407;
                        {
                            // Card corrections are dropped when no engine exists yet.
                            YAEngine engine = gameListener.getEngine();
                            if (engine != null)
                            {
                                engine.cardCorrection((SYACardCorrectionMsg)m);
                            }
                            break;
                        }

                    case 405: //SYA_JACKPOT = 405;
                        {
                            if (!Env.GetBoolean("PARTYMODE", false))
                            {
                                // The long jackpot value goes to the engine when one exists;
                                // otherwise it is dropped.
                                YAEngine engine = gameListener.getEngine();
                                if (engine != null)
                                {
                                    engine.setJackpot(((Msg.LongM)m).Value);
                                }
                            }
                        }
                        break;

                    case 406: //SYA_SHOW_JACKPOT = 406;
                        gameListener.showJackpotMessage((SYAShowJackpotMsg)m);
                        break;

                    case 214: //NEW_PLAYER
                        // Base handling first, then the engine, if any, refreshes player status; a
                        // missing engine only skips the refresh.
                        base.processMessage(m);
                        {
                            YAEngine engine = gameListener.getEngine();
                            if (engine != null)
                            {
                                engine.updatePlayersStatus();
                            }
                        }
                        break;

                    case 718: // SYA shop item activated
                        // Same share-screen rule as the party-mode table above; the message is
                        // forwarded with sendMsg in every case.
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
                        sendMsg(m);
                        break;

                    case 311: //SELF_INFO
                        // On phone layouts the player's balance is unlocked before the base
                        // handles the self info.
                        if (Env.LayoutType == LayoutType.PHONE)
                        {
                            Env.GetMe().unlockBalance();
                        }
                        base.processMessage(m);
                        break;

                    case 504: //YASettingsDialog.YAA_SETTINGS_CHANGED
                        // Swallowed in the normal table, while the round-start state forwards this
                        // id with sendMsg.
                        break;

                    default:
                        base.processMessage(m);
                        break;
                }
            }
        }
    }
}
