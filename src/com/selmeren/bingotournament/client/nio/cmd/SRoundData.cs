using System.Collections.Generic;
using com.selmeren.bingotournament.client.data;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio.cmd
{
	/// <summary>
	/// A stage's round: both players with their cards, the tournament's settings, the balls drawn
	/// so far (none for a new round) and the seconds until the first phase starts. Sent as
	/// S_ROUND_DATA for a new round and as S_RESTORE_ROUND for a round already running.
	/// </summary>
	public sealed class SRoundData : Msg
	{
		[com.selmeren.nio.Serializable]
		public sealed class PlayerInfo
		{
			public int uid;
			public string name;
			public long exp;
			public TBingoCard card;
			/// <summary>
			/// Prizes this player has claimed in the round.
			/// </summary>
			public byte prizes;
			/// <summary>
			/// The false-claim penalty still running, none when sanctionDuration is 0.
			/// </summary>
			public FalseClaim.Type activeSanction;
			/// <summary>
			/// Milliseconds left of the running penalty.
			/// </summary>
			public int sanctionDuration;

			public PlayerInfo()
			{
			}
		}

		[CollectionType(Type = typeof(PlayerInfo))]
		public List<PlayerInfo> players;
		public TournamentSettings settings;
		[CollectionType(Type = typeof(byte))]
		public List<byte> balls;
		/// <summary>
		/// Seconds from this message to the start of the round.
		/// </summary>
		public int timeUntilRoundStart;

		public SRoundData() : this(BTProtocol.S_ROUND_DATA)
		{
		}

		public SRoundData(short id) : base(id)
		{
			players = new List<PlayerInfo>();
			balls = new List<byte>();
		}
	}
}
