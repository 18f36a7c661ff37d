using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.state
{
	/// <summary>
	/// Tournament data that may come in any state: the tournament types, the player's
	/// tournaments, the active player counts and a newly started tournament; and the player's
	/// requests to start, continue or abandon a tournament (from the lobby or a stage's result).
	/// Everything else goes to BasicStateCommon.
	/// </summary>
	public sealed class BTStateCommon : BasicStateCommon
	{
		public BTStateCommon()
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case BTProtocol.S_SETTINGS:
					TournamentSettingsManager.Instance.UpdateSettings((SSettings)m);
					break;

				case BTProtocol.S_TOURNAMENTS:
					TournamentManager.Instance.UpdateTournaments((STournaments)m);
					break;

				case BTProtocol.S_ACTIVE_PLAYERS:
					TournamentSettingsManager.Instance.UpdateActivePlayers(((SActivePlayers)m).players);
					break;

				case BTProtocol.C_START_TOURNAMENT:
				case BTProtocol.C_CONTINUE_TOURNAMENT:
					// The queue state is entered before the request goes out, so the server's
					// answer (the round, or a failure) already finds it.
					setState(State.GAME_QUEUE);
					sendMsg(m);
					break;

				case BTProtocol.C_ABANDON_TOURNAMENT:
					sendMsg(m);
					break;

				case BTProtocol.S_START_TOURNAMENT:
					((BTListener)listener).StartTournament((SStartTournament)m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
	}
}
