/*
 * Carries a player's status and personal status. The constructors set version 1. readImpl reads
 * uid and status as 4-byte ints, then reads personalStatus only when version is above 0. At
 * version 0 or below personalStatus keeps its earlier value, which is -1 from the parameterless
 * constructor.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    public class SUpdatePlayerStatus : Msg
    {
        public int uid;
        
        public int status;
        
        public int personalStatus;

        public SUpdatePlayerStatus():this(- 1, - 1, - 1)
        {
        }
        
        public SUpdatePlayerStatus(int uid, int status, int personalStatus):base(212)
        {
            version = 1;
            this.uid = uid;
            this.status = status;
            this.personalStatus = personalStatus;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",status=");
            @out.Append(status);
            @out.Append(",personalStatus=");
            @out.Append(personalStatus);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            status = @in.ReadInt32();
            if (version > 0)
            {
                personalStatus = @in.ReadInt32();
            }
        }
    }
}
