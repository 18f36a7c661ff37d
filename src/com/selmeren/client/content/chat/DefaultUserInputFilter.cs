/*
 * Blocks chat input addressed privately to a player seated in the current player's game. The
 * target comes from a "/msg name" command, whose prefix is matched ignoring case. In a PRIVAT
 * channel without such a command, the target is the active private chat's partner. If the target
 * sits in the game, an info line is shown in the active channel and the input is rejected; all
 * other input is accepted.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat
{
    public class DefaultUserInputFilter : UserInputFilter
    {
        public virtual bool accept(ChatType type, string str)
        {
            string player = null;
            if ((str != null) && (str.ToLower().StartsWith("/msg "))) {
                // For "/msg Bob hi" the second space-separated token, Bob, becomes the target.
                var parts = str.Trim().Split(' ');
                if (parts.Length > 1) {
                    player = parts[1];
                }
            } else if (type == ChatType.PRIVAT) {
                player = Env.GetChat().getActivePrivatChatName();
            }

            if ((player != null)
                    && !player.Equals(string.Empty)
                    && isPlayerInGame(player)) {
                Env.GetChat().addInfoMessage(Env.GetChat().getActiveChannel(), Env.GetString(DefaultKeySet.LB_YOU_CANNOT_USE_THIS_COMMAND), Color.black, false);
                return false;
            } else {
                return true;
            }
        }

        private bool isPlayerInGame(string player)
        {
            var game = Env.GetMyGame();
            if (game != null) {
                // Every seat index below getMaxPlayers is compared, ignoring case; with no game
                // nobody counts as in it.
                for (var i = 0; i < game.getMaxPlayers(); i++) {
                    if (game.getPlayerName(i).EqualsIgnoreCase(player)) {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
