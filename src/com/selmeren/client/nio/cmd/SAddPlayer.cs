/*
 * Carries one player's profile and currency counts read from the stream, with a layout that
 * depends on the inherited version field, and logs every field. The constructors set version to 1
 * before any read. With that value, exp arrives as a 32-bit value and the energy, gems and tokens
 * block is present.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddPlayer : Msg
    {

        public int uid;
        public int status;
        public string name;
        public long rating;
        public long balance;
        public bool vip;
        public bool admin;
        public bool employee;
        public bool svip;
        public string icon;
        public bool guest;
        public int game;
        public long exp;
        public string personalStatusMsg;
        public string showcase;
        public int avatarVersion;

        public int energy;

        public int gems;

        public int tokens;

        public SAddPlayer() : this(0, 0, null, 0, 0, false)
        {
        }

        public SAddPlayer(int uid, int status, string name, long rating, long balance, bool vip) : base(161)
        {
            // Version selects the wire layout in readImpl, so changing it here changes how many
            // bytes a read consumes.
            this.version = 1;
            this.uid = uid;
            this.status = status;
            this.name = name;
            this.rating = rating;
            this.balance = balance;
            this.vip = vip;
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            this.uid = @in.ReadInt32();
            this.status = @in.ReadInt32();
            this.name = readString(@in);
            this.rating = @in.ReadInt64();
            this.balance = @in.ReadInt64();
            // Booleans go through the inherited readBoolean helper rather than
            // BinaryReader.ReadBoolean.
            this.vip = readBoolean(@in);
            this.admin = readBoolean(@in);
            this.employee = readBoolean(@in);
            this.svip = readBoolean(@in);
            this.icon = readString(@in);
            this.guest = readBoolean(@in);
            this.game = @in.ReadInt32();
            // Versions 0 and 1 read exp as 32 bits and widen it to long, while version 2 and above
            // read 64 bits; for example, version 1 reads four bytes here and version 2 reads
            // eight.
            this.exp = version <= 1 ? @in.ReadInt32() : @in.ReadInt64();
            this.personalStatusMsg = readString(@in);
            this.showcase =  readString(@in);
            this.avatarVersion = @in.ReadInt32();
            // Energy, gems and tokens are on the wire only from version 1. At version 0 they keep
            // their previous values, which are 0 for a fresh object.
            if(version > 0)
            {
                energy = @in.ReadInt32();
                gems = @in.ReadInt32();
                tokens = @in.ReadInt32();
            }
}

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(this.uid);
            @out.Append(",status=");
            @out.Append(this.status);
            @out.Append(",name=");
            @out.Append(this.name);
            @out.Append(",rating=");
            @out.Append(this.rating);
            @out.Append(",balance=");
            @out.Append(this.balance);
            @out.Append(",vip=");
            @out.Append(this.vip);
            @out.Append(",admin=");
            @out.Append(this.admin);
            @out.Append(",employee=");
            @out.Append(this.employee);
            @out.Append(",svip=");
            @out.Append(this.svip);
            @out.Append(",icon=");
            @out.Append(this.icon);
            @out.Append(",guest=");
            @out.Append(this.guest);
            @out.Append(",game=");
            @out.Append(this.game);
            @out.Append(",exp=");
            @out.Append(this.exp);
            @out.Append(",personalStatusMsg=");
            @out.Append(this.personalStatusMsg);
            @out.Append(",showcase=");
            @out.Append(this.showcase);
            @out.Append(",avatarVersion=");
            @out.Append(this.avatarVersion);
            // These three are logged even when readImpl skipped them.
            @out.Append(",energy=");
            @out.Append(this.energy);
            @out.Append(",gems=");
            @out.Append(this.gems);
            @out.Append(",tokens=");
            @out.Append(this.tokens);
        }

    }

}
