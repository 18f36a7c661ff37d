using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// An accepted claim of player uid: the prizes it won, the player's card afterwards (cells
	/// packed into bits) and the number of prizes that player has claimed in the round so far.
	/// </summary>
	public sealed class SClaimed : Msg
	{
		[com.selmeren.nio.Serializable]
		public sealed class Prize
		{
			public PrizeType type;
			/// <summary>
			/// The cells of the prize, packed into bits.
			/// </summary>
			public int mask;

			public Prize()
			{
			}

			public Prize(PrizeType type, int mask)
			{
				this.type = type;
				this.mask = mask;
			}
		}

		public int uid;
		public int marked;
		public int claimed;
		public Prize[] prizes;
		public int prizesCollectedTotal;

		public SClaimed() : base(BTProtocol.S_CLAIMED)
		{
			prizes = new Prize[0];
		}
	}
}
