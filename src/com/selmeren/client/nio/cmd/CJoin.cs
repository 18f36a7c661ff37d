/*
 * Joins a game at a position, sending gameId and then pos as four-byte integers.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CJoin : Msg
	{
		public int gameId;
		public int pos;

		/// <summary>
		/// The message id is a parameter that defaults to 326 and is narrowed to short; gameId and
		/// pos default to -1.
		/// </summary>
		public CJoin(int id = 326, int gameId = -1, int pos = -1) : base((short)id)
		{
			this.gameId = gameId;
			this.pos = pos;
		}

		/// <summary>
		/// Changes the message id after construction, narrowing it to short in the same way as the
		/// constructor.
		/// </summary>
		public void SetId(int id)
		{
			this.id = (short)id;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",pos=");
			@out.Append(pos);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(gameId);
			@out.Write(pos);
		}
	}
}
