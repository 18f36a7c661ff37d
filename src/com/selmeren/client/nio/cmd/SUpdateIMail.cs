/*
 * Carries a change to one field of a mail item: uid, mid, a one-byte fieldId and a string value.
 * Unlike most messages here it both reads and writes, and writeImpl emits exactly what readImpl
 * takes back: two 4-byte ints, one byte, then the string.
 */
namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    public class SUpdateIMail : Msg
    {
        public int uid;

        public int mid;

        public sbyte fieldId;

        public string value;

        public SUpdateIMail() :
            this(0, 0, 0, null)
        {
        }

        public SUpdateIMail(int uid, int mid, sbyte fieldId, string value)
            : base(115)
        {
            this.uid = uid;
            this.mid = mid;
            this.fieldId = fieldId;
            this.value = value;
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            uid = @in.ReadInt32();
            mid = @in.ReadInt32();
            fieldId = @in.ReadSByte();
            value = Msg.readString(@in);
        }

        protected internal override void writeImpl(System.IO.BinaryWriter @out)
        {
            @out.Write(uid);
            @out.Write(mid);
            // The sbyte goes out as its byte bit pattern, so -1 is written as 255, and ReadSByte
            // in readImpl turns it back into -1.
            @out.Write((System.Byte) fieldId);
            Msg.writeString(@out, value);
        }

        protected internal override void toStringImpl(System.Text.StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",mid=");
            @out.Append(mid);
            @out.Append(",fieldId=");
            @out.Append(fieldId);
            @out.Append(",value=");
            @out.Append(value);
        }
    }
}
