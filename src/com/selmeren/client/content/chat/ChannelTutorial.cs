/*
 * Tutorial channel whose IRC name is "tutorial" passed through Chat.checkChannelName. It is
 * welcomed with the same room-or-generic text and <game> substitution as the lobby channel, with
 * <room> taking the current room name.
 */
using System;
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelTutorial : Channel
    {
        public ChannelTutorial(TextPane text) : base(ChatType.TUTORIAL, text)
        {
            this.ircChannel = Chat.checkChannelName("tutorial");
            string welcome;
            if (Env.Exists(DefaultKeySet.LB_CHAT_WELCOME_ROOM))
            {
                welcome = Env.GetString(DefaultKeySet.LB_CHAT_WELCOME_ROOM);
                welcome = welcome.Replace("<room>", Env.GetString(DefaultKeySet.LB_CURRENT_ROOM_NAME));
            }
            else
            {
                welcome = Channel.getWelcomeMessage();
            }

            welcome = welcome.Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
            this.text.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }
    }
}
