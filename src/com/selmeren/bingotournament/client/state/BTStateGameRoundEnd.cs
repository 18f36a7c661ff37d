using com.selmeren.bingotournament.client.nio;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The stage's result is shown. The player may go on to the next stage from the result dialog
	/// before the server has closed the game (BTStateCommon sends the request); the server's
	/// S_GAME_FINISHED then leads back to the lobby (base state).
	/// </summary>
	public class BTStateGameRoundEnd : BasicStateGameRoundEnd
	{
		public BTStateGameRoundEnd(BasicStateGameCommon state) : base(state)
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				// The round is decided: balls, claims and marks that crossed the result are
				// dropped.
				case BTProtocol.S_BINGO_MOVE:
				case BTProtocol.S_CLAIMED:
				case BTProtocol.S_FALSE_CLAIM:
				case BTProtocol.C_CLAIM:
				case BTProtocol.C_MARKED_CELLS:
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
