namespace com.selmeren.bingotournament.client.nio
{
	/// <summary>
	/// Message ids of the bingo tournament game. Server-to-client codes are numbered from 401 and
	/// client-to-server codes from 501, away from the platform's ranges, so never renumber an
	/// existing value: the server uses the same table.
	/// </summary>
	public sealed class BTProtocol
	{
		/// <summary>
		/// SRoundData: a stage's round is dealt (players, cards, settings), the intro starts.
		/// </summary>
		public const short S_ROUND_DATA = 401;
		/// <summary>
		/// SRoundData of a round already running, sent to a player who comes back to it.
		/// </summary>
		public const short S_RESTORE_ROUND = 402;
		/// <summary>
		/// STBingoMove: the next ball, with the opponent's marked cells.
		/// </summary>
		public const short S_BINGO_MOVE = 403;
		public const short S_CLAIMED = 404;
		public const short S_FALSE_CLAIM = 405;
		public const short S_STAGE_FINISHED = 406;
		/// <summary>
		/// STournaments: the whole list of the player's running tournaments.
		/// </summary>
		public const short S_TOURNAMENTS = 407;
		/// <summary>
		/// SSettings: the whole list of tournament types.
		/// </summary>
		public const short S_SETTINGS = 408;
		/// <summary>
		/// SStartTournament: the tournament made for a C_START_TOURNAMENT request.
		/// </summary>
		public const short S_START_TOURNAMENT = 409;
		/// <summary>
		/// Msg.Int carrying the reason, an index into BTKeySet.START_TOURNAMENT_FAILED_RESONS.
		/// </summary>
		public const short S_START_TOURNAMENT_FAILED = 410;
		/// <summary>
		/// SActivePlayers: players now playing, per tournament settings id.
		/// </summary>
		public const short S_ACTIVE_PLAYERS = 411;

		/// <summary>
		/// Msg.Int carrying the settings id.
		/// </summary>
		public const short C_START_TOURNAMENT = 501;
		/// <summary>
		/// Msg.LongM carrying the tournament id; the player queues for the tournament's next stage.
		/// </summary>
		public const short C_CONTINUE_TOURNAMENT = 502;
		/// <summary>
		/// Msg.LongM carrying the tournament id.
		/// </summary>
		public const short C_ABANDON_TOURNAMENT = 503;
		/// <summary>
		/// Msg.Int carrying the marked cells packed into bits (cell i*5+j is bit i*5+j).
		/// </summary>
		public const short C_CLAIM = 504;
		/// <summary>
		/// Msg.Int carrying the marked cells, sent after every ball.
		/// </summary>
		public const short C_MARKED_CELLS = 505;

		/// <summary>
		/// Code-to-name pairs for the message log. Each row is {code, name}.
		/// </summary>
		public static readonly object[,] BTConsts = new object[,] { { S_ROUND_DATA, "S_ROUND_DATA" }, { S_RESTORE_ROUND, "S_RESTORE_ROUND" }, { S_BINGO_MOVE, "S_BINGO_MOVE" }, { S_CLAIMED, "S_CLAIMED" }, { S_FALSE_CLAIM, "S_FALSE_CLAIM" }, { S_STAGE_FINISHED, "S_STAGE_FINISHED" }, { S_TOURNAMENTS, "S_TOURNAMENTS" }, { S_SETTINGS, "S_SETTINGS" }, { S_START_TOURNAMENT, "S_START_TOURNAMENT" }, { S_START_TOURNAMENT_FAILED, "S_START_TOURNAMENT_FAILED" }, { S_ACTIVE_PLAYERS, "S_ACTIVE_PLAYERS" }, { C_START_TOURNAMENT, "C_START_TOURNAMENT" }, { C_CONTINUE_TOURNAMENT, "C_CONTINUE_TOURNAMENT" }, { C_ABANDON_TOURNAMENT, "C_ABANDON_TOURNAMENT" }, { C_CLAIM, "C_CLAIM" }, { C_MARKED_CELLS, "C_MARKED_CELLS" } };
	}
}
