/*
 * Carries the server's next-round event for a named player with a yes/no flag; readImpl fills name
 * then want from the stream, and toStringImpl appends both for logging.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// sent when next round event is issued.
	/// </summary>
	public class SNextRound : Msg
	{
		public string name;
		public bool want;

		/// <summary>
		/// Defaults to a null name and false until readImpl overwrites them.
		/// </summary>
		public SNextRound():this(null, false)
		{
        }

		public SNextRound(string name, bool want):base(145)
		{
			this.name = name;
			this.want = want;
		}

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",want=");
			@out.Append(want);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			name = readString(@in);
			want = readBoolean(@in);
        }
	}
}
