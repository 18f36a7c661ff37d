/*
 * Handles messages while it is the local player's move, using a party-mode or a normal table
 * chosen per message. Both tables send roll, hold and move messages to the listener's engine,
 * forward the three ready-queue ids with sendMsg and start the tutorial on id 914. Score handling
 * is party-mode only. The normal table adds last-move, opponent-move, reserved-time, player-left,
 * next-move and last-player handling. Engine calls are not null-checked, so these ids require an
 * engine.
 */
using com.selmeren.client;
using com.selmeren.client.nio;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client.data;

namespace games.renranex.client
{
    public class YAStateGameYouMove : BasicStateGameYouMove
    {
        private readonly YAListener gameListener;
        public YAStateGameYouMove(BasicStateGameMove state) : base(state)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // The cast runs for every party-mode message; only the score case uses the typed
                // variable, and the others call through gameListener.getEngine().
                YAEnginePartyMode engine = (YAEnginePartyMode)gameListener.getEngine();

                switch (m.getId())
                {
                    case 414: //YAScore.MID_SCORE:
                        // The whole message goes to setScoreFromMsg; the tutorial's normal table
                        // instead passes only the score field to setScore.
                        engine.setScoreFromMsg((SYAScoreMsg)m);
                        break;
                    case 402: //SYA_ROLL = 402;
                        gameListener.getEngine().roll((SYARollMsg)m);
                        break;
                    case 403: //SYA_HOLD = 403;
                        gameListener.getEngine().hold((SYAHoldMsg)m);
                        break;
                    case 408://SYA_MOVE = 408;
                        gameListener.getEngine().move((SYAMoveMsg)m);
                        break;

                    #region game queue

                    case 501: //MC_READY
                    case 502: //MC_READY_YET
                    case 503: //MC_CAN_NOT_READY
                        // Forwarded rather than handled, unlike the opponent-move state, which
                        // drops these ids.
                        sendMsg(m);
                        break;

                    #endregion

                    #region SP/SB ROUND - SERVER gets this message from a client

                    case 914: //TUTORIAL_WANT_TO_PRACTICE
                        // The state switches to tutorial first, so later messages are dispatched
                        // to the tutorial state. Then MC_START_PRACTISING is sent, the listener
                        // starts the tutorial, and a string message carrying the tutorial-button
                        // key is queued on the client.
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
                switch (m.getId())
                {
                    case 404: //YASO_PLAYER_CALLED_LAST_MOVE
                        // Only the normal table handles this id; in party mode it reaches the base
                        // handler.
                        gameListener.getEngine().loseMove(((Msg.Int)m).Value);
                        break;
                    case 402: //SYA_ROLL = 402;
                        gameListener.getEngine().roll((SYARollMsg)m);
                        break;
                    case 408://SYA_MOVE = 408;
                        gameListener.getEngine().move((SYAMoveMsg)m);
                        break;
                    case 443: //SYA_OPP_MOVE = 443;
                        gameListener.getEngine().oppMove((SYAOppMoveMsg)m);
                        break;
                    case 403: //SYA_HOLD = 403;
                        gameListener.getEngine().hold((SYAHoldMsg)m);
                        break;
                    case 441: //SYA_TIME_RESERVED
                        gameListener.getEngine().reservedTime(((Msg.Int)m).Value);
                        break;
                    case 401: //LEFT_THE_GAME = 401;
                        gameListener.getEngine().playerLeaveTheGame(((Msg.Int)m).Value);
                        break;
                    case 442: //SYA_NEXT_MOVE = 442;
                        gameListener.getEngine().nextMove();
                        break;

                    #region game queue

                    case 501: //MC_READY
                    case 502: //MC_READY_YET
                    case 503: //MC_CAN_NOT_READY
                        sendMsg(m);
                        break;
                    #endregion

                    #region SP/SB ROUND - SERVER gets this message from a client

                    case 433: //SYACardGuessingReplyMsg.YACG_LAST_PLAYER:
                        // Only the normal table handles this id; in party mode it falls to the
                        // base handler.
                        gameListener.getEngine().lastPlayerQuestion();
                        break;

                    case 914: //TUTORIAL_WANT_TO_PRACTICE
                        // Same start sequence as in party mode, with the state change still first.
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
        }
    }
}
