/*
 * Carries a server shutdown notice holding an integer time and a comment, read in that order from
 * the stream.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SShutdownIn : Msg
	{
		public int time;
		public string comment;

		/// <summary>
		/// Defaults to time -1 and no comment until readImpl fills them.
		/// </summary>
		public SShutdownIn():this(-1, null)
		{
        }

		public SShutdownIn(int time, string comment):base(111)
		{
			this.time = time;
			this.comment = comment;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",time=");
			@out.Append(time);
			@out.Append(",comment=");
			@out.Append(comment);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			time = @in.ReadInt32();
			comment = readString(@in);
		}
	}
}
