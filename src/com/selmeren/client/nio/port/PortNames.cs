using com.selmeren.client.state;

namespace com.selmeren.client.nio.port
{
	/// <summary>
	/// Names of the player states that the chat port looks at.
	/// </summary>
	public static class PortNames
	{
		/// <summary>
		/// The client is still starting up (loading), so progress goes to the loading page.
		/// </summary>
		public const int PLAYER_STATE_INITING = State.STATE_LOADING;
	}
}
