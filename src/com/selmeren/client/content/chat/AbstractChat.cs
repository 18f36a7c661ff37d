/*
 * Routes incoming chat, notice, admin, kick and info lines into the text panes of open channels,
 * which it keeps in a name-keyed dictionary, and tracks which channel is active. Each entry point
 * follows the same path: find the target with checkChannelName and getChannel, filter through the
 * ignore list and checkStatus, choose colors and delimiter, then call Channel.addMsg and
 * highlightChannel. Kick notices for nicks not known locally wait in kickedMessages until
 * addKickInfoMessage2 gets the lookup answer. An optional QuickChat hooked to one channel's
 * paragraphs replays new lines, one per timer tick, to OnQuickChat subscribers.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;
#pragma warning disable 108,114

namespace com.selmeren.client.content.chat
{
    using System.Runtime.CompilerServices;
    using com.selmeren.nio;
    using com.selmeren.util.support;

    /// <summary>
    /// Several hooks here are empty virtuals: processUserInput, declineMsg, highlightChannel,
    /// addPrivateChatMessage and the history callbacks. The base class therefore only stores and
    /// routes text, with no display reaction of its own.
    /// </summary>
    public class AbstractChat
    {
        /// <summary>
        /// Separator between name and text in the tablet layout; QuickChat also turns the phone
        /// separator into this one before handing lines out.
        /// </summary>
        public const string DELIMITER_TABLET = ": ";

        /// <summary>
        /// Control-character separator used instead of DELIMITER_TABLET whenever Env.LayoutType is
        /// nonzero.
        /// </summary>
        public const string DELIMITER_PHONE = "\u0001";

        /// <summary>
        /// Message id sent along with a nick when a kick notice names a player who is not present
        /// locally; see addKickInfoMessage1.
        /// </summary>
        private const short MSG_RESOLVE_NICK = 315;

        protected Channel _active;

        /// <summary>
        /// getChannelByType looks up ChatType.type in this same map, so one Channel can sit under
        /// more than one key. That is why addTextToAll and getChannelList guard against repeats.
        /// </summary>
        protected Dictionary<string, Channel> channels;

        /// <summary>
        /// Kick notices waiting for a nick lookup; entries leave this list only through
        /// addKickInfoMessage2.
        /// </summary>
        private readonly List<KickedMsg> kickedMessages = new List<KickedMsg>();

        /// <summary>
        /// Notice-sending bot names taken from the comma-separated IRC_BOTS setting; null until the
        /// first addChatNotice call that finds the setting.
        /// </summary>
        protected List<string> ircBots;

        /// <summary>
        /// Notice styling; set together with ircBots and never reloaded afterwards.
        /// </summary>
        protected Color noticeMsgColor;

        protected Color noticePrefixColor;

        protected string noticePrefix;

        /// <summary>
        /// Name and sentence colors for own lines and for other users' lines, read from settings by
        /// initChatColor.
        /// </summary>
        protected Color chatMyNameForeground;

        protected Color chatMySentenceForeground;

        protected Color chatNameForeground;

        protected Color chatSentenceForeground;

        /// <summary>
        /// At most one instance, created by showQuickChat and dropped by hideQuickChat.
        /// </summary>
        private QuickChat quickChat;

        /// <summary>
        /// Backing delegate for OnQuickChat; QuickChat reads it directly on each timer tick.
        /// </summary>
        private Action<string> ln;

        public AbstractChat()
        {
            this.channels = new Dictionary<string, Channel>();
            // initChatColor is virtual and runs from here, so a subclass override executes before
            // that subclass's constructor body.
            this.initChatColor();
        }

        public event Action<string> OnQuickChat
        {
            // The add and remove accessors lock the instance, so subscriptions made from several
            // threads don't overwrite each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ln += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ln -= value;
            }
        }

        protected virtual void initChatColor()
        {
            this.chatMyNameForeground = Env.GetColor(DefaultKeySet.CHAT_MY_NAME_FOREGROUND);
            this.chatMySentenceForeground = Env.GetColor(DefaultKeySet.CHAT_MY_SENTENCE_FOREGROUND);
            this.chatNameForeground = Env.GetColor(DefaultKeySet.CHAT_NAME_FOREGROUND);
            this.chatSentenceForeground = Env.GetColor(DefaultKeySet.CHAT_SENTENCE_FOREGROUND);
        }

        public string getActiveChatLang()
        {
            // Reads through the virtual active property, so a subclass override of that property
            // decides which channel answers here and in getActiveType and getActiveChannel.
            return this.active.getLang();
        }

        public ChatType getActiveType()
        {
            return this.active.type;
        }

        public virtual void processUserInput(string s)
        {
        }

        public virtual void setInputFieldSize(int numLines)
        {
        }

        protected virtual Channel active
        {
            get
            {
                return this._active;
            }

            set
            {
                this._active = value;
            }
        }

        public string getActiveChannel()
        {
            return this.active.ircChannel;
        }

        /// <summary>
        /// Lowercases the name and prefixes '#' unless it already starts with &amp;, #, $ or @. For
        /// example, "Lobby" becomes "#lobby" and "$Staff" becomes "$staff". Null or empty input is
        /// returned unchanged.
        /// </summary>
        public static string checkChannelName(string channel)
        {
            if (string.IsNullOrEmpty(channel))
            {
                return channel;
            }

            channel = channel.ToLower();
            switch (channel[0])
            {
                case '&':
                case '#':
                case '$':
                case '@':
                    return channel;
                default:
                    return '#' + channel;
            }
        }

        protected virtual Channel getChannel(string name)
        {
            // Exact-key lookup, so callers pass names already run through checkChannelName;
            // callers treat a null result as no such channel.
            Channel ch = this.channels.Get(name);

            return ch;
        }

        protected Channel getChannelByType(ChatType type)
        {
            return this.channels.Get(type.type);
        }

        /// <summary>
        /// Returns whether a line from name should be shown under the MSG_STATUS setting. Admin
        /// lines, own lines and lines whose toName equals the CHAT_PREFIX_TO text bypass the
        /// filter; all three comparisons ignore case.
        /// </summary>
        protected bool checkStatus(string name, string toName, bool isVip, bool isAdmin, bool isPrivate)
        {
            bool show = true;
            if (!isAdmin && !(Env.GetMe().getName().ToLower() == name.ToLower()) && !(toName.ToLower() == Env.GetString("CHAT_PREFIX_TO").ToLower()))
            {
                // With 0, or any value not listed, everything is shown, and with 2 nothing is.
                // With 4, names starting with "guest" are hidden. With 3, non-VIP senders are
                // hidden. With 1, private lines are hidden from senders that have no buddy entry
                // or whose buddy attributes, masked to the low 16 bits, are not 1.
                switch (Env.GetInt(DefaultKeySet.MSG_STATUS))
                {
                    case 0:

                        break;
                    case 2:
                        show = false;
                        break;
                    case 4:
                        if (name.ToLower().IndexOf("guest", StringComparison.Ordinal) == 0)
                        {
                            show = false;
                        }

                        break;
                    case 1:
                        var other = Env.GetBuddy(name);
                        if (other == null || (other.getBuddyAttributes() & 65535) != 1)
                        {
                            show = !isPrivate;
                        }

                        break;
                    case 3:
                        if (!isVip)
                        {
                            show = false;
                        }

                        break;
                }

                // A hidden private line triggers declineMsg toward the sender unless
                // PERSONAL_STATUS is 7; the base declineMsg does nothing.
                if (!show && isPrivate && Env.GetInt(DefaultKeySet.PERSONAL_STATUS) != 7)
                {
                    this.declineMsg(name);
                }
            }

            return show;
        }

        protected virtual void declineMsg(string name)
        {
        }

        protected virtual void highlightChannel(Channel ch)
        {
        }

        /// <summary>
        /// The sended flag makes each Channel object receive msg once even when it is reachable
        /// under several keys. The second loop sets every flag back to false for the next call.
        /// </summary>
        public void addTextToAll(params object[] msg)
        {
            foreach (Channel ch in this.channels.Values)
            {
                if (!ch.sended)
                {
                    ch.sended = true;
                    ch.text.append(msg);
                }
            }

            foreach (Channel ch in this.channels.Values)
            {
                ch.sended = false;
            }
        }

        public void addChatNotice(string name, string message)
        {
            // Does nothing unless IRC_BOTS is set. The bot list, notice colors and prefix are
            // loaded only on the first such call, because ircBots stays non-null afterwards.
            if (Env.GetString("IRC_BOTS") != null)
            {
                if (this.ircBots == null)
                {
                    this.ircBots = new List<string>(10);
                    var t = new com.selmeren.util.support.StringTokenizer(Env.GetString("IRC_BOTS"), ",");
                    while (t.hasMoreTokens())
                    {
                        this.ircBots.Add(t.nextToken());
                    }

                    uint npc = 0;
                    uint npm = 255;
                    string c = Env.GetString("NOTICE_PREFIX_COLOR");
                    // A value equal to the key name is treated as a missing setting: a warning is
                    // logged and npc keeps its default of 0.
                    if (c == "NOTICE_PREFIX_COLOR")
                    {
                        Logger.warn("Notice color not available");
                    }
                    else
                    {
                        // Skips the first character and parses the rest as hex, so "#FF8800" gives
                        // 0xFF8800.
                        npc = uint.Parse(c.Substring(1), System.Globalization.NumberStyles.HexNumber);
                    }

                    c = Env.GetString("NOTICE_MESSAGE_COLOR");
                    if (c == "NOTICE_MESSAGE_COLOR")
                    {
                        Logger.warn("Notice color not available");
                    }
                    else
                    {
                        // Same parsing for the message color, whose fallback is 255.
                        npm = uint.Parse(c.Substring(1), System.Globalization.NumberStyles.HexNumber);
                    }

                    this.noticePrefixColor = new Color(npc);
                    this.noticeMsgColor = new Color(npm);

                    this.noticePrefix = Env.GetString("NOTICE_PREFIX") + " ";
                }

                // Only senders found in the bot list are shown, matched case-sensitively, and
                // their notice goes to every channel; notices from anyone else are dropped.
                if (this.ircBots != null && this.ircBots.IndexOf(name) >= 0)
                {
                    this.addTextToAll(this.noticePrefix, this.noticePrefixColor, false, message, this.noticeMsgColor, false);
                }
            }
        }

        public virtual void addAdminMessage(bool isChannel, string ircChannel, string nick, string action, Color color)
        {
            // With isChannel false no channel is looked up, so this base version shows nothing for
            // non-channel admin messages.
            Channel channel = null;
            if (isChannel)
            {
                channel = this.getChannel(checkChannelName(ircChannel));
            }

            this.addAdminMessageImpl(channel, isChannel, nick, action, color);
        }

        protected void addAdminMessageImpl(Channel channel, bool isChannel, string nick, string action, Color color)
        {
            if (channel != null)
            {
                // Splits off the first word as a prefix; if that word has the form N#text, it
                // picks the CHAT_ADMINSAY_SENTENCE_FOREGROUND_N color when that key exists. For
                // "2#warn Server restart", the action becomes "Server restart" and the key ends in
                // _2. With no space, the prefix is empty and the whole action is kept.
                action = action.Trim();
                int index = action.IndexOf(' ');
                string prefix = action.Substring(0, index + 1).Trim();
                action = action.Substring(index + 1).Trim();
                index = prefix.IndexOf('#');
                if (index > 0)
                {
                    int messageType = int.Parse(prefix.Substring(0, index));
                    prefix = prefix.Substring(index + 1);
                    if (Env.Exists(DefaultKeySet.CHAT_ADMINSAY_SENTENCE_FOREGROUND + '_' + messageType))
                    {
                        color = Env.GetColor(DefaultKeySet.CHAT_ADMINSAY_SENTENCE_FOREGROUND + '_' + messageType);
                    }
                }

                Color nameColor = this.chatNameForeground;
                // Nick and spacing always use the plain name color; only the action text can take
                // the admin color. The first argument marks the local player's own lines.
                channel.addMsg(nick.EqualsIgnoreCase(Env.GetMe().getName()), " ", nameColor, false, nick, nameColor, false, true, " ", nameColor, false, action, color, false);
                this.highlightChannel(channel);
                // Reached with isChannel false only when a caller passes its own channel, since
                // addAdminMessage never does.
                if (!isChannel)
                {
                    channel.newPrivateMsg(nick, action);
                }
            }
        }

        /// <summary>
        /// Chooses own or other colors by comparing name with the local player, ignoring case, and
        /// sends no prefix or addressee.
        /// </summary>
        public void addChatMessage0(string ircChannel, string name, string message, bool isAdmin, bool isVip, bool isHistory = false)
        {
            if (name.ToLower() == Env.GetMe().getName().ToLower())
            {
                this.addChatMessage(ircChannel, string.Empty, string.Empty, name, message, Color.black, this.chatMyNameForeground, this.chatMySentenceForeground, isAdmin, isVip, isHistory);
            }
            else
            {
                this.addChatMessage(ircChannel, string.Empty, string.Empty, name, message, Color.black, this.chatNameForeground, this.chatSentenceForeground, isAdmin, isVip, isHistory);
            }
        }

        public void addChatMessage1(string ircChannel, string prefix, string appendToName, string name, string message, Color prefixColor, Color nameColor, Color messageColor)
        {
            this.addChatMessage(ircChannel, prefix, appendToName, name, message, prefixColor, nameColor, messageColor, false, false, false);
        }

        public virtual void addPrivateChatMessage(string toName, string name, string message, bool isAdmin, bool isVip, bool isSystem)
        {
        }

        /// <summary>
        /// Full path for a channel line: ignore-list check, status filter, visibility rule,
        /// optional timestamp line, delimiter choice, then addMsg and highlight. Lines for channels
        /// that aren't open are dropped silently.
        /// </summary>
        public void addChatMessage(string ircChannel, string prefix, string appendToName, string name, string message, Color prefixColor, Color nameColor, Color messageColor, bool isAdmin, bool isVip, bool isHistory = false)
        {
            // ignoredUsers maps lowercased names to bit flags. Game channels test bit 8 and all
            // other channel types test bit 16, so flags 8 mute a user only in game chat and flags
            // 24 mute them everywhere.
            int? ignored = Env.GetClient().listener.ignoredUsers.Get(name.ToLower());
            Channel channel = this.getChannel(checkChannelName(ircChannel));
            if (channel != null)
            {
                if (ignored.HasValue)
                {
                    int ignoreMask = channel.type != ChatType.GAME ? 16 : 8;
                    if ((ignored.Value & ignoreMask) != 0)
                    {
                        return;
                    }
                }

                // appendToName serves as toName, so a line addressed with the CHAT_PREFIX_TO text
                // skips the status filter.
                if (this.checkStatus(name, appendToName, isVip, isAdmin, false))
                {
                    BasicPlayer user = Env.GetPlayer(name);
                    // Senders unknown to Env.GetPlayer are shown only for history replays, admin
                    // senders or an admin viewer, and in VIP, LANG, ADMIN or TUTORIAL channels.
                    if (isHistory || user != null || isAdmin || channel.type == ChatType.VIP || channel.type == ChatType.LANG || Env.GetMe().isAdmin() || channel.type == ChatType.ADMIN || channel.type == ChatType.TUTORIAL)
                    {
                        bool timeStamp = false;
                        // A background channel gets a timestamp line only for its first unread
                        // line. The active channel gets one while the window lacks focus, and
                        // setTimestamp stops repeats while that flag stays set.
                        if (channel != this.active)
                        {
                            timeStamp = !channel.hasUndreadMsg() && Env.GetBoolean(DefaultKeySet.CHAT_PREVIOUS_CHATLINE_ON, false);
                        }
                        else if (Env.GetBoolean(DefaultKeySet.CHAT_PREVIOUS_CHATLINE_ON, false) && !Env.GetBoolean(DefaultKeySet.IS_APPLET_FOCUS_OWNER, false) && !channel.hasTimestamp())
                        {
                            channel.setTimestamp(true);
                            timeStamp = true;
                        }

                        string delimiter;
                        // A "*" prefix is replaced by "<0>" and followed by a space instead of the
                        // layout delimiter.
                        if (prefix == "*")
                        {
                            prefix = "<0>";
                            delimiter = " ";
                        }
                        else
                        {
                            delimiter = (int)Env.LayoutType != 0 ? AbstractChat.DELIMITER_PHONE : AbstractChat.DELIMITER_TABLET;
                        }

                        // The channel is told whether this line is a history replay before
                        // anything, timestamp included, is added to it.
                        channel.receiveHistory(isHistory);

                        if (timeStamp)
                        {
                            // Formats the current time with the configured pattern and substitutes
                            // it for <time> in the timestamp label, which goes through
                            // addInfoMessage to the same channel.
                            string time = DateTime.Now.ToString(Env.GetString(DefaultKeySet.CHAT_TIMESTAMP_PATTERN));
                            this.addInfoMessage(ircChannel, Env.GetString(DefaultKeySet.LB_CHAT_TIMESTAMP_LINE).Replace("<time>", time));
                        }

                        // When ENABLE_OWN_NAME_AND_TEXT_IN_BOLD is on, every part of an own line
                        // is bold. Other senders' names are bold only under
                        // ENABLE_BOLD_CHAT_NAMES.
                        bool markOwnUsername = name.EqualsIgnoreCase(Env.GetMe().getName()) && Env.GetBoolean(DefaultKeySet.ENABLE_OWN_NAME_AND_TEXT_IN_BOLD, false);

                        channel.addMsg(name.EqualsIgnoreCase(Env.GetMe().getName()), prefix, prefixColor, markOwnUsername, appendToName, nameColor, markOwnUsername, name, nameColor, markOwnUsername || Env.GetBoolean(DefaultKeySet.ENABLE_BOLD_CHAT_NAMES, false), true, delimiter, nameColor, markOwnUsername, message, messageColor, markOwnUsername);
                        this.highlightChannel(channel);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the second argument: a bool means a lookup answer shaped (nick, exists),
        /// and anything else is read as (channel, nick, reason). The casts throw if the arguments
        /// don't have these shapes.
        /// </summary>
        public void addKickInfoMessage(params object[] data)
        {
            if (data[1] is bool)
            {
                this.addKickInfoMessage2((string)data[0], (bool)data[1]);
            }
            else
            {
                this.addKickInfoMessage1((string)data[0], (string)data[1], (string)data[2]);
            }
        }

        public void addKickInfoMessage1(string channel, string nick, string reason)
        {
            // A nick known locally is reported at once; otherwise the notice is queued and a
            // MSG_RESOLVE_NICK request is sent with that nick.
            if (Env.GetPlayer(nick) != null)
            {
                this.addInfoMessage(channel, nick + " was kicked from the channel", Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND));
                this.addInfoMessage(channel, "reason: " + reason, Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND));
            }
            else
            {
                this.kickedMessages.Add(new KickedMsg(channel, nick, reason));
                Env.GetClient().listener.addMsg(new Msg.Str(MSG_RESOLVE_NICK, nick));
            }
        }

        public void addKickInfoMessage2(string nick, bool exist)
        {
            // Removes every queued notice for nick, ignoring case, and prints each only if exist
            // is true. The i-- keeps the loop on the element that shifted into the freed slot.
            for (int i = 0; i < this.kickedMessages.Count; i++)
            {
                KickedMsg msg = this.kickedMessages[i];
                if (msg.nick.ToLower() == nick.ToLower())
                {
                    if (exist)
                    {
                        this.addInfoMessage(msg.channel, nick + " was kicked from the channel", Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND));
                        this.addInfoMessage(msg.channel, "reason: " + msg.reason, Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND));
                    }

                    this.kickedMessages.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Accepted shapes are (text), which goes to the active channel, (target, string) and
        /// (target, string, Color), and (target, array), whose elements become the addMsg data.
        /// Returns false for any other shape, or when the target falls back to the active channel.
        /// </summary>
        public bool addInfoMessage(params object[] data)
        {
            if (data.Length == 1)
            {
                return this.addInfoMessageImpl(this.getActiveChannel(), data[0], Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), false);
            }

            if (data[1] is string && data.Length == 2)
            {
                return this.addInfoMessageImpl(data[0], data[1], Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), false);
            }

            if (data[1] is string && data[2] is Color)
            {
                return this.addInfoMessageImpl(data[0], data[1], data[2], false);
            }

            if (!(data[1] is Array array))
            {
                return false;
            }

            return this.addInfoMessageImpl(data[0], array);
        }

        /// <summary>
        /// ch may be a Channel, a ChatType (looked up by its type key) or anything else, whose
        /// ToString is normalized with checkChannelName. A missing GAMEINFO target falls back to
        /// the game channel, and any target still missing falls back to the active channel with a
        /// false result.
        /// </summary>
        private bool addInfoMessageImpl(object ch, params object[] data)
        {
            Channel channel;
            if (ch is Channel xChannel)
            {
                channel = xChannel;
            }
            else if (ch is ChatType type)
            {
                channel = this.getChannelByType(type);
            }
            else
            {
                channel = this.getChannel(checkChannelName(ch.ToString()));
            }

            if (channel == null && ch is ChatType && ch == ChatType.GAMEINFO)
            {
                channel = this.getChannelByType(ChatType.GAME);
            }

            bool returnValue = true;
            if (channel == null)
            {
                channel = this.active;
                returnValue = false;
            }

            // data goes to addMsg unchanged as a flat list, with fromMe false.
            channel.addMsg(false, data);
            this.highlightChannel(channel);
            return returnValue;
        }

        public void onConnect()
        {
        }

        /// <summary>
        /// Collects the IRC names of channels whose type is an IRC channel, skipping empty names
        /// and duplicates, in dictionary enumeration order.
        /// </summary>
        public virtual LinkedList<string> getChannelList()
        {
            var list = new LinkedList<string>();
            foreach (Channel ch in this.channels.Values)
            {
                if (ch.type.isIRCChannel() && !string.IsNullOrEmpty(ch.ircChannel) && !list.Contains(ch.ircChannel))
                {
                    list.AddLast(ch.ircChannel);
                }
            }

            return list;
        }

        public virtual void Done()
        {
        }

        public virtual void historyBegin(string channel)
        {
        }

        public virtual void historyEnd(string channel)
        {
        }

        /// <summary>
        /// Only a call made while no QuickChat exists subscribes, and only to that call's channel
        /// pane; later calls do nothing.
        /// </summary>
        protected void showQuickChat(Channel channel)
        {
            if (this.quickChat == null)
            {
                this.quickChat = new QuickChat(this);
                channel.text.OnAddParagraph += this.quickChat.OnAddMessage;
            }
        }

        /// <summary>
        /// The old instance stays subscribed to its pane, but its OnAddMessage returns early once
        /// the timer is null. A later showQuickChat builds a fresh instance.
        /// </summary>
        protected void hideQuickChat()
        {
            if (this.quickChat != null)
            {
                this.quickChat.KillTimer();
                this.quickChat = null;
            }
        }

        /// <summary>
        /// Pending kick notice, held until the nick lookup answers.
        /// </summary>
        public class KickedMsg
        {
            public string channel;

            public string nick;

            public string reason;

            public KickedMsg(string channel, string nick, string reason)
            {
                this.channel = channel;
                this.nick = nick;
                this.reason = reason;
            }
        }

        /// <summary>
        /// Buffers new chat paragraphs and releases one per timer tick to the parent's OnQuickChat
        /// subscribers.
        /// </summary>
        protected class QuickChat
        {
            private readonly AbstractChat parent;

            private Timer timer;

            private readonly Queue<string> quickChatQueue = new Queue<string>();

            public QuickChat(AbstractChat parent)
            {
                this.parent = parent;
                // Starts repeating with delay 0; OnAddMessage sets the real interval when it
                // starts the timer, and TimerAction sets it back to 0 when stopping.
                this.timer = new Timer(0);
                this.timer.setRepeats(true);
                this.timer.ActionPerformedWeak += this.TimerAction;
            }

            public void OnAddMessage(string message)
            {
                // Ignores empty paragraphs and anything arriving after KillTimer.
                if (string.IsNullOrEmpty(message) || this.timer == null)
                {
                    return;
                }

                // Phone-layout lines have their control separator replaced, so a name, the
                // separator and "hi" arrive as "name: hi".
                this.quickChatQueue.Enqueue(message.Replace(AbstractChat.DELIMITER_PHONE, AbstractChat.DELIMITER_TABLET));
                // A running timer already drains the queue, so only an idle one is started, with
                // QUICK_CHAT_MESSAGE_TIME_TO_SHOW_MSEC as the gap between lines.
                if (this.timer.isRunning())
                {
                    return;
                }

                this.timer.start();
                this.timer.setDelay(Env.GetInt(DefaultKeySet.QUICK_CHAT_MESSAGE_TIME_TO_SHOW_MSEC));
            }

            public void KillTimer()
            {
                this.timer.stop();
                this.timer = null;
            }

            private void TimerAction()
            {
                // Delivers one queued line per tick. With no subscribers or an empty queue, the
                // timer stops and its delay returns to 0, and any queued lines wait for the next
                // start.
                if (this.parent.ln != null && this.quickChatQueue.Count > 0)
                {
                    this.parent.ln(this.quickChatQueue.Dequeue());
                }
                else
                {
                    this.timer.stop();
                    this.timer.setDelay(0);
                }
            }
        }
    }
}
