using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    /// <summary>
    /// Should be sent from server to client during table joining, if game is in progress.
    /// </summary>
    public class SRestoreGame : Msg
    {
        public int gameId;
        public int whoMoveUID;

        public SRestoreGame():this(0,0)
        {

        }

        /// <summary>
        /// Id 205. There is no readImpl here, so no payload fields are decoded by this class.
        /// </summary>
        public SRestoreGame(int gameId, int whoMoveUID) : base(205)
        {
            this.gameId = gameId;
            this.whoMoveUID = whoMoveUID;
        }
    }
}
