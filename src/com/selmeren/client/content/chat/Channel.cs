using System;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    using com.selmeren.util.support;

    /// <summary>
    /// A chat tab: its text pane, IRC name, unread counter and timestamp and history state.
    /// </summary>
    public class Channel
    {
        public ChatType type;

        public string ircChannel;

        public TextPane text;

        public bool active;

        public bool sended;

        public bool needToShowLangWarning;

        private bool timestamp;

        private bool virgin;

        private bool isHistory;

        private bool enabled = true;

        public Channel(ChatType type, TextPane text)
        {
            this.type = type;
            this.text = text;
            this.unreadMsg = 0;
        }

        protected virtual int unreadMsg { get; set; }

        public bool isEnabled()
        {
            return this.enabled;
        }

        public void setActive(bool active)
        {
            this.active = active;
            if (active)
            {
                this.unreadMsg = 0;
            }
        }

        public virtual string getLang()
        {
            return Env.GetRoomList().getCurrentRoom().lang;
        }

        public void clear()
        {
            this.unreadMsg = 0;
            this.text.clear();
        }

        public void receiveHistory(bool isHistory)
        {
            this.isHistory = isHistory;
        }

        /// <summary>
        /// Lines added while the channel is not active count as unread; this includes info and
        /// welcome lines added through here.
        /// </summary>
        public virtual void addMsg(bool fromMe, params object[] data)
        {
            this.virgin = false;
            if (this.isHistory)
            {
                this.text.appendHistory(data);
            }
            else
            {
                this.text.append(data);
            }

            if (!this.active)
            {
                this.unreadMsg++;
            }
        }

        /// <summary>
        /// Your own private message was counted as unread by addMsg, so the count is taken back
        /// here.
        /// </summary>
        public void newPrivateMsg(string from, string msg)
        {
            if (from.ToLower() == Env.GetMe().getName().ToLower() && !this.active)
            {
                this.unreadMsg--;
            }
        }

        public bool isVirgin()
        {
            return this.virgin;
        }

        public bool hasUndreadMsg()
        {
            return this.unreadMsg > 0;
        }

        public int getUndreadMsg()
        {
            return this.unreadMsg;
        }

        public bool hasTimestamp()
        {
            return this.timestamp;
        }

        public void setTimestamp(bool timestamp)
        {
            this.timestamp = timestamp;
        }

        public virtual string getIcon()
        {
            return this.type.icon;
        }

        protected static string getWelcomeMessage()
        {
            return Env.GetString(Env.Exists(DefaultKeySet.LB_CHAT_WELCOME_OVERRIDE) ? DefaultKeySet.LB_CHAT_WELCOME_OVERRIDE : DefaultKeySet.LB_CHAT_WELCOME);
        }

        /// <summary>
        /// Welcome text lookup order: keyPrefix plus the upper-case lang, then defKey, then the
        /// general welcome. "&lt;game&gt;" is replaced after the lookup.
        /// </summary>
        protected static string getWelcomeLangMessage(string lang, string keyPrefix, string defKey)
        {
            string msg;
            if (lang != null && Env.Exists(keyPrefix + lang.ToUpper()))
            {
                msg = Env.GetString(keyPrefix + lang.ToUpper());
            }
            else if (Env.Exists(defKey))
            {
                msg = Env.GetString(defKey);
            }
            else
            {
                msg = Channel.getWelcomeMessage();
            }

            msg = msg.Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
            return msg;
        }

        public virtual string getTrackerStringID()
        {
            // A null language counts as "EN", giving "EN_CHAT".
            return (this.getLang() != null ? this.getLang().ToUpper() : "EN") + "_CHAT";
        }

        public virtual int getIndex()
        {
            return -1;
        }

        public virtual void DestroyTextPane()
        {
        }
    }
}
