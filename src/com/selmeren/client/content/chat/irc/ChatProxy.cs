/*
 * Forwards chat events to the main Chat and, once they have been set, to an AdminChat and a
 * HybridChat, usually calling the main chat first. Most notifications reach all attached chats,
 * but gestures go only to the hybrid chat, Done skips the admin chat, and the ignored list and
 * bans involve only the main chat. Info messages reach the main chat only when no attached
 * secondary chat reports handling them. The setters can be called at any time, and a null target
 * is simply skipped.
 */
using com.selmeren.client.content.screens.adminchat;
using com.selmeren.client.data;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.irc
{
    public sealed class ChatProxy
    {
        private readonly Chat chat;
        /// <summary>
        /// Optional; set through setAdminChat and skipped while null.
        /// </summary>
        private AdminChat adminChat;
        private HybridChat hybridChat;

        public ChatProxy(Chat chat)
        {
            this.chat = chat;
        }

        public void setAdminChat(AdminChat adminChat)
        {
            this.adminChat = adminChat;
        }

        public void setHybridChat(HybridChat hybridChat)
        {
            this.hybridChat = hybridChat;
        }

        public void addChatMessage0(string ircChannel,
                                    string name,
                                    string message,
                                    bool isAdmin,
                                    bool isVip,
                                    bool isHistory = false)
        {
            chat.addChatMessage0(ircChannel, name, message, isAdmin, isVip, isHistory);
            if (adminChat != null)
                adminChat.addChatMessage0(ircChannel, name, message, isAdmin, isVip, isHistory);
            if (hybridChat != null)
                hybridChat.addChatMessage0(ircChannel, name, message, isAdmin, isVip, isHistory);
        }

        public void addChatMessage1(string ircChannel,
                                    string prefix,
                                    string appendToName,
                                    string name,
                                    string message,
                                    Color prefixColor,
                                    Color nameColor,
                                    Color messageColor)
        {
            chat.addChatMessage1(ircChannel, prefix, appendToName, name, message, prefixColor, nameColor, messageColor);
            if (adminChat != null)
                adminChat.addChatMessage1(ircChannel, prefix, appendToName, name, message, prefixColor, nameColor, messageColor);
            if (hybridChat != null)
                hybridChat.addChatMessage1(ircChannel, prefix, appendToName, name, message, prefixColor, nameColor, messageColor);
        }

        public void addPrivateChatMessage(string toName,
                                          string name,
                                          string message,
                                          bool isAdmin,
                                          bool isVip,
                                          bool isSystem)
        {
            chat.addPrivateChatMessage(toName, name, message, isAdmin, isVip, isSystem);
            if (adminChat != null)
                adminChat.addPrivateChatMessage(toName, name, message, isAdmin, isVip, isSystem);
            if (hybridChat != null)
                hybridChat.addPrivateChatMessage(toName, name, message, isAdmin, isVip, isSystem);
        }

        public void addChatNotice(string name,
                                  string message)
        {
            chat.addChatNotice(name, message);
            if (adminChat != null)
                adminChat.addChatNotice(name, message);
            if (hybridChat != null)
                hybridChat.addChatNotice(name, message);
        }

        public void addKickInfoMessage(params object[] data)
        {
            chat.addKickInfoMessage(data);
            if (adminChat != null)
                adminChat.addKickInfoMessage(data);
            if (hybridChat != null)
                hybridChat.addKickInfoMessage(data);
        }

        /// <summary>
        /// A secondary chat's return value means it handled the message. With both attached, only
        /// the hybrid chat's result decides; the main chat gets the message only when that result
        /// is false or no secondary chat exists.
        /// </summary>
        public void addInfoMessage(params object[] data)
        {
            bool result = true;
            if (adminChat != null)
                result = !adminChat.addInfoMessage(data);
            if (hybridChat != null)
                result = !hybridChat.addInfoMessage(data);

            if (result)
                chat.addInfoMessage(data);
        }

        /// <summary>
        /// The configured IRC channel, then '.', then the game port, passed through
        /// checkChannelName; e.g. channel "#lobby" and port 7777 give "#lobby.7777" before that
        /// check.
        /// </summary>
        public string getLobbyChannel()
        {
            return AbstractChat.checkChannelName(Env.GetString(DefaultKeySet.CHAT_IRC_CHANNEL) + "." + Env.GetInt(DefaultKeySet.GAME_PORT));
        }

        public void showIgnoredList()
        {
            chat.showIgnoredList();
        }

        /// <summary>
        /// Delegates to the static Chat.commandBan, so it does not depend on the wrapped chat
        /// instance.
        /// </summary>
        public void commandBan(string nick)
        {
            Chat.commandBan(nick);
        }

        public void addAdminMessage(bool isChannel,
                                    string ircChannel,
                                    string nick,
                                    string action,
                                    Color color)
        {
            chat.addAdminMessage(isChannel, ircChannel, nick, action, color);
            if (adminChat != null)
                adminChat.addAdminMessage(isChannel, ircChannel, nick, action, color);
            if (hybridChat != null)
                hybridChat.addAdminMessage(isChannel, ircChannel, nick, action, color);
        }

        /// <summary>
        /// Appends the admin chat's channels to the list obtained from the main chat and returns
        /// that same list; the hybrid chat is not consulted.
        /// </summary>
        public System.Collections.Generic.LinkedList<string> getChannelList()
        {
            System.Collections.Generic.LinkedList<string> list = chat.getChannelList();
            if (adminChat != null)
            {
                foreach (string item in adminChat.getChannelList())
                {
                    list.AddLast(item);
                }
            }
            return list;
        }

        public void onConnect()
        {
            chat.onConnect();
            if (adminChat != null)
                adminChat.onConnect();
            if (hybridChat != null)
                hybridChat.onConnect();
        }

        public string getAdminChannel()
        {
            return AbstractChat.checkChannelName(Env.GetString(DefaultKeySet.CHAT_IRC_ADMIN_CHANNEL));
        }

        /// <summary>
        /// Only the hybrid chat receives gestures; without one the call has no effect.
        /// </summary>
        public void gesture(string player, string gesture, bool isHistory = false)
        {
            if (hybridChat != null)
                hybridChat.gesture(player, gesture, isHistory);
        }

        /// <summary>
        /// The admin chat is not told.
        /// </summary>
        public void Done()
        {
            chat.Done();
            if (hybridChat != null)
                hybridChat.Done();
        }

        /// <summary>
        /// Signals the start of history for channel to each attached chat; historyEnd closes it in
        /// the same order.
        /// </summary>
        public void historyBegin(string channel)
        {
            chat.historyBegin(channel);

            if (adminChat != null)
                adminChat.historyBegin(channel);
            if (hybridChat != null)
                hybridChat.historyBegin(channel);
        }

        public void historyEnd(string channel)
        {
            chat.historyEnd(channel);

            if (adminChat != null)
                adminChat.historyEnd(channel);
            if (hybridChat != null)
                hybridChat.historyEnd(channel);
        }
    }
}
