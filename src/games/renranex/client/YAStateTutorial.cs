/*
 * Handles messages during the practice tutorial. A Message overload drops id 143 and passes the
 * rest to its base. The Msg overload picks a party-mode or normal table per message. Both tables
 * send roll, hold, move, card-init, bad-roll, cancel and score messages to the listener's engine
 * and hand the ready ids to the listener's tutorialUserAction. The party-mode table also swallows
 * a block of round and balance ids, shows tutorial arrows and handles leaving. Unmatched ids go to
 * BasicStateTutorial.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.client.parts;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAStateTutorial : BasicStateTutorial
    {
        /// <summary>
        /// Typed view of the inherited listener; the base constructor runs first, and the cast
        /// throws if the listener is not a YAListener.
        /// </summary>
        private readonly YAListener gameListener;

        public YAStateTutorial(YAStateGameCommon state) : base(state)
        {
            gameListener = (YAListener)listener;
        }

        /// <summary>
        /// Overload for Message rather than Msg; id 143 is swallowed here, as it is in the Msg
        /// party-mode table.
        /// </summary>
        public override void processMessage(Message m)
        {
            switch (m.getId())
            {
                case 143:
                    break;

                default:
                    base.processMessage(m);
                    break;
            }
        }

        public override void processMessage(Msg m)
        {
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // Party mode needs a YAEnginePartyMode with a game panel before any case runs,
                // even for ids that are then dropped.
                YAEnginePartyMode engine = (YAEnginePartyMode)gameListener.getEngine();
                IYAGamePanelPartyMode gamePanel = engine.getGamePanel();

                switch (m.getId())
                {
                    #region CLIENT-SERVER messages - commands Server gets from a client

                    // Each id in this block except the score is received and dropped during the
                    // tutorial, so neither the panel nor the base handler acts on it.
                    case 410: //SYA_TOP13 = 410;
                        break;
                    case 412: //SYA_UPDATE_BALANCES_ALL_PLAYERS = 412;
                        break;
                    case 413: //SYA_SYNCHRONIZATION_DATA = 413;
                        break;
                    case 414: //SYAScoreMsg.SYA_SCORE = 414;
                        // The only id in this block that is acted on.
                        engine.setScoreFromMsg((SYAScoreMsg)m);
                        break;
                    case 415: //SYARoundSettingsMsg.SYA_SEND_BUY_ROUND_SETTINGS = 415;
                        break;
                    case 422: //LOCK_CARDS
                        break;
                    case 423: //UNLOCK_CARDS
                        break;
                    case 424: //yBYA_BUY_ROUND_START;
                        break;
                    case 425:
                        break;
                    case 426:
                        break;
                    case 427:
                        break;
                    case 428:
                        break;
                    case 429:
                        break;
                    case 430:
                        break;
                    case 431:
                        break;
                    case 435://SYA_SEND_BUY_ROUND_GET_READY = 435;
                        break;
                    case 433: //HIGH-ROLLER_POKER_QUESTION = 433; Example: It is your turn!
                        break;
                    case 434: //SYA_SEND_BUY_ROUND_PLAYING_TIME = 434;
                        break;

                    #endregion

                    case 409: //SYA_INIT_CARD = 409;
                        gameListener.getEngine().initCardMsg((SYAInitCardMsg)m);
                        break;
                    case 402: //SYA_ROLL = 402;
                        gameListener.getEngine().roll((SYARollMsg)m);
                        break;
                    case 403: //SYA_HOLD = 403;
                        gameListener.getEngine().hold((SYAHoldMsg)m);
                        break;
                    case 437: //BAD_ROLLED
                        gameListener.getEngine().enableRoll((Msg.Int)m);
                        break;
                    case 408://SYA_MOVE = 408;
                        gameListener.getEngine().move((SYAMoveMsg)m);
                        break;
                    case 436: //DO_NOT_DO_ACTION
                        gameListener.getEngine().cancelRoll();
                        break;
                    case 440: //SYA_TUTORIAL_TOP_13 = 440;
                        gameListener.getEngine().tutorialTop13(((Msg.Int)m).Value);
                        break;
                    case 501: //MC_READY
                    case 502: //MC_READY_YET
                    case 503: //MC_CAN_NOT_READY
                        // Ready ids go to the listener's tutorial handler instead of being
                        // forwarded as in the your-move state.
                        gameListener.tutorialUserAction(m);
                        break;

                    #region TUTORIAL MESSAGES

                    case 901:
                        //YATopBar.GAME_ACTION_LEAVE_GAME;
                        sendMsg(new Msg(513));
                        sendMsg(Protocol.MC_STOP_PRACTISING);
                        // A practice left midway takes its hint away (the finished practice's OK
                        // has hidden it already).
                        listener.tutorialHideHint();
                        gamePanel.finishTutorial();
                        break;

                    case 143: //SBP2_ALLOW_ROUND_FOR_FEE_CLICKED = 143;
                    case 173: //SYA_YOUR_WINNINGS = 173;
                        // Both ids are swallowed during practice, so no round-for-fee or winnings
                        // handling runs.
                        break;

                    case 606: //not in game panel - all handled in YAStateTutorial
                        // The message itself carries the arrow data, cast to
                        // YATutorialEngine.UITutorialArrow for the engine.
                        gameListener.getEngine().showTutorialArrow((YATutorialEngine.UITutorialArrow)m);
                        break;

                    case 914: //TUTORIAL_WANT_TO_PRACTICE
                        // The same start sequence runs even though this state is already the
                        // tutorial: state set, start message sent, startTutorial called and the
                        // button message queued.
                        setState(YAStates.STATE_TUTORIAL);
                        sendMsg(Protocol.MC_START_PRACTISING);
                        listener.startTutorial();
                        Env.GetClient().addMsg(new Msg.Str(335, DefaultKeySet.UI_TUTORIAL_BUTTON));
                        break;

                    #endregion

                    default:
                        base.processMessage(m);
                        break;
                }
            }
            else
            {
                // The normal table has no leave, arrow or swallowed-round cases, so those ids
                // reach the base handler.
                switch (m.getId())
                {
                    case 402: //SYA_ROLL = 402;
                        gameListener.getEngine().roll((SYARollMsg)m);
                        break;
                    case 408://SYA_MOVE = 408;
                        gameListener.getEngine().move((SYAMoveMsg)m);
                        break;
                    case 409: //SYA_INIT_CARD = 409;
                        gameListener.getEngine().initCardMsg((SYAInitCardMsg)m);
                        break;
                    case 437: //BAD_ROLLED
                        gameListener.getEngine().enableRoll((Msg.Int)m);
                        break;
                    case 438:
                        // Only the normal table handles this id, enabling the engine's tutorial
                        // throw.
                        gameListener.getEngine().setTutorialThrowEnabled();
                        break;
                    case 403: //SYA_HOLD = 403;
                        gameListener.getEngine().hold((SYAHoldMsg)m);
                        break;
                    case 436: //DO_NOT_DO_ACTION
                        gameListener.getEngine().cancelRoll();
                        break;
                    case 501: //MC_READY
                    case 502: //MC_READY_YET
                    case 503: //MC_CAN_NOT_READY
                        listener.tutorialUserAction(m);
                        break;
                    case 414: //YAScore.MID_SCORE:
                        // Only the score field is passed to setScore, unlike party mode, which
                        // passes the whole message to setScoreFromMsg.
                        gameListener.getEngine().setScore(((SYAScoreMsg)m).score);
                        break;

                    default:
                        base.processMessage(m);
                        break;
                }
            }

        }
    }
}
