/*
 * Defines a fixed set of chat channel kinds as shared static instances. Each pairs an icon
 * resource name, null for three of them, with a type tag. No equality members are overridden, so
 * isUnique and isIRCChannel compare by reference against these instances. A ChatType built
 * elsewhere with the same tag matches none of them.
 */
namespace com.selmeren.client.content.chat
{
    public class ChatType
    {
        public static readonly ChatType LOBBY = new ChatType(
            "icon_chat_playerlist.png",
            "LOBBY");

        public static readonly ChatType GAME = new ChatType(
            "icon_playgames_smallextra.png",
            "GAME");

        public static readonly ChatType GAMEINFO = new ChatType(
            "icon_chat_small_gameinfo.png",
            "GAMEINFO");

        public static readonly ChatType LANG = new ChatType(
            "icon_chat_small_language.png",
            "LANG");

        public static readonly ChatType VIP = new ChatType(
            "icon_chat_small_vip.png",
            "VIP");

        public static readonly ChatType ADMIN = new ChatType(
            "icon_chat_small_admin",
            "ADMIN");

        public static readonly ChatType TOURNAMENT = new ChatType(
            "icon_chat_small_td.png",
            "TOURNAMENT");

        public static readonly ChatType LOBBY_EXT = new ChatType(
            null,
            "LOBBY_EXT");

        public static readonly ChatType PRIVAT = new ChatType(
            null,
            "PRIVAT");
        
        public static readonly ChatType TUTORIAL = new ChatType(
            null,
            "TUTORIAL");

        /// <summary>
        /// May be null, as for LOBBY_EXT, PRIVAT and TUTORIAL.
        /// </summary>
        public string icon;
        public string type;

        public ChatType(string icon, string type)
        {
            this.icon = icon;
            this.type = type;
        }

        public override string ToString()
        {
            // The marker follows the tag, e.g. GAME gives "GAME#channel_type#".
            return type + "#channel_type#";
        }

        public bool isUnique()
        {
            // Five kinds are not unique (PRIVAT, LOBBY_EXT, LANG, VIP, ADMIN); the other five are.
            return this != PRIVAT && this != LOBBY_EXT && this != LANG && this != VIP
                   && this != ADMIN;
        }

        public bool isIRCChannel()
        {
            // Only PRIVAT and GAMEINFO are reported as not being IRC channels.
            return this != PRIVAT && this != GAMEINFO;
        }
    }
}
