using com.selmeren.client.state;

namespace games.renranex.client
{
    /// <summary>
    /// Listener states of the portrait party table: back in the lobby, waiting for the next round,
    /// the buy round and the round in play.
    /// </summary>
    public sealed class SystemState
    {
        public const int LOBBY = State.FREE;
        public const int LOB_ROUND_START = State.GAME_ROUND_START;
        public const int LOB_BUY_ROUND = State.GAME_ENTRANCE;
        public const int LOB_PLAY_ROUND = State.GAME_YOUR_TURN;
    }
}
