using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// A rejected claim of player uid: why, how long the player may not claim again, and the card
	/// after the punishment (cells packed into bits).
	/// </summary>
	public sealed class SFalseClaim : Msg
	{
		public int uid;
		public FalseClaim.Type type;
		/// <summary>
		/// Milliseconds the claim stays locked.
		/// </summary>
		public int lockDuration;
		public int marked;
		public int claimed;

		public SFalseClaim() : base(BTProtocol.S_FALSE_CLAIM)
		{
		}
	}
}
