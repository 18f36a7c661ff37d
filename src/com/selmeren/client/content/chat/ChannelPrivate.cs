/*
 * Private conversation with one user, whose name also serves as the channel's IRC name. Every
 * change to the unread count makes the chat refresh its unread totals. Each line not sent by the
 * local user is passed to the PrivateMsgPanel after it reaches the pane.
 */
using System;
using System.Text;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public sealed class ChannelPrivate : Channel
    {
        public string name;

        private readonly PrivateMsgPanel privateMsgPanel;

        public ChannelPrivate(string name, TextPane text, PrivateMsgPanel privateMsgPanel) : base(ChatType.PRIVAT, text)
        {
            this.name = name;
            this.ircChannel = name;
            this.privateMsgPanel = privateMsgPanel;
            text.append(Env.GetString(DefaultKeySet.LB_CHAT_WELCOME_PRIVATE).Replace("<name>", name));
        }

        protected override int unreadMsg
        {
            get
            {
                return base.unreadMsg;
            }

            set
            {
                base.unreadMsg = value;
                Env.GetChat().UpdateUnreadMsg();
            }
        }

        /// <summary>
        /// The base addMsg runs first, so the panel is notified only once the line is already in
        /// the pane.
        /// </summary>
        public override void addMsg(bool fromMe, params object[] data)
        {
            base.addMsg(fromMe, data);
            if (!fromMe)
            {
                this.privateMsgPanel.newMessage(this, data);
            }
        }

        public override string getTrackerStringID()
        {
            return "PRIVATE_CHAT";
        }
    }
}
