using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to client to request a javascript change.
	/// <para>
	/// <b>javascript</b> - JS. The javascript string
	/// <b>timing</b> -  when do it, according param.
	/// </para>
	/// </summary>
	public class SReqJSCall : Msg
	{
		public string javascript;
		public string timing;

		public SReqJSCall():this(null,null)
		{

		}

		/// <summary>
		/// Id 189. This message can also be written back to the server.
		/// </summary>
		public SReqJSCall(string javascript, string timing):base(189)
		{
			this.javascript = javascript;
			this.timing = timing;
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			javascript = readString(@in);
			timing = readString(@in);
        }

		/// <summary>
		/// Writes the same two strings in the same order readImpl reads them.
		/// </summary>
		override protected internal void writeImpl(BinaryWriter @out)
		{
			writeString(@out, javascript);
			writeString(@out, timing);
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",javascript=");
			@out.Append(javascript);
			@out.Append(",timing=");
			@out.Append(timing);
        }
	}
}
