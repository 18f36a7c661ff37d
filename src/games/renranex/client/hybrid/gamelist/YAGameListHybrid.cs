using System.Collections.Generic;
using games.renranex.common.cmd;

namespace games.renranex.client.hybrid.gamelist
{
    /// <summary>
    /// The player's finished games as the server lists them: the whole list after login, then
    /// one game added or removed at a time, keyed by round id.
    /// </summary>
    public static class YAGameListHybrid
    {
        private static readonly List<YAFinishedGameItem> finishedGames = new List<YAFinishedGameItem>();
        private static int nextId;

        public static void AddFinishedGames(SYAFinishedGamesMsg m)
        {
            finishedGames.Clear();
            if (m.games != null)
            {
                foreach (SYAFinishedGameItem game in m.games)
                {
                    Add(game);
                }
            }
        }

        /// <summary>
        /// A game already listed under the same round id is replaced.
        /// </summary>
        public static void AddFinishedGame(SYAAddFinishedGameMsg m)
        {
            RemoveFinishedGame(m.game.roundId);
            Add(m.game);
        }

        public static void RemoveFinishedGame(long roundId)
        {
            finishedGames.RemoveAll(item => item.getRoundId() == roundId);
        }

        private static void Add(SYAFinishedGameItem game)
        {
            finishedGames.Add(new YAFinishedGameItem(game, nextId++));
        }
    }
}
