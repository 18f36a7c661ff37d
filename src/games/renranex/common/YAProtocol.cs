/*
 * Holds the protocol's shared numbers: game modes, table state bytes, message ids, UI codes and a
 * few ready-made Msg instances built from a code alone. None of it has behavior. Other classes
 * read these values: the Msg subclasses pass the ids to their base constructor, SYASynchMsg maps
 * its GS_ names onto the state bytes, and DICE_COUNT and BALANCES_COUNT size arrays elsewhere.
 */
namespace games.renranex.common
{
	sealed public class YAProtocol
	{
		/// <summary>
		/// The mode values run from 0 to 4. The realtime variants repeat normal and triple in the
		/// same order.
		/// </summary>
		public const int MODE_NORMAL = 0;
		public const int MODE_TRIPLE = 1;
		public const int MODE_PARTY = 2;
		public const int MODE_REALTIME_NORMAL = 3;
		public const int MODE_REALTIME_TRIPLE = 4;
		public const int PORT = 4461;
		/// <summary>
		/// The state bytes run from 11 to 20, with 12 absent. SYASynchMsg defines its own constant
		/// for 12.
		/// </summary>
		public const byte GS_WAITING_FOR_PLAYERS = 11;
		public const byte GS_WAITING_FOR_FIRST_PURCHASE = 13;
		public const byte GS_BUY_ROUND = 14;
		public const byte GS_ROUND = 15;
		public const byte GS_WAITING_FOR_NEXT_ROUND = 16;
		public const byte GS_WAIT_FOR_SB_CONDITION = 17;
		public const byte GS_WAIT_FOR_ALL_SERVERS = 18;
		public const byte GS_WAIT_FOR_BANK = 19;
		public const byte GS_TUTORIAL = 20;
		/// <summary>
		/// Message ids 401 to 447. Some are declared int and some short; as constants in range,
		/// either type converts implicitly where a Msg constructor takes them.
		/// </summary>
		public const int S_PLAYER_LEAVE_GAME = 401;
		public const int S_ROLL = 402;
		public const int S_HOLD = 403;
		public const int S_LOSE_MOVE = 404;
		public const int S_SET_JACKPOT = 405;
		public const int S_SHOW_JACKPOT = 406;
		public const int S_CARD_CORRECTON = 407;
		public const int S_MOVE = 408;
		public const int S_INIT_CARD = 409;
		public const short S_TOP13 = 410;
		public const short S_UPDATE_BALANCES = 412;
		public const short S_SYNCH_MSG = 413;
		public const short S_SCORE = 414;
		public const short S_ROUND_SETTINGS = 415;
		public const short S_JOIN_SUCCESSFUL = 416;
		public const short S_WINST = 417;
		public const short S_NOT_ENOUGH_PLAYMONEY = 418;
		public const short S_BUY_ROUND_STARTED = 419;
		public const short S_BUY_CARD_FAILED = 420;
		public const short S_GSID = 421;
		public const short S_LOCK_CARDS = 422;
		public const short S_UNLOCK_CARDS = 423;
		public const short S_START_BUY_ROUND = 424;
		public const short S_BUY_ROUND_WAITING = 425;
		public const short S_WAITING_FOR_PLAYERS = 426;
		public const short S_NO_WINNERS = 427;
		public const short S_YOUR_PLACE = 428;
		public const short S_WAIT_FOR_ROOMS = 429;
		public const short S_WAIT_FOR_SUPERPARTY_ROUND = 430;
		public const short S_NEXT_ROUND_SP = 431;
		public const short S_SP_BALANCE = 432;
		public const short S_LAST_PLAYER_QUESTION = 433;
		public const short S_SUPER_ROUND_WAITING_TIME = 434;
		public const short BUY_ROUND_STARTED = 435;
		public const int S_CANCEL_ROLL = 436;
		public const int S_WAITING_FOR_CELL = 437;
		public const int S_LOCK_THROW_BUTTON = 438;
		public const int S_START_TUTORIAL_ROUND = 439;
		public const short S_TUTORIAL_TOP13 = 440;
		public const int S_RESERVED_TIME = 441;
		public const int S_NEXT_MOVE = 442;
		public const int S_OPP_MOVE = 443;
		public const int S_FINISHED_GAMES = 444;
		public const int S_REMOVE_FINISHED_GAME = 445;
		public const int S_ADD_FINISHED_GAME = 446;
		public const int S_FINISHED_GAME_INFO = 447;
		/// <summary>
		/// UI codes 600 to 607, with 605 not defined.
		/// </summary>
		public const short UI_BUTTON_123 = 600;
		public const short UI_BUTTON_COLORS = 601;
		public const short UI_DRAG_SORT = 602;
		public const short UI_STONE_SHADOW = 603;
		public const short UI_HIDE_STONE_SHADOWS = 604;
		public const short UI_SHOW_TUTORIAL_ARROW = 606;
		public const short UI_HIDE_TUTORIAL_ARROWS = 607;
		/// <summary>
		/// Each shared instance is built once and reused by every user. These read only const
		/// codes, so it does not matter that they are declared before C_WANT_PLAY_ALONE: consts
		/// need no initialization order.
		/// </summary>
		public static readonly com.selmeren.nio.Msg WANT_PLAY_ALONE = new com.selmeren.nio.Msg(C_WANT_PLAY_ALONE);
		public static readonly com.selmeren.nio.Msg DONT_WANT_PLAY_ALONE = new com.selmeren.nio.Msg(C_DONT_WANT_PLAY_ALONE);
		/// <summary>
		/// Ids 501 to 516 used by the C-prefixed messages, for example C_HOLD in CYAHoldMsg and
		/// C_MOVE in CYAMoveMsg.
		/// </summary>
		public const int C_DIES_REQUEST = 501;
		public const int C_HOLD = 502;
		public const int C_MOVE = 503;
		public const int C_INTRO_PLAYED = 504;
		public const short C_BUY_CARDS = 510;
		public const short C_WANT_PLAY_ALONE = 511;
		public const short C_DONT_WANT_PLAY_ALONE = 512;
		public const short C_REQUEST_SYNCH = 513;
		public const short C_REMOVE_FINISHED_GAME = 515;
		public const short C_REQ_FINISHED_GAME_INFO = 516;
		/// <summary>
		/// More ready-made messages, one static object per code. Any change to one object's state
		/// is seen by everyone who uses it.
		/// </summary>
		public static readonly com.selmeren.nio.Msg BUY_CARDS = new com.selmeren.nio.Msg(C_BUY_CARDS);
		public static readonly com.selmeren.nio.Msg NOT_ENOUGH_PLAYMONEY = new com.selmeren.nio.Msg(S_NOT_ENOUGH_PLAYMONEY);
		public static readonly com.selmeren.nio.Msg BUY_ROUND_STARTED1 = new com.selmeren.nio.Msg(S_BUY_ROUND_STARTED);
		public static readonly com.selmeren.nio.Msg BUY_CARD_FAILED = new com.selmeren.nio.Msg(S_BUY_CARD_FAILED);
		public static readonly com.selmeren.nio.Msg NO_WINNERS = new com.selmeren.nio.Msg(S_NO_WINNERS);
		public static readonly com.selmeren.nio.Msg LOCK_CARDS = new com.selmeren.nio.Msg(S_LOCK_CARDS);
		public static readonly com.selmeren.nio.Msg UNLOCK_CARDS = new com.selmeren.nio.Msg(S_UNLOCK_CARDS);
		public static readonly com.selmeren.nio.Msg WAITING_FOR_PLAYERS = new com.selmeren.nio.Msg(S_WAITING_FOR_PLAYERS);
		/// <summary>
		/// Pairs of code and name. The rows are in no numeric order and cover only part of the
		/// constants above; S_WAIT_FOR_ROOMS, for one, is missing. Keys are boxed: every row holds
		/// an int except the last, which holds a short. So a lookup must compare numeric values,
		/// not the boxed objects with Equals.
		/// </summary>
		public static readonly object[,] consts = new object[,] { { 410, "S_TOP13" }, { 412, "S_UPDATE_BALANCES" }, { 413, "S_SYNCH_MSG" }, { 414, "S_SCORE" }, { 433, "S_LAST_PLAYER_QUESTION" }, { 415, "S_ROUND_SETTINGS" }, { 416, "S_JOIN_SUCCESSFUL" }, { 417, "S_WINST" }, { 418, "S_NOT_ENOUGH_PLAYMONEY" }, { 418, "S_NOT_ENOUGH_PLAYMONEY" }, { 419, "S_BUY_ROUND_STARTED" }, { 420, "S_BUY_CARD_FAILED" }, { 421, "S_GSID" }, { 422, "S_LOCK_CARDS" }, { 423, "S_UNLOCK_CARDS" }, { 424, "S_START_BUY_ROUND" }, { 425, "S_BUY_ROUND_WAITING" }, { 426, "S_WAITING_FOR_PLAYERS" }, { 427, "S_NO_WINNERS" }, { 428, "S_YOUR_PLACE" }, { 503, "C_MOVE" }, { 401, "S_PLAYER_LEAVE_GAME" }, { 402, "S_ROLL" }, { 403, "S_HOLD" }, { 408, "S_MOVE" }, { 443, "S_OPP_MOVE" }, { 404, "S_LOSE_MOVE" }, { 407, "S_CARD_CORRECTON" }, { 434, "S_SUPER_ROUND_WAITING_TIME" }, { 431, "S_NEXT_ROUND_SP" }, { 440, "S_TUTORIAL_TOP13" }, { 435, "BUY_ROUND_STARTED" }, { 501, "C_DIES_REQUEST" }, { 502, "C_HOLD" }, { 504, "C_INTRO_PLAYED" }, { 405, "S_SET_JACKPOT" }, { 406, "S_SHOW_JACKPOT" }, { 430, "S_WAIT_FOR_SUPERPARTY_ROUND" }, { 510, "C_BUY_CARDS" }, { 511, "C_WANT_PLAY_ALONE" }, { 512, "C_DONT_WANT_PLAY_ALONE" }, { 409, "S_INIT_CARD" }, { 437, "S_WAITING_FOR_CELL" }, { 436, "S_CANCEL_ROLL" }, { 442, "S_NEXT_MOVE" }, { 447, "S_FINISHED_GAME_INFO" }, { (short) 516, "C_REQ_FINISHED_GAME_INFO" } };
		public static readonly com.selmeren.nio.Msg MUI_HIDE_TUTORIAL_ARROWS = new com.selmeren.nio.Msg(UI_HIDE_TUTORIAL_ARROWS);
		/// <summary>
		/// The key string is the same as the constant's own name.
		/// </summary>
		public static readonly string USER_CFG_DONT_SHOW_TUTORIAL = "USER_CFG_DONT_SHOW_TUTORIAL";
		public const int SHARE_TYPE_CUPS_TUTORIAL = 51001;
		public const int SHARE_TYPE_CUP_UNLOCK = 51002;
		public const int SHARE_TYPE_DICE_UNLOCK = 51003;
		public const int STAT_EXPERTA_SECTION_TIMES = 45;
		/// <summary>
		/// Sets the length of the dice array that the parameterless SYASynchMsg constructor
		/// creates.
		/// </summary>
		public const int DICE_COUNT = 5;
		public const int GAME_MODE = 34;
		public const int JOIN_PRICE = 35;
		public const int TURN_MODE = 36;
		public const int MY_PLACE = 37;
		public const int MY_SCORE = 38;
		public const int FINISHED = 39;
		public const int CURRENT_GAME_TIME = 40;
		public const int PLAYERS_INFO = 50;
		/// <summary>
		/// Sets the length of the balances array that SYAUpdateBalancesMsg allocates.
		/// </summary>
		public const int BALANCES_COUNT = 10;
	}
}
