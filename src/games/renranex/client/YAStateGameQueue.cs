/*
 * Handles messages while waiting in the game queue. Only the jackpot id is intercepted; every
 * other message goes to BasicStateGameQueue, which this state builds with a null argument.
 */
using com.selmeren.client;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;

namespace games.renranex.client
{
    public class YAStateGameQueue : BasicStateGameQueue
    {
        private readonly YAListener gameListener;

        public YAStateGameQueue() : base(null)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            switch (m.getId())
            {
                case 405: //SYA_JACKPOT = 405;
                    {
                        // Outside party mode the long jackpot value is handed to the engine; in
                        // party mode, or when no engine exists, it is dropped.
                        if (!Env.GetBoolean("PARTYMODE", false))
                        {
                            YAEngine engine = gameListener.getEngine();
                            if (engine != null)
                            {
                                engine.setJackpot(((Msg.LongM)m).Value);
                            }
                        }
                    }
                    break;

                default:
                    base.processMessage(m);
                    break;
            }
        }
    }
}
