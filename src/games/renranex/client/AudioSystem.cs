namespace games.renranex.client
{
    /// <summary>
    /// Limits for the game's sounds: a game sound plays at most three times at once, the
    /// sound engine's own default.
    /// </summary>
    public sealed class AudioSystem
    {
        public const int SOUND = 3;
    }
}
