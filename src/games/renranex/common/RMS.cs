using com.selmeren.client.nio;

namespace games.renranex.common
{
	/// <summary>
	/// Message ids the tutorial script plays and waits for, named after what they do in the
	/// script: the player's roll, hold and move requests, the server's answers that start a turn,
	/// wait for a cell, lock the throw button, refuse a roll and place the player in the top list.
	/// </summary>
	sealed public class RMS
	{
		public const int CYA_ROLL = YAProtocol.C_DIES_REQUEST;
		public const int CYA_HOLD = YAProtocol.C_HOLD;
		public const int CYA_MOVE = YAProtocol.C_MOVE;
		public const int PRIVATE_START = YAProtocol.S_START_TUTORIAL_ROUND;
		public const int START_MOVE = Protocol.S_OPP_MAKE_MOVE;
		public const int END_MOVE = Protocol.S_YOU_MAKE_MOVE;
		public const int ROUND_FORCE_END = YAProtocol.S_WAITING_FOR_CELL;
		public const int CROSS_OUT = YAProtocol.S_LOCK_THROW_BUTTON;
		public const int YATIMEERORR = YAProtocol.S_CANCEL_ROLL;
		public const int WHOSE_TURN = YAProtocol.S_TUTORIAL_TOP13;
		public const int UI_TUTORIAL_ARROW = YAProtocol.UI_SHOW_TUTORIAL_ARROW;
	}
}
