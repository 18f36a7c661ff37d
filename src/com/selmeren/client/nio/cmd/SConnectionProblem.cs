/*
 * Message holding four arrays and one signed byte, read and written in the same fixed order:
 * names, status bytes, reserved times, votes, then maxVotes. toStringImpl logs only each array's
 * length, or null for an absent array.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using System;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public class SConnectionProblem : Msg
    {
        public string[] name;
        public byte[] status;
        public short[] reservedTime;
        public byte[] votes;
        public sbyte maxVotes;

		public SConnectionProblem() : base(120)
		{
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			name = readStringArray(@in);
			status = readByteArray(@in);
            reservedTime = readShortArray(@in);
            votes = readByteArray(@in);
			maxVotes = @in.ReadSByte();
		}

        protected internal override void writeImpl(BinaryWriter @out)
        {
            writeArray(@out, name);
            writeArray(@out, status);
            writeArray(@out, reservedTime);
            writeArray(@out, votes);
            // The raw byte is written as the counterpart of ReadSByte, so negative values such as
            // -1 survive the round trip.
            @out.Write((byte)maxVotes);
        }

        protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name != null ? Convert.ToString(name.Length) : "null");
			@out.Append(",status=");
			@out.Append(status != null ? Convert.ToString(status.Length) : "null");
            @out.Append(",reservedTime=");
            @out.Append(reservedTime != null ? Convert.ToString(reservedTime.Length) : "null");
            @out.Append(",votes=");
            @out.Append(votes != null ? Convert.ToString(votes.Length) : "null");
            @out.Append(",maxVotes=");
			@out.Append((int)maxVotes);
		}
	}
}
