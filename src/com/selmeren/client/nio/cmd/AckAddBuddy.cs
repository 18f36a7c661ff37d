/*
 * Carries the answer to a buddy request as two integer ids and an accept flag. readImpl and
 * writeImpl use the same order (uid, bid, accept), so a message written by one side reads back
 * field for field. The caller picks the message id and can change it later with setId.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class AckAddBuddy : Msg
	{
		public int uid;
		public int bid;
		public bool accept;

		public AckAddBuddy(short id) : this(id, 0, 0, false)
		{
		}

		public AckAddBuddy(short id, int uid, int bid, bool accept) : base(id)
		{
			this.uid = uid;
			this.bid = bid;
			this.accept = accept;
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			bid = @in.ReadInt32();
			accept = readBoolean(@in);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(uid);
			@out.Write(bid);
			writeBoolean(@out, accept);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",bid=");
			@out.Append(bid);
			@out.Append(",accept=");
			@out.Append(accept);
		}

		/// <summary>
		/// Replaces the message id set at construction, so one instance can be sent again under
		/// another id.
		/// </summary>
		public virtual void setId(short id)
		{
			this.id = id;
		}
	}
}
