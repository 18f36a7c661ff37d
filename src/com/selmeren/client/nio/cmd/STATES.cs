namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// The player states of the party mode's buy rounds, as places of the client's own state
	/// machine (Protocol.STATE_*), so each has a state that handles the server's messages.
	/// </summary>
	public static class STATES
	{
		/// <summary>
		/// At the table, waiting for players or for the next round.
		/// </summary>
		public const int YA_STATE_WAIT_FOR_PLAYERS = Protocol.STATE_GAME_ENTRANCE;

		/// <summary>
		/// The round is about to start: cards for it are bought.
		/// </summary>
		public const int YA_STATE_BUY_ROUND_CARDS = Protocol.STATE_GAME_ROUND_START;

		/// <summary>
		/// The bought round runs: every player rolls at once.
		/// </summary>
		public const int YA_STATE_BUY_ROUND_RESULT = Protocol.STATE_GAME_YOU_MOVE;
	}
}
