/*
 * Ban confirmation overlay for a player, titled from LB_BAN_PLAYER_TITLE with localized Yes and No
 * buttons. The one-argument constructor passes action 1, IP ban on and PC ban off.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.nio;
using static com.selmeren.client.data.DefaultKeySet;

namespace com.selmeren.client.content.adminbox
{
    public class OverlayBanNew : OverlayPanel
    {
        public OverlayBanNew(string nick)
            : this(nick, 1, true, false)
        {
        }

        public OverlayBanNew(string nick, int defaultAction, bool banByIP, bool banByPC)
            : base(Env.GetString("LB_BAN_PLAYER_TITLE"), string.Empty, new string[] {Env.GetString(LB_YES), Env.GetString(LB_NO)}, null, 320, null, null)
        {
        }
    }
}
