namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    /// <summary>
    /// Player status update, message type 212, constructed at version 1.
    /// </summary>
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

        protected internal override void toStringImpl(System.Text.StringBuilder out_Renamed)
        {
            out_Renamed.Append(",uid=");
            out_Renamed.Append(uid);
            out_Renamed.Append(",status=");
            out_Renamed.Append(status);
            out_Renamed.Append(",personalStatus=");
            out_Renamed.Append(personalStatus);
        }

        protected internal override void readImpl(System.IO.BinaryReader in_Renamed)
        {
            uid = in_Renamed.ReadInt32();
            status = in_Renamed.ReadInt32();
            // Version 0 carries no personalStatus, so the field keeps its constructor value, -1 by
            // default.
            if (version > 0)
            {
                personalStatus = in_Renamed.ReadInt32();
            }
        }
    }
}
