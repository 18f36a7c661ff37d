using com.selmeren.client.state;

namespace com.selmeren.client
{
	/// <summary>
	/// The listener's view of the player, as the network monitor reads it.
	/// </summary>
	public static class Listener
	{
		public static class PlayerState
		{
			/// <summary>
			/// In no room yet: the first loading has not finished.
			/// </summary>
			public const int NONE = State.STATE_LOADING;

			/// <summary>
			/// Leaving the room for another one (or for the same one again): the client reloads.
			/// </summary>
			public const int LEAVING = State.STATE_RELOADING;
		}
	}
}
