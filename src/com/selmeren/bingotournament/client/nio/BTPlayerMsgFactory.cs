using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.nio
{
	public class BTPlayerMsgFactory : BasicPlayerMsgFactory
	{
		public BTPlayerMsgFactory() : base()
		{
		}

		/// <summary>
		/// Maps a server message id to an empty message object of the matching type; ids not listed
		/// here fall through to the base factory. The single-value replies (such as
		/// S_START_TOURNAMENT_FAILED) travel as Msg.Int and need no entry.
		/// </summary>
		public override Msg create(short id)
		{
			switch (id)
			{
				case BTProtocol.S_ROUND_DATA:
				case BTProtocol.S_RESTORE_ROUND:
					// One class serves both ids; the id read from the wire tells them apart.
					return new SRoundData(id);
				case BTProtocol.S_BINGO_MOVE:
					return new STBingoMove();
				case BTProtocol.S_CLAIMED:
					return new SClaimed();
				case BTProtocol.S_FALSE_CLAIM:
					return new SFalseClaim();
				case BTProtocol.S_STAGE_FINISHED:
					return new SStageFinished();
				case BTProtocol.S_TOURNAMENTS:
					return new STournaments();
				case BTProtocol.S_SETTINGS:
					return new SSettings();
				case BTProtocol.S_START_TOURNAMENT:
					return new SStartTournament();
				case BTProtocol.S_ACTIVE_PLAYERS:
					return new SActivePlayers();
				default:
					return base.create(id);
			}
		}
	}
}
