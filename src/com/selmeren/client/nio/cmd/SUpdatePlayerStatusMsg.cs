/*
 * Carries a player's status text: readImpl reads a 4-byte uid and then the text through
 * Msg.readString, and toStringImpl prints both fields. Built with no arguments, uid is -1 and
 * statusMsg is null until a read fills them.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    public class SUpdatePlayerStatusMsg : Msg
    {
        public int uid;
        
        public string statusMsg;
        
        public SUpdatePlayerStatusMsg():this(- 1, null)
        {
        }
        
        public SUpdatePlayerStatusMsg(int uid, string statusMsg):base(214)
        {
            this.uid = uid;
            this.statusMsg = statusMsg;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",statusMsg=");
            @out.Append(statusMsg);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            statusMsg = Msg.readString(@in);
        }
    }
}
