/*
 * Tells which avatar version a player now has: readImpl reads uid and avatarVersion as two 4-byte
 * ints in that order, and toStringImpl prints both. Built without arguments, both fields start at
 * -1 through the optional parameters.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    public class SUpdatePlayerAvatar : Msg
    {
        public int uid;

        public int avatarVersion;

        public SUpdatePlayerAvatar(int uid = - 1, int avatarVersion = - 1)
            : base(262)
        {
            this.uid = uid;
            this.avatarVersion = avatarVersion;
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            avatarVersion = @in.ReadInt32();
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",avatarVersion=");
            @out.Append(avatarVersion);
        }
    }
}
