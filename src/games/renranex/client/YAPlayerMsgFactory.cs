/*
 * Turns a message id into a fresh, empty message object of the matching game type, and hands any
 * id it does not list to the base factory. Each call builds a new instance, so callers never share
 * one.
 */
using com.selmeren.client.nio;
using com.selmeren.nio;
using games.renranex.common.cmd;

namespace games.renranex.client
{
	class YAPlayerMsgFactory : BasicPlayerMsgFactory
	{
		public YAPlayerMsgFactory() : base()
		{
		}

		/// <summary>
		/// Ids 173 and 281 both yield SYARoundResult, but for 281 transform is called on it before
		/// it is returned. Ids not listed here are passed to base.create.
		/// </summary>
		public override Msg create(short id)
		{
			switch (id)
			{
				case 402:
					return new SYARollMsg();
				case 406:
					return new SYAShowJackpotMsg();
				case 403:
					return new SYAHoldMsg();
				case 408:
					return new SYAMoveMsg();
				case 443:
					return new SYAOppMoveMsg();
				case 409:
					return new SYAInitCardMsg();
				case 407:
					return new SYACardCorrectionMsg();
				case 410:
					return new SYATop13Msg();
				case 412:
					return new SYAUpdateBalancesMsg();
				case 413:
					return new SYASynchMsg();
				case 414:
					return new SYAScoreMsg();
				case 415:
					return new SYARoundSettingsMsg();
				case 164:
					return new SYAAddGame();
				case 160:
					return new SYANewRoundMsg();
				case 205:
					return new SYARestoreMsg();
				case 173:
					return new SYARoundResult();
				case 175:
					return new SYASnoopMsg();
				case 446:
					return new SYAAddFinishedGameMsg();
				case 444:
					return new SYAFinishedGamesMsg();
				case 447:
					return new SYAFinishedGameInfoMsg();
				case 431:
					return new SYANextRoundSP();
				case 281:
					SYARoundResult srr = new SYARoundResult();
					srr.transform();
					return srr;
				default:
					return base.create(id);
			}
		}
	}
}
