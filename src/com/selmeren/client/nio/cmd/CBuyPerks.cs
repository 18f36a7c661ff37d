/*
 * Requests perks for a game as message 357, written as gameId followed by perkMask, each a
 * four-byte integer.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CBuyPerks : Msg
	{
		public int gameId;
		public int perkMask;

		/// <summary>
		/// The parameterless form leaves both fields at 0.
		/// </summary>
		public CBuyPerks() : base(357)
		{
		}

		public CBuyPerks(int gameId, int perkMask) : this()
		{
			this.gameId = gameId;
			this.perkMask = perkMask;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",perkMask=");
			@out.Append(perkMask);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(gameId);
			@out.Write(perkMask);
		}

	}

}
