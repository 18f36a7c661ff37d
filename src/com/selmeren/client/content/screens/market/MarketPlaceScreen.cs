using com.selmeren.client.data;
using com.selmeren.client.data.achiev;
using UnityEngine;

namespace com.selmeren.client.content.screens.market
{
    /// <summary>
    /// The achievements' market: buying an achievement's item and the server's answers.
    /// </summary>
    public sealed class MarketPlaceScreen
    {
        /// <summary>
        /// Asks the server to buy the market item of the achievement; the player waits for the
        /// answer (S_BUY_MARKET_ITEM).
        /// </summary>
        public void buyItem(int aid)
        {
            dialogs.WaitingDialog.Show();
            Env.GetClient().addMsg(new com.selmeren.nio.Msg.Int(nio.Protocol.C_BUY_MARKET_ITEM, aid));
        }

        /// <summary>
        /// An achievement (a market item) changed. The market keeps no list of its own: the items
        /// are read from Env.GetAchievements(), which holds the change already.
        /// </summary>
        public void update(Achievement achiev)
        {
        }

        /// <summary>
        /// The server answered a purchase.
        /// </summary>
        public void transactionFinished(int reply)
        {
            dialogs.WaitingDialog.Hide();
        }
    }
}
