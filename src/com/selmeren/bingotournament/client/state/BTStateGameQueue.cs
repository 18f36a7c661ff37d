using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The player waits for an opponent. The search ends with the round's data, or with the
	/// refusal of the start request. Leaving the queue (720) and the unqueue answer are the base
	/// state's.
	/// </summary>
	public class BTStateGameQueue : BasicStateGameQueue
	{
		private readonly BTListener gameListener;

		public BTStateGameQueue() : base(new BTStateCommon())
		{
			gameListener = (BTListener)listener;
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case BTProtocol.S_ROUND_DATA:
					// The state moves on before the intro is scheduled; the round itself starts
					// with the server's S_YOU_MAKE_MOVE when the countdown is over.
					setState(State.GAME_ENTRANCE);
					gameListener.StartGame((SRoundData)m);
					break;

				case BTProtocol.S_START_TOURNAMENT_FAILED:
					setState(State.FREE);
					gameListener.StartTournamentFailed(((Msg.Int)m).Value);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
