/*
 * Carries a new showcase string for one player uid: readImpl reads a 4-byte uid and then a string
 * through Msg.readString, and toStringImpl prints both. The parameterless constructor leaves uid
 * at -1 and showcase null until a read.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    public class SUpdatePlayerShowcase : Msg
    {
        public int uid;
        
        public string showcase;

        public SUpdatePlayerShowcase():this(- 1, null)
        {
        }
        
        public SUpdatePlayerShowcase(int uid, string showcase):base(213)
        {
            this.uid = uid;
            this.showcase = showcase;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",showcase=");
            @out.Append(showcase);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            showcase = Msg.readString(@in);
        }
    }
}
