namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    /// <summary>
    /// Sets a player's free-text status message; message type 214.
    /// </summary>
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

        protected internal override void toStringImpl(System.Text.StringBuilder out_Renamed)
        {
            out_Renamed.Append(",uid=");
            out_Renamed.Append(uid);
            out_Renamed.Append(",statusMsg=");
            out_Renamed.Append(statusMsg);
        }

        protected internal override void readImpl(System.IO.BinaryReader in_Renamed)
        {
            uid = in_Renamed.ReadInt32();
            statusMsg = Msg.readString(in_Renamed);
        }
    }
}
