/*
 * Carries a sender and recipient ID pair that can be both read from and written to a binary
 * stream, each as a 32-bit integer.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SGrats : Msg
	{
		public int sender;
		public int recipient;
		public SGrats() : this(0, 0)
		{
		}
		public SGrats(int sender, int recipient) : base(204)
		{
			this.sender = sender;
			this.recipient = recipient;
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			sender = @in.ReadInt32();
			recipient = @in.ReadInt32();
		}
		/// <summary>
		/// Writes in the same order readImpl reads, sender first; swapping either side would
		/// exchange the two IDs.
		/// </summary>
		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(sender);
			@out.Write(recipient);
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",sender=");
			@out.Append(sender);
			@out.Append(",recipient=");
			@out.Append(recipient);
		}
	}
}
