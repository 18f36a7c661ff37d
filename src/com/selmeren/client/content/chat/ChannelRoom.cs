/*
 * Extra lobby channel of type LOBBY_EXT that takes its IRC name, language and icon from the
 * caller. It appends a welcome from getWelcomeLangMessage, using the room welcome key as the
 * second key.
 */
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelRoom : Channel
    {
        public string lang;

        public string icon;

        public ChannelRoom(TextPane text, string lang, string ircChannel, string icon) : base(ChatType.LOBBY_EXT, text)
        {
            this.lang = lang;
            this.icon = icon;
            this.ircChannel = ircChannel;
            string welcome = getWelcomeLangMessage(lang, DefaultKeySet.LB_CHAT_WELCOME_LANG_, DefaultKeySet.LB_CHAT_WELCOME_ROOM);
            this.text.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override string getLang()
        {
            return this.lang;
        }
    }
}
