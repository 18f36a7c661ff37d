/*
 * Game-information channel with no IRC name and no welcome text, reporting the fixed index 1.
 */
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelGameInfo : Channel
    {
        public ChannelGameInfo(TextPane text) : base(ChatType.GAMEINFO, text)
        {
        }

        public override int getIndex()
        {
            return 1;
        }
    }
}
