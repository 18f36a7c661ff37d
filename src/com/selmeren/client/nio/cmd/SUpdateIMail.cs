namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    /// <summary>
    /// In-game mail field update, message type 115; the only class here that also writes itself.
    /// </summary>
    public class SUpdateIMail : Msg
    {
        public int uid;

        public int mid;

        /// <summary>
        /// Signed byte selecting which mail field value replaces.
        /// </summary>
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

        protected internal override void readImpl(System.IO.BinaryReader in_Renamed)
        {
            uid = in_Renamed.ReadInt32();
            mid = in_Renamed.ReadInt32();
            fieldId = in_Renamed.ReadSByte();
            value = Msg.readString(in_Renamed);
        }

        protected internal override void writeImpl(System.IO.BinaryWriter out_Renamed)
        {
            out_Renamed.Write(uid);
            out_Renamed.Write(mid);
            // Cast keeps the write to a single byte, matching ReadSByte in readImpl; negative ids
            // round-trip through the unsigned cast.
            out_Renamed.Write((System.Byte) fieldId);
            Msg.writeString(out_Renamed, value);
        }

        protected internal override void toStringImpl(System.Text.StringBuilder out_Renamed)
        {
            out_Renamed.Append(",uid=");
            out_Renamed.Append(uid);
            out_Renamed.Append(",mid=");
            out_Renamed.Append(mid);
            out_Renamed.Append(",fieldId=");
            out_Renamed.Append(fieldId);
            out_Renamed.Append(",value=");
            out_Renamed.Append(value);
        }
    }
}
