namespace com.selmeren.client.data.player
{
    /// <summary>
    /// A player as the lobby knows it: one of the room's players, not a buddy.
    /// </summary>
    public class LobbyPlayer : BasicPlayer
    {
        public LobbyPlayer(int id) : base(id)
        {
        }
    }
}
