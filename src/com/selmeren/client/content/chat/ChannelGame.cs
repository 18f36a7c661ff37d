/*
 * Game chat channel whose constructor picks a welcome text and reports the fixed index 0.
 * Non-players get the snoop text and players get the game text when that key exists, otherwise the
 * generic Channel welcome is used; <game> is then replaced by the game name.
 */
using System;
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    using com.selmeren.util.support;

    public sealed class ChannelGame : Channel
    {
        public ChannelGame(TextPane text, string ircChannel, bool isPlayer) : base(ChatType.GAME, text)
        {
            this.ircChannel = ircChannel;
            string welcome;
            if (Env.Exists(!isPlayer ? DefaultKeySet.LB_CHAT_WELCOME_SNOOP : DefaultKeySet.LB_CHAT_WELCOME_GAME))
            {
                welcome = Env.GetString(!isPlayer ? DefaultKeySet.LB_CHAT_WELCOME_SNOOP : DefaultKeySet.LB_CHAT_WELCOME_GAME);
            }
            else
            {
                welcome = getWelcomeMessage();
            }

            welcome = welcome.Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
            text.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override int getIndex()
        {
            return 0;
        }
    }
}
