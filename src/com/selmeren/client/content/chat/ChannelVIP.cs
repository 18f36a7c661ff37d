/*
 * VIP channel for one language, with the CHAT_IRC_VIP_CHANNEL setting as its IRC name. For any
 * language other than Chat.LOCALE_ENGLISH's, "." and the language are appended, and the icon field
 * holds the language; otherwise it holds "int". getLang reports "en" when lang is null, and the
 * tracker id and welcome text follow the language.
 */
using System;
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelVIP : Channel
    {
        public bool joined;

        public string lang;

        public string icon;

        public ChannelVIP(string lang, TextPane text) : base(ChatType.VIP, text)
        {
            this.setLang(lang);
            this.text.append(getWelcomeLangMessage(lang, DefaultKeySet.LB_CHAT_WELCOME_VIP_, DefaultKeySet.LB_CHAT_WELCOME_VIP), Env.GetColor("WELCOM_FOREGROUND"), false);
        }

        public override string getLang()
        {
            return this.lang ?? "en";
        }

        public override int getIndex()
        {
            return 3;
        }

        public override string getIcon()
        {
            return "icon_vip_smallextra";
        }

        public void setLang(string lang)
        {
            this.lang = lang;
            this.ircChannel = Env.GetString("CHAT_IRC_VIP_CHANNEL");
            // For lang "de" and a setting of "#vip", this gives "#vip.de" and icon "de"; English
            // keeps the plain name.
            if (lang != Chat.LOCALE_ENGLISH.getLanguage())
            {
                this.ircChannel = this.ircChannel + "." + lang;
                this.icon = lang;
            }
            else
            {
                this.icon = "int";
            }
        }

        public override string getTrackerStringID()
        {
            return this.getLang().ToUpper() + "_VIP_CHAT";
        }

        /// <summary>
        /// Destroys the pane and clears the reference, so text is null afterwards.
        /// </summary>
        public override void DestroyTextPane()
        {
            this.text.Destroy();
            this.text = null;
        }
    }
}
