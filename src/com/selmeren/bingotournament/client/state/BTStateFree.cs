using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// The player is in the lobby: a round the player left running is restored. Starting or
	/// continuing a tournament is BTStateCommon's; ids not listed fall through to the base free
	/// state.
	/// </summary>
	public class BTStateFree : BasicStateFree
	{
		private readonly BTListener gameListener;

		public BTStateFree() : base(new BTStateCommon())
		{
			gameListener = (BTListener)listener;
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case BTProtocol.S_RESTORE_ROUND:
					// The round is already running, so it goes straight to play without the
					// round-start step.
					setState(State.GAME_YOU_MOVE);
					gameListener.RestartGame((SRoundData)m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
