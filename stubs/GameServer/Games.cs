// Part of the game's server stand-in (no counterpart in the game): what a session does in the
// games; the bingo tournaments and the dice table fill this in.
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		private void SendLobby()
		{
		}

		private bool HandleGame(Msg m)
		{
			return false;
		}

		private void LeaveGame()
		{
		}
	}

	public static class Tournaments
	{
		public static void Load(string path)
		{
		}
	}
}
