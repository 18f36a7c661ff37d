/*
 * Links a player uid to a gameId: readImpl reads the two as 4-byte ints, uid first, and
 * toStringImpl prints them. The parameterless constructor sets both to -1, and they keep that
 * value until a read overwrites them.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    public class SUpdatePlayerGame : Msg
    {
        public int uid;
        
        public int gameId;

        public SUpdatePlayerGame():this(- 1, - 1)
        {
        }
        
        public SUpdatePlayerGame(int uid, int gameId):base(215)
        {
            this.uid = uid;
            this.gameId = gameId;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",gameId=");
            @out.Append(gameId);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            gameId = @in.ReadInt32();
        }
    }
}
