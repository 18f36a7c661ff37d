/*
 * Sends the player's answer to a join offer as message 321. The uid and gameId go out as four-byte
 * integers, followed by the accept flag.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CAcceptJoinOffer : Msg
	{
		public int uid;
		public int gameId;
		public bool accept;

		/// <summary>
		/// Starts both ids at -1 and accept at false.
		/// </summary>
		public CAcceptJoinOffer() : this(-1, -1, false)
		{
		}

		public CAcceptJoinOffer(int uid, int gameId, bool accept) : base(321)
		{
			this.uid = uid;
			this.gameId = gameId;
			this.accept = accept;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",accept=");
			@out.Append(accept);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(uid);
			@out.Write(gameId);
			writeBoolean(@out, accept);
		}
	}

}
