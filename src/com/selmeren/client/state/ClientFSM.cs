namespace com.selmeren.client.state
{
	/// <summary>
	/// Names of the client state machine's places that the states switch to by role rather than
	/// by game state.
	/// </summary>
	public static class ClientFSM
	{
		/// <summary>
		/// The hall (lobby): the free state, where a player is logged in and not at a table.
		/// </summary>
		public const int STATE_HALL = State.STATE_GAME_FREE;
	}
}
