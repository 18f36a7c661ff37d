using System;
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// This message is sent from server to client with a chunk of parameter data.
	/// <p/>
	/// Server sends a list of SParams messages that joined are the data blob.<br/>
	/// <code>last</code> flag is used to mark the last message in the sequence.
	/// </summary>
	public class SParams : Msg
	{
		public bool last;
		public byte[] data;

		public SParams():this(false, null)
		{

		}

		public SParams(bool last, byte[] data):base(108)
		{
			this.last = last;
			this.data = data;
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			// The last flag is read as a signed byte, and only the value 1 counts as true. Any
			// other byte, including 2 or -1, reads as false.
			last = @in.ReadSByte() == 1;
			// The data is length-prefixed with a 32-bit count. ReadBytes returns fewer bytes if
			// the stream ends early, so data can be shorter than the prefix said.
			this.data = @in.ReadBytes(@in.ReadInt32());
        }

		/// <summary>
		/// Mirrors readImpl byte for byte: a flag byte, a 32-bit length, then the raw bytes. This
		/// requires data to be non-null.
		/// </summary>
		override protected internal void writeImpl(BinaryWriter @out)
		{
			@out.Write((byte) (last ? 1 : 0));
			@out.Write(this.data.Length);
			@out.Write(this.data, 0, this.data.Length);
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",last=");
			@out.Append(last);
			@out.Append(",data=");
			// Only the chunk length is logged, never the bytes. For example, a 4096-byte chunk
			// shows as data=4096.
			@out.Append(this.data != null ? Convert.ToString(this.data.Length) : "null");
        }
	}
}
