/*
 * Decodes a user ID and position pair as two 32-bit integers, uid first, and prints them for
 * logging.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SJoinMakeApproval : Msg
	{
		public int uid;
		public int pos;
		/// <summary>
		/// Both fields default to -1 until readImpl assigns them.
		/// </summary>
		public SJoinMakeApproval() : this(-1, -1)
		{
		}
		public SJoinMakeApproval(int uid, int pos) : base(196)
		{
			this.uid = uid;
			this.pos = pos;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",pos=");
			@out.Append(pos);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			pos = @in.ReadInt32();
		}
	}
}
