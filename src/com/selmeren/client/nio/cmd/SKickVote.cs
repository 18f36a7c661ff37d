/*
 * Carries a signed-byte position and vote count, read and written as one byte each, in the same
 * order.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SKickVote : Msg
	{
		public sbyte pos;
		public sbyte votes;
		public SKickVote() : this(0, 0)
		{
		}
		public SKickVote(sbyte pos, sbyte votes) : base(206)
		{
			this.pos = pos;
			this.votes = votes;
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			pos = @in.ReadSByte();
			votes = @in.ReadSByte();
		}
		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			// Casting to byte keeps the bit pattern, so -1 goes out as 0xFF and ReadSByte turns it
			// back into -1.
			@out.Write((byte)pos);
			@out.Write((byte)votes);
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",pos=");
			@out.Append(pos);
			@out.Append(",votes=");
			@out.Append(votes);
		}
	}
}
