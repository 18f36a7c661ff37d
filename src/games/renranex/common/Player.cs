using com.selmeren.client.nio;

namespace games.renranex.common
{
	/// <summary>
	/// Ids of the players the tutorial seats: the robot has the platform's robot uid.
	/// </summary>
	sealed public class Player
	{
		public const int ROBOT_ID = Protocol.PLAYER_ROBOT_UID;
	}
}
