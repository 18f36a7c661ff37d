using com.selmeren.client.state;

namespace games.renranex.client
{
    /// <summary>
    /// Listener state ids the dice game's states switch to; they are the platform's ids, under
    /// which YAListener keeps its states.
    /// </summary>
    public sealed class YAStates
    {
        public const int STATE_GAME_ROUND_START = State.GAME_ROUND_START;
        public const int STATE_GAME_ROUND_END = State.GAME_ROUND_END;
        public const int STATE_TUTORIAL = State.TUTORIAL;
    }
}
