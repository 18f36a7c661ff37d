using com.selmeren.client.nio;

namespace com.selmeren.client.content.screens.main.lobby.home
{
	/// <summary>
	/// Keys of the player's statistics that the home screens read (BasicPlayer.getStatValue).
	/// </summary>
	public static class PlayerStats
	{
		/// <summary>
		/// Games the player has won.
		/// </summary>
		public const int GAMES_WON = Protocol.STAT_WON_ROUNDS;
	}
}
