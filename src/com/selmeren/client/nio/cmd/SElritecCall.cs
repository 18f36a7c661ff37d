/*
 * Holds a decoded server message carrying a parent message ID, a URL string and an encryption
 * flag; readImpl fills the three fields in that wire order and toStringImpl prints them.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SElritecCall : Msg
	{
		public short parentMsgID;
		public string url;
		public bool encrypted;
		/// <summary>
		/// Defaults of -1, null and false stand until readImpl overwrites them.
		/// </summary>
		public SElritecCall() : this(-1, null, false)
		{
		}
		public SElritecCall(short parentMsgID, string url, bool encrypted) : base(223)
		{
			this.parentMsgID = parentMsgID;
			this.url = url;
			this.encrypted = encrypted;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",parentMsgID=");
			@out.Append(parentMsgID);
			@out.Append(",url=");
			@out.Append(url);
			@out.Append(",encrypted=");
			@out.Append(encrypted);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			this.parentMsgID = @in.ReadInt16();
			this.url = Msg.readString(@in);
			this.encrypted = Msg.readBoolean(@in);
		}
	}
}
