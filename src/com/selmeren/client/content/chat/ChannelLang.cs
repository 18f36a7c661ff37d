/*
 * Language lobby channel whose IRC name is the LANGUAGELOBBY_IRC_CHANNEL_PREFIX setting followed
 * by its language code. It reports index 4 and a flag icon for that language.
 */
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelLang : Channel
    {
        public string lang;

        public string icon;

        public ChannelLang(TextPane textPane, string lang) : base(ChatType.LANG, textPane)
        {
            this.setLang(lang);
            string welcome = getWelcomeLangMessage(lang, DefaultKeySet.LB_CHAT_WELCOME_LANG_, DefaultKeySet.LB_CHAT_WELCOME_LANG);
            textPane.append(welcome, Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override string getLang()
        {
            return this.lang;
        }

        public override int getIndex()
        {
            return 4;
        }

        public override string getIcon()
        {
            // Builds the icon key from the language, e.g. "de" gives "icon_flag_de_smallextra".
            return "icon_flag_" + this.lang + "_smallextra";
        }

        /// <summary>
        /// Updates lang and ircChannel together; the welcome text already in the pane is left as it
        /// was.
        /// </summary>
        public void setLang(string lang)
        {
            this.lang = lang;
            this.ircChannel = Env.GetString(DefaultKeySet.LANGUAGELOBBY_IRC_CHANNEL_PREFIX) + lang;
        }
    }
}
