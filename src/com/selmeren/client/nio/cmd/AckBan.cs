/*
 * Holds a ban acknowledgement (admin id, user id, user name and whether the user was already
 * banned) under the fixed message id 168. Both readImpl and writeImpl use the order adminId,
 * userId, userName, alreadyBanned.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public sealed class AckBan : Msg
	{
		public int adminId;
		public int userId;
		/// <summary>
		/// Neither constructor sets this field; it gets a value only from readImpl or by direct
		/// assignment.
		/// </summary>
		public string userName;
		public bool alreadyBanned;

		/// <summary>
		/// Starts both ids at -1 and alreadyBanned at false.
		/// </summary>
		public AckBan() : this(-1, -1, false)
		{
		}

		public AckBan(int adminId, int userId, bool alreadyBanned) : base(168)
		{
			this.adminId = adminId;
			this.userId = userId;
			this.alreadyBanned = alreadyBanned;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",adminId=");
			@out.Append(adminId);
			@out.Append(",userId=");
			@out.Append(userId);
			@out.Append(",userName=");
			@out.Append(userName);
			@out.Append(",alreadyBanned=");
			@out.Append(alreadyBanned);
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			adminId = @in.ReadInt32();
			userId = @in.ReadInt32();
			userName = readString(@in);
			alreadyBanned = readBoolean(@in);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(adminId);
			@out.Write(userId);
			writeString(@out, userName);
			writeBoolean(@out, alreadyBanned);
		}

	}

}
