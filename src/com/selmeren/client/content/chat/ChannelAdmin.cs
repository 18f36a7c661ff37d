/*
 * Admin chat channel holding its IRC channel, a separate help-channel name and a language. On
 * construction it appends a language-dependent welcome text in the welcome color; getLang reports
 * the stored language.
 */
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelAdmin : Channel
    {
        public bool joined;

        public string lang;

        public string ircHelpChannel;

        public ChannelAdmin(TextPane text, string lang, string ircChannel, string ircHelpChannel) : base(ChatType.ADMIN, text)
        {
            this.ircChannel = ircChannel;
            this.ircHelpChannel = ircHelpChannel;
            this.lang = lang;
            string welcome = getWelcomeLangMessage(lang, DefaultKeySet.LB_CHAT_WELCOME_LANG_, DefaultKeySet.LB_CHAT_WELCOME_LANG);
            this.text.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override string getLang()
        {
            return this.lang;
        }
    }
}
