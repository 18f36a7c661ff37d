using com.selmeren.client.state;

namespace com.selmeren.client
{
	/// <summary>
	/// Player states as ClientListener.getPlayerState() reports them, by what they mean to code
	/// outside the state machine.
	/// </summary>
	public static class PlayerState
	{
		/// <summary>
		/// Not logged in yet: the client is loading, or back at the login after a logout or a
		/// failed login.
		/// </summary>
		public const int NOTLOGINED = State.STATE_LOADING;

		/// <summary>
		/// Without a session on the server, the same place as NOTLOGINED.
		/// </summary>
		public const int DISCONNECTED = State.STATE_LOADING;

		/// <summary>
		/// The round's result is shown in the portrait (hybrid) layout: the round has ended.
		/// </summary>
		public const int PS_HYBRID_RESULT = State.STATE_GAME_ROUND_END;
	}
}
