/*
 * Message under S_SYNCH_MSG that carries a player's whole view of a round in one object: state
 * byte, timers, score, dice, grid and cup and die ids. The constructors only copy their arguments
 * into fields, narrowing some of them.
 */
using com.selmeren.nio;
using com.selmeren.util.support;
using games.renranex.common;
namespace games.renranex.common.cmd
{
	sealed public class SYASynchMsg : com.selmeren.nio.Msg
	{
		/// <summary>
		/// Values of gameState as the party panels name them: the table's game states of
		/// YAProtocol, and 12 for a round that lacks players.
		/// </summary>
		public const byte GS_WAIT_FOR_PLAYERS = YAProtocol.GS_WAITING_FOR_PLAYERS;
		public const byte GS_NOT_ENOUGH_PLAYERS = 12;
		public const byte GS_BUY_ROUND_WAITING = YAProtocol.GS_WAITING_FOR_FIRST_PURCHASE;
		public const byte GS_BUY_ROUND_STARTED = YAProtocol.GS_BUY_ROUND;
		public const byte GS_ROUND_STARTED = YAProtocol.GS_ROUND;
		public const byte GS_ROUND_FINISHED = YAProtocol.GS_WAITING_FOR_NEXT_ROUND;
		public const byte GS_TIE_BREAK_RULE = YAProtocol.GS_WAIT_FOR_SB_CONDITION;
		public const byte GS_TOP_SCORER_WAITING = YAProtocol.GS_WAIT_FOR_ALL_SERVERS;
		public const byte GS_SERVER_STATUS_WAITING = YAProtocol.GS_WAIT_FOR_BANK;

		public long gsid;
		/// <summary>
		/// Holds one of the GS_ constants above. The parameterless constructor leaves 0, which
		/// matches none of them.
		/// </summary>
		public byte gameState;
		public short roundTime;
		public short buyRoundDelay;
		public short buyRoundCountdown;
		public int place;
		public int score;
		public int moveCount;
		public int winst;
		public long pot;
		/// <summary>
		/// The parameterless constructor gives DICE_COUNT (5) dice and 19 grid cells, all zero.
		/// </summary>
		public sbyte[] dice;
		public short[] grid;
		public int yahtzyBonusCount;
		public int throwCount;
		public int perkMask;
		public bool boughtRound;
		public int cupId;
		public int dieId;
		
		/// <summary>
		/// The defaults are positional: gameState, gsid, every timer and counter, and pot are 0,
		/// while boughtRound starts true.
		/// </summary>
		public SYASynchMsg() : this(0, 0L, 0, 0, 0, 0, 0, 0, 0, 0, 0L, 0, new sbyte[YAProtocol.DICE_COUNT], new short[19], true, false, 0, 0, 0)
		{
		}
		
		public SYASynchMsg(int gameState, long gsid, int roundTime, int buyRoundDelay, int buyRoundCountdown, int place, int score, int moveCount, int throwCount, int winst, long pot, int yahtzyBonusCount, sbyte[] dice, short[] grid, bool boughtRound, bool superRound, int perksMask, int cupId, int dieId) : base(YAProtocol.S_SYNCH_MSG)
		{
			this.throwCount = throwCount;
			this.pot = pot;
			this.boughtRound = boughtRound;
			// gameState and the three timers are narrowed by cast: 256 becomes gameState 0, and
			// 40000 becomes roundTime -25536.
			this.gameState = (byte) gameState;
			this.perkMask = perksMask;
			this.gsid = gsid;
			this.roundTime = (short) roundTime;
			this.buyRoundDelay = (short) buyRoundDelay;
			this.buyRoundCountdown = (short) buyRoundCountdown;
			this.place = place;
			this.score = score;
			this.moveCount = moveCount;
			this.winst = winst;
			this.yahtzyBonusCount = yahtzyBonusCount;
			// The arrays are stored by reference, so later changes the caller makes to them show
			// through.
			this.dice = dice;
			this.grid = grid;
			this.cupId = cupId;
			this.dieId = dieId;
		}
	}
}
