/*
 * Accepts a join as message 359, writing uid and then pos as four-byte integers.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CJoinAccept : Msg
	{
		public int uid;
		public int pos;

		/// <summary>
		/// Both fields start at -1.
		/// </summary>
		public CJoinAccept() : this(-1, -1)
		{
		}

		public CJoinAccept(int uid, int pos) : base(359)
		{
			this.uid = uid;
			this.pos = pos;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",pos=");
			@out.Append(pos);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(uid);
			@out.Write(pos);
		}

	}

}
