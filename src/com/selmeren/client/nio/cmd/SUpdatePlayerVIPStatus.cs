/*
 * Carries a player's VIP flags and icon. readImpl reads, in order, a 4-byte uid, the vip and svip
 * flags through Msg.readBoolean, and the icon string; toStringImpl prints the four fields in the
 * same order. The parameterless constructor starts with uid -1, both flags false and a null icon.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;
    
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

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",vip=");
            @out.Append(vip);
            @out.Append(",svip=");
            @out.Append(svip);
            @out.Append(",icon=");
            @out.Append(icon);
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            vip = Msg.readBoolean(@in);
            svip = Msg.readBoolean(@in);
            icon = Msg.readString(@in);
        }
    }
}
