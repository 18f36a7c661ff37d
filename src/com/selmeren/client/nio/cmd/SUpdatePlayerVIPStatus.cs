namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
    /// <summary>
    /// Player VIP state update, message type 216: vip and svip flags plus an icon name.
    /// </summary>
    public class SUpdatePlayerVIPStatus : Msg
    {
        public int uid;
        
        public bool vip;
        
        public bool svip;
        
        public string icon;

        public SUpdatePlayerVIPStatus():this(- 1, false, false, null)
        {
        }
        
        public SUpdatePlayerVIPStatus(int uid, bool vip, bool svip, string icon):base(216)
        {
            this.uid = uid;
            this.vip = vip;
            this.svip = svip;
            this.icon = icon;
        }

        protected internal override void toStringImpl(System.Text.StringBuilder out_Renamed)
        {
            out_Renamed.Append(",uid=");
            out_Renamed.Append(uid);
            out_Renamed.Append(",vip=");
            out_Renamed.Append(vip);
            out_Renamed.Append(",svip=");
            out_Renamed.Append(svip);
            out_Renamed.Append(",icon=");
            out_Renamed.Append(icon);
        }

        protected internal override void readImpl(System.IO.BinaryReader in_Renamed)
        {
            uid = in_Renamed.ReadInt32();
            // Each flag is read in order with readBoolean, then the icon string follows.
            vip = Msg.readBoolean(in_Renamed);
            svip = Msg.readBoolean(in_Renamed);
            icon = Msg.readString(in_Renamed);
        }
    }
}
