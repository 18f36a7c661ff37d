/*
 * Carries one keyed value for a game: a game id, an integer key and the value as text. The
 * three-argument constructor turns any object into its ToString text and keeps null as null.
 * readImpl reads two 4-byte ints and then a string, and toStringImpl prints the three fields.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    public class SUpdateGame : Msg
    {
        public int gameId;

        public int key;

        public string value;

        public SUpdateGame()
            : this(- 1, - 1, null)
        {
        }

        public SUpdateGame(int gameId, int key, object value)
            : base(169)
        {
            this.gameId = gameId;
            this.key = key;
            this.value = value != null? value.ToString() : null;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",gameId=");
            @out.Append(gameId);
            @out.Append(",key=");
            @out.Append(key);
            @out.Append(",value=");
            @out.Append(value);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            gameId = @in.ReadInt32();
            key = @in.ReadInt32();
            value = Msg.readString(@in);
        }
    }
}
