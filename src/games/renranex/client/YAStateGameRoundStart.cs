/*
 * Handles messages while a round is starting. In party mode the buy-round start id starts the
 * panel's countdown with its int payload. In normal mode the settings-changed id is forwarded with
 * sendMsg. Everything else goes to BasicStateGameRoundStart.
 */
using com.selmeren.client;
using com.selmeren.client.state;
using com.selmeren.nio;
using games.renranex.client.engine;


namespace games.renranex.client
{
    public class YAStateGameRoundStart : BasicStateGameRoundStart
    {
        private readonly YAListener gameListener;

        public YAStateGameRoundStart(YAStateGameCommon common) : base(common)
        {
            gameListener = (YAListener)listener;
        }

        public override void processMessage(Msg m)
        {
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // Party mode needs a YAEnginePartyMode with a panel for every message, even one
                // only passed to the base.
                YAEnginePartyMode engine = (YAEnginePartyMode)gameListener.getEngine();
                var gamePanel = engine.getGamePanel();

                switch (m.getId())
                {
                    #region YABuyRoundHybrid - YABuyRound - Timer for counting down seconds
                    case 424:
                        //YYA_BUY_ROUND_START:
                        gamePanel.startBuyRound(((Msg.Int)m).Value);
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
                    case 504: //YASettingsDialog.YAA_SETTINGS_CHANGED
                        // Forwarded here, while the common game state swallows the same id.
                        sendMsg(m);
                        break;

                    default:
                        base.processMessage(m);
                        break;
                }
            }
        }
    }
}
