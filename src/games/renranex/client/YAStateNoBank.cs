/*
 * Handles messages in the no-bank state: an observer notice moves the listener to the round-end
 * state, and all other ids go to BasicStateNoBank.
 */
using com.selmeren.client.state;
using com.selmeren.nio;

namespace games.renranex.client
{
    class YAStateNoBank : BasicStateNoBank
    {
        public override void processMessage(Msg m)
        {
            switch (m.getId())
            {
                case 227: //SU_I_AM_OBSERVER
                    listener.setState(YAStates.STATE_GAME_ROUND_END);
                    break;

                default:
                    base.processMessage(m);
                    break;
            }
        }
    }
}
