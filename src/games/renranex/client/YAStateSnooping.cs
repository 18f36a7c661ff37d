/*
 * Handles messages while watching a game without playing. Player-left, move, opponent-move, roll,
 * hold, reserved-time and next-round wishes go to the listener's engine, and the last-move call id
 * is swallowed. The rest go to BasicStateSnooping. Engine calls are not null-checked, so an engine
 * must exist while snooping.
 */
using com.selmeren.client.state;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.client;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAStateSnooping : BasicStateSnooping
    {
        private readonly YAListener gameListener;
        public YAStateSnooping(BasicStateGameCommon state) : base(state)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            switch (m.getId())
            {
                case 401: //LEFT_THE_GAME = 401;
                    gameListener.getEngine().playerLeaveTheGame(((Msg.Int)m).Value);
                    break;
                case 408://SYA_MOVE = 408;
                    gameListener.getEngine().move((SYAMoveMsg)m);
                    break;
                case 443: //SYA_OPP_MOVE = 443;
                    gameListener.getEngine().oppMove((SYAOppMoveMsg)m);
                    break;
                case 402: //SYA_ROLL = 402;
                    gameListener.getEngine().roll((SYARollMsg)m);
                    break;
                case 403: //SYA_HOLD = 403;
                    gameListener.getEngine().hold((SYAHoldMsg)m);
                    break;
                case 441: //SYA_TIME_RESERVED
                    gameListener.getEngine().reservedTime(((Msg.Int)m).Value);
                    break;
                case 404: //YASO_PLAYER_CALLED_LAST_MOVE
                    // An observer ignores last-move calls, which the your-move state passes to the
                    // engine's loseMove.
                    break;
                case 145: //SPROUND_SP_IM_IN_ROUND
                    // Name and want from the SNextRound message go to the engine, as in the
                    // party-mode round-end state.
                    gameListener.getEngine().playerWantNextRound(((SNextRound)m).name, ((SNextRound)m).want);
                    break;
                default:
                    base.processMessage(m);
                    break;
            }
        }
    }
}
