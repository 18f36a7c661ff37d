/*
 * Room lobby channel that appends a welcome line when built. If LB_CHAT_WELCOME_ROOM exists, that
 * text is used with <room> filled from the current room name, otherwise the generic welcome. It
 * reports index 2, its own icon and a fixed tracker id.
 */
using System;
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelLobby : Channel
    {
        public ChannelLobby(TextPane text, string ircChannel) : base(ChatType.LOBBY, text)
        {
            this.ircChannel = ircChannel;
            this.addWelcomeMessage();
        }

        public override int getIndex()
        {
            return 2;
        }

        public override string getIcon()
        {
            return "icon_playgames_smallextra";
        }

        public void addWelcomeMessage()
        {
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

            // <game> is substituted in either branch, so the generic welcome can carry it too.
            welcome = welcome.Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
            this.text.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override string getTrackerStringID()
        {
            return "GENERAL_ROOM_CHAT";
        }
    }
}
