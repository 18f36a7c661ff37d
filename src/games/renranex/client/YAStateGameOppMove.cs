/*
 * Handles messages while an opponent is moving. Roll, hold, move, player-left and reserved-time
 * ids go straight to the listener's engine, and the three ready-queue ids are swallowed.
 * Everything else goes to BasicStateGameOppMove. Engine calls are not null-checked here, so these
 * ids require an engine to exist.
 */
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.common.cmd;
using com.selmeren.client;

namespace games.renranex.client
{
    public class YAStateGameOppMove : BasicStateGameOppMove
    {
        private readonly YAListener gameListener;

        public YAStateGameOppMove(BasicStateGameMove state) : base(state)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            switch (m.getId())
            {
                // Ready-queue ids are dropped during an opponent's move, while the your-move state
                // forwards them with sendMsg.
                case 501:
                case 502:
                case 503:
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
                case 401: //LEFT_THE_GAME = 401;
                    gameListener.getEngine().playerLeaveTheGame(((Msg.Int)m).Value);
                    break;
                case 441:
                    gameListener.getEngine().reservedTime(((Msg.Int)m).Value);
                    break;
                default:
                    base.processMessage(m);
                    break;
            }
        }
    }
}
