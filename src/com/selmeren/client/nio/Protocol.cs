/*
 * Defines the shared number space of the client/server protocol: message codes for server messages
 * (S_, 103–281), client requests (C_, 300–398 and 700–739), local UI events (UI_, 900–922), errors
 * (998–999) and telnet commands (10001–10013), plus the values carried inside messages, such as
 * states, reasons, parameter slots and statistic ids. Nearly everything is a compile-time const.
 * The prebuilt Msg objects and the code-to-name table consts are built once, on first use of the
 * class, by field initializers. The static constructor then derives BUILD_NUMBER from
 * GAME_VERSION. The SC_ and MC_ int names reuse existing codes under other names and add no new
 * numbers.
 */
using com.selmeren.nio;

namespace com.selmeren.client.nio
{
	/// <summary>
	/// NIO protocol constants.
	/// </summary>
	public class Protocol
	{
		/// <summary>
		/// The static constructor reads BUILD_NUMBER out of this string, so its tail has a fixed
		/// shape: the four characters starting five from the end must be digits, and one more
		/// character must follow them. If an edit breaks that shape, BUILD_NUMBER silently becomes
		/// -1. A string shorter than five characters makes Substring throw during type
		/// initialization, which leaves the whole class unusable.
		/// </summary>
		public const string GAME_VERSION = "22.3.8-Build20161220-5967a";

		/// <summary>
		/// These keys are consts, so the compiler copies each value into every place that reads it.
		/// A changed value only reaches code that is compiled again against this class, not code
		/// compiled against the old value.
		/// </summary>
		public const string KONTAGENT_API_KEY_TABLET = "@{KONTAGENT_API_KEY_TABLET}@";
		public const string KONTAGENT_API_KEY_PHONE = "@{KONTAGENT_API_KEY_PHONE}@";
		public const string ONE_SIGNAL_API_KEY = "YOUR_ONE_SIGNAL_APP_ID";
		public const string APPS_FLYER_DEV_KEY = "YOUR_APPS_FLYER_DEV_KEY";
		public const string APPLE_APP_ID = "YOUR_APPLE_APP_ID";
		public const string VUNGLE_KEY_ANDROID = ""; 
		public const string VUNGLE_KEY_IOS = "@{VUNGLE_KEY_IOS}@";
		/// <summary>
		/// A const bool folds at compile time: an if that tests it keeps only the branch for the
		/// current value, and the other branch is dropped from the build rather than skipped at run
		/// time.
		/// </summary>
		public const bool KONTAGENT_USE_TEST_SERVER = true;
		/// <summary>
		/// The only computed number in the class. It is static readonly, so only the static
		/// constructor can assign it. It holds 5967 for the current GAME_VERSION, or -1 when the
		/// parse there fails.
		/// </summary>
		public static readonly int BUILD_NUMBER;

		/// <summary>
		/// Like the other const flags, changing this value only takes effect in code that is
		/// compiled again, because each reader has the false copied in.
		/// </summary>
		public const bool USE_SPLIT_BUILD = false;

		/// <summary>
		/// Game ids are not contiguous: 3, 7 to 9 and 11 to 13 have no name here. The per-game
		/// statistic blocks further down are keyed on these ids as id × 1000 + 501 onward, so
		/// chess, with id 1, owns statistic ids from 1501.
		/// </summary>
		public const int GAME_ID_CHESS = 1;
		public const int GAME_ID_OTHELLO = 2;
		public const int GAME_ID_CLASSIC_CLUBS = 4;
		public const int GAME_ID_HEARTS = 5;
		public const int GAME_ID_DARTS = 6;
		public const int GAME_ID_BACKGAMMON = 10;
		public const int GAME_ID_POOL = 14;
		public const int GAME_ID_TOEPEN = 15;
		public const int GAME_ID_PICTIONARY = 16;
		public const int GAME_ID_RUMMY = 17;
		public const int GAME_ID_THIRTYONE = 18;
		/// <summary>
		/// Its statistic block starts at 19501, under the heading Battle Cards and the STAT_BP_
		/// prefix; the 19xxx range is what ties it to this id.
		/// </summary>
		public const int GAME_ID_BATTLEPATIENCE = 19; 
		/// <summary>
		/// The other bingo variants have separate ids (30, 31 and 35), and each has its own
		/// statistic block in the matching thousands: 30501, 31501 and 35501.
		/// </summary>
		public const int GAME_ID_BINGO = 20;
		public const int GAME_ID_SUDOKU = 21;
		public const int GAME_ID_CLASSIC_HEARTS = 22;
		public const int GAME_ID_MAHJONGG = 23;
		public const int GAME_ID_WORD_TORNADO = 24;
		public const int GAME_ID_DOMINO = 25;
		public const int GAME_ID_BRIDGE = 26;
		public const int GAME_ID_KLAVERJASSEN = 27;
		public const int GAME_ID_POKER = 28;
		public const int GAME_ID_BLOKKENDOOS = 29;
		public const int GAME_ID_ROYAL_BINGO = 30;
		public const int GAME_ID_DRAAI_BINGO = 31;
		public const int GAME_ID_SKAT = 32;
		/// <summary>
		/// The statistic block in this id's 33xxx range is named with the RENRANEX prefix rather
		/// than with this game's name.
		/// </summary>
		public const int GAME_ID_YATHZEE = 33;
		public const int GAME_ID_CARD_PARTY = 34;
		public const int GAME_ID_SCRATCH_BINGO = 35;
		public const int GAME_ID_TEASERS = 36;
		public const int GAME_ID_OKEY = 37;
		public const int GAME_ID_RUMMY_CLUB = 38;
		public const int GAME_ID_MEXEN = 39;
		public const int GAME_ID_KENO_CLUB = 40;
		public const int GAME_ID_SLOTS = 41;
		public const int GAME_ID_BINGO_TOURNAMENT = 42;

		/// <summary>
		/// Ids from 0 up to this value fit an array of MAX_GAME_ID + 1 = 46 slots. The largest
		/// named id, 42, lies inside that range, so 43 to 45 have no name.
		/// </summary>
		public const int MAX_GAME_ID = 45;

		// Client states
		public const int STATE_TELNET_CLIENT = -1;
		/// <summary>
		/// Client states 0 to 13 have no gaps, so a state can index a 14-entry table directly.
		/// STATE_TELNET_CLIENT, at -1, is the single negative state and falls outside any such
		/// index.
		/// </summary>
		public const int STATE_LOADING = 0;
		public const int STATE_FREE = 1;
		public const int STATE_RELOADING = 2;
		public const int STATE_GAME_ENTRANCE = 3;
		public const int STATE_GAME_ROUND_START = 4;
		public const int STATE_GAME_ROUND_END = 5;
		public const int STATE_GAME_YOU_MOVE = 6;
		public const int STATE_GAME_OPP_MOVE = 7;
		public const int STATE_PRACTISING = 8;
		public const int STATE_SNOOPING = 9;
		public const int STATE_NO_BANK = 10;
		public const int STATE_TUTORIAL = 11;
		public const int STATE_SPEED_TEST = 12;
		public const int STATE_GAME_QUEUE = 13;

		/// <summary>
		/// Login failure reasons reuse the same small numbers as other reason families below (join,
		/// start, finish and vote). A bare 0 or 1 therefore only has a meaning together with the
		/// message code it arrived with.
		/// </summary>
		public const int LOGIN_FAILED_WORNG_APPLET = 0;
		public const int LOGIN_FAILED_ACCESS_DENIED = 1;
		public const int LOGIN_FAILED_RATING_TOO_LOW = 2;
		public const int LOGIN_FAILED_NOT_A_VIP = 3;
		public const int LOGIN_FAILED_BANNED = 4;
		public const int LOGIN_FAILED_NAME_IN_USE = 5;
		public const int LOGIN_FAILED_NOT_ENOUGH_MONEY = 6;
		public const int LOGIN_FAILED_ERROR_NO_BANKSERVER = 7;
		public const int LOGIN_FAILED_NO_BANKACCOUNT = 8;

		// Player statuses
		public const int STATUS_FREE = 0;
		/// <summary>
		/// Statuses skip 4: STATUS_PRACTISING is 3 and STATUS_AWAY is 5, so the status values are
		/// not a dense 0–6 range and cannot index a seven-entry table without a slot at 4.
		/// </summary>
		public const int STATUS_SNOOPER = 1;
		public const int STATUS_PLAYING = 2;
		public const int STATUS_PRACTISING = 3;
		public const int STATUS_AWAY = 5;
		public const int STATUS_BUSY = 6;
		public const int STATUS_INVISIBLE = 7;

		// Join Sitouts
		public const int JOIN_STATUS_25 = 0;
		/// <summary>
		/// The first three values stand for the 25, 50 and 75 named in the constants, not for those
		/// numbers: JOIN_STATUS_50 travels as 1, and only its name carries the 50.
		/// </summary>
		public const int JOIN_STATUS_50 = 1;
		public const int JOIN_STATUS_75 = 2;
		public const int JOIN_STATUS_UNREADY = 3;
		public const int JOIN_STATUS_READY = 4;

		// Chat Privacy
		public const int CHAT_STATUS_ALL = 0;
		/// <summary>
		/// These are plain choices, not bit flags. CHAT_STATUS_ONLY_VIPS is 3, which equals
		/// CHAT_STATUS_ONLY_BUDDYLIST | CHAT_STATUS_NOBODY, so combining values with | would
		/// quietly produce a different choice.
		/// </summary>
		public const int CHAT_STATUS_ONLY_BUDDYLIST = 1;
		public const int CHAT_STATUS_NOBODY = 2;
		public const int CHAT_STATUS_ONLY_VIPS = 3;
		public const int CHAT_STATUS_NO_GUESTS = 4;

		// Game Types
		public const int GAME_TYPE_RATED = 1;
		/// <summary>
		/// These values share numbers with the parameter slots below; GAME_RATED is slot 2, the
		/// same number as GAME_TYPE_UNRATED. Only the field a number is read from tells which
		/// family it belongs to.
		/// </summary>
		public const int GAME_TYPE_UNRATED = 2;

		/// <summary>
		/// Equal to PLAYER_IS_VIP below (-2); the two cannot be told apart by value, only by where
		/// the value was read.
		/// </summary>
		public const int PLAYER_LEAVED_GAME = -2;
		public const int PLAYER_ROBOT_UID = -1234567;

		/// <summary>
		/// The snoop values take 0 and 1, and the game status values that follow continue from 2.
		/// Across both groups, 0 to 4 each have one meaning.
		/// </summary>
		public const int SNOOP_DISABLED = 0;
		public const int SNOOP_GAME_OVER = 1;

		/// <summary>
		/// GAME_NOT_STARTED starts at 2, right after the two snoop values, so none of the five
		/// values in these two groups repeats.
		/// </summary>
		public const int GAME_NOT_STARTED = 2;
		public const int GAME_FULL = 3;
		public const int GAME_STARTED = 4;

		// Join failed reasons
		public const int JOIN_GAME_NOT_EXIST = 0; // was game destroyed
		/// <summary>
		/// Known join failures are 0, 1, 4 to 11 and 15 to 17; 2, 3 and 12 to 14 have no name here,
		/// so a switch over these reasons needs a default for those numbers.
		/// </summary>
		public const int JOIN_POS_IS_NOT_AVAILABLE = 1; // no free position
		public const int JOIN_REFUSED = 4; // creator declined
		public const int JOIN_NO_GUESTS = 5; // no guests allowed by game creator
		public const int JOIN_INVITES_ONLY = 6; // invites only allow by game creator
		public const int JOIN_VIPS_ONLY = 7; // permanent VIP membership required
		public const int JOIN_SUPER_VIPS_ONLY = 8; // permanent Super VIP membership required
		public const int JOIN_NOT_ENOUGH_MONEY = 9; // you do not have enough money to join the game
		public const int JOIN_IGNORE = 10; // you ignore game creator or he ignore you
		public const int JOIN_GAME_STARTED = 11; // but game is already started
		public const int JOIN_BECAUSE_KICKED = 15; // this player was kicked from the game
		public const int JOIN_SAME_INET_ADDRESS = 16; // same internet address found
		public const int JOIN_REAL_GAME_LIMIT_REACHED = 17; // maximum allowed real games reached

		// Game finish reasons
		public const int GAME_FINISH_REASON_GAME_NORMAL = 0; // this game finished normally
		public const int GAME_FINISH_REASON_GAME_CREATOR_LEFT_GAME = 1; // this game finished because creator leaved game
		public const int GAME_FINISH_REASON_YOU_LEFT_GAME = 2; // this game finished because YOU LEAVED GAME
		public const int GAME_FINISH_REASON_YOU_KICKED = 3; // this game finished because YOU WAS KICKED

		// Start game failed reasons
		public const int START_GAME_FAILED_NOT_ALL_ARE_READY = 0; // not all are ready to start
		/// <summary>
		/// Start failures use 0 to 2. REAL_GAME_LIMIT_REACHED here is 2, while the join failure of
		/// the same name is 17, so the two cannot be swapped for each other.
		/// </summary>
		public const int START_GAME_FAILED_NOT_ENOUGH_PLAYERS = 1; // not enough players
		public const int START_GAME_FAILED_REAL_GAME_LIMIT_REACHED = 2; // maximum allowed real games reached

		// Vote result constants
		public const int VOTE_RESULT_WAIT = 0; // voting ongoing, not enough voites yet.
		public const int VOTE_RESULT_KICK = 1; // kick vote result was positive
		public const int VOTE_RESULT_MOVED = 2; // player moved to tables whike voting ( not enought players timeout )
		public const int VOTE_RESULT_YOU_KICKED = 3; // you was kicked from the game

		// Game finished reasons
		public const int REASON_JUST_WIN = 0;
		/// <summary>
		/// REASON_ values reuse 0 to 4 next to the GAME_FINISH_REASON_ values 0 to 3. For example,
		/// GAME_FINISH_REASON_YOU_LEFT_GAME and REASON_TIME_EXPIRED are both 2, so keep the two
		/// families apart.
		/// </summary>
		public const int REASON_PLAYER_LEFT = 1;
		public const int REASON_TIME_EXPIRED = 2;
		public const int REASON_RESIGN = 3;
		public const int REASON_UNFINISHED = 4;

		// Additional EXP Bonuses
		public const int EXP_BONUS_VIP = 1;
		/// <summary>
		/// Bonuses are powers of two, so several fit in one int: EXP_BONUS_VIP |
		/// EXP_BONUS_BINGO_FULL_CARD = 1 | 4 = 5 marks both. A test such as (value &amp;
		/// EXP_BONUS_SVIP) != 0 checks one bonus without disturbing the others.
		/// </summary>
		public const int EXP_BONUS_SVIP = 2;
		public const int EXP_BONUS_BINGO_FULL_CARD = 4;

		// Transaction result constants
		public const int TRANSACTION_SUCCESSFUL = 0;
		/// <summary>
		/// Zero is success and every failure is nonzero, so result != TRANSACTION_SUCCESSFUL
		/// catches all three failure kinds, including any failure code added later.
		/// </summary>
		public const int TRANSACTION_FAILED_NOT_ENOUGH_MONEY = 1;
		public const int TRANSACTION_FAILED_SERVER_ERROR = 2;
		public const int TRANSACTION_FAILED_OUT_OF_STOCK = 3;

		// Player connection state
		public const byte GAME_PLAYER_CONNECTION_STATUS_NONE = 0; // nobody
		/// <summary>
		/// These statuses are bytes, not ints, so each one fits a single byte. The values run 0 to
		/// 4 with no gaps.
		/// </summary>
		public const byte GAME_PLAYER_CONNECTION_STATUS_CONNECTED = 1; // connected to game (active)
		public const byte GAME_PLAYER_CONNECTION_STATUS_CONNECTING = 2; // sniffing game (active)
		public const byte GAME_PLAYER_CONNECTION_STATUS_DISCONNECTED = 3; // disconnected from game (inactive)
		public const byte GAME_PLAYER_CONNECTION_STATUS_LEFT_GAME = 4; // player leaved gaem, closing window...

		// Chat
		public const byte PERSONAL_STATUS_MSG_MAX_LENGTH = 32;

		// Language constants
		public const int LANGUAGE_ANY = 0;
		/// <summary>
		/// Each language is its own bit, from 1 to 128, filling one byte, and LANGUAGE_ANY is the
		/// empty mask. For example, LANGUAGE_NL | LANGUAGE_EN = 1 | 4 = 5, (mask &amp; LANGUAGE_DE)
		/// != 0 tests German, and all eight bits together give 255.
		/// </summary>
		public const int LANGUAGE_NL = 1;
		public const int LANGUAGE_DE = 2;
		public const int LANGUAGE_EN = 4;
		public const int LANGUAGE_ES = 8;
		public const int LANGUAGE_FR = 16;
		public const int LANGUAGE_IT = 32;
		public const int LANGUAGE_PT = 64;
		public const int LANGUAGE_INT = 128;

		// game parameters
		public const int GAME_ID = 0;
		/// <summary>
		/// These are parameter slot positions, not values: GAME_ID here is slot 0 and has nothing
		/// to do with the GAME_ID_ numbers at the top. Slots 0 to 8 are consecutive, then numbering
		/// jumps to 21.
		/// </summary>
		public const int GAME_SIGN = 1;
		public const int GAME_RATED = 2;
		public const int GAME_HAS_VIP_OPTIONS = 3;
		public const int GAME_MAX_PLAYERS = 4;
		public const int GAME_PLAYER = 5;
		public const int GAME_VISIBLE_TO_ALL = 6; // non buddies can view this game
		public const int GAME_DISABLE_PERKS = 7; // game play without perks
		public const int GAME_QUEUE_MODE = 8; // game play as queue game

		/// <summary>
		/// Slot 21 begins the second run of parameter slots. Nothing is named for 9 to 20, so those
		/// positions carry no meaning in this class.
		/// </summary>
		public const int GAME_TYPE = 21;

		/// <summary>
		/// Three names share slot 22, and nothing in the value says which one it holds. Code
		/// reading slot 22 must know from outside the value which meaning applies.
		/// </summary>
		public const int GAME_SCORE = 22;
		public const int GAME_TRUMP_VARIANT = 22;
		public const int GAME_2PL_TOEP_RULE = 22;
		/// <summary>
		/// Slot 23 has no name; GAME_STATUS continues at 24, and 24 to 33 then have one name each.
		/// </summary>
		public const int GAME_STATUS = 24;
		public const int GAME_TYPE_ID = 25;
		public const int GAME_STATUS_ID = 26;
		public const int GAME_NO_SNOOPERS = 27;
		public const int GAME_UNRATED = 28;
		public const int GAME_VIPS_ONLY = 29;
		public const int GAME_SUPERVIPS_ONLY = 30;
		public const int GAME_NO_GUESTS = 31;
		public const int GAME_CREATOR_APPROVAL = 32;
		public const int GAME_INVITES_ONLY = 33;
		/// <summary>
		/// GAME_RULE_0 to GAME_RULE_4 are generic names for slots 34 to 38, and each name that
		/// follows is another reading of the same slot. Slot 34 has seven names, so GAME_AUTOFLAG
		/// and GAME_MAX_SCORE index exactly the same position and are interchangeable in code.
		/// </summary>
		public const int GAME_RULE_0 = 34;
		public const int GAME_AUTOFLAG = 34;
		public const int GAME_TOTAL_COUNT = 34;
		public const int GAME_MAX_SCORE = 34;
		public const int GAME_BONUS_ROUND = 34;
		public const int GAME_MINKNOCKEN_AMOUNT = 34;
		public const int GAME_CLASSIC = 34;
		/// <summary>
		/// Slot 35 carries six names counting GAME_RULE_1. As with slot 34, they are the same int,
		/// and whichever name is used reads and writes one position.
		/// </summary>
		public const int GAME_RULE_1 = 35;
		public const int GAME_START_MIN = 35;
		public const int GAME_SPADES_DOUBLE = 35;
		public const int GAME_BALL_IN_HAND = 35;
		public const int GAME_TIME_PER_TURN = 35;
		public const int GAME_IS_POOR = 35;
		/// <summary>
		/// Slot 36 has five names counting GAME_RULE_2. Slots 37 and 38 below also have five each,
		/// so a slot number alone does not tell which of its names applies.
		/// </summary>
		public const int GAME_RULE_2 = 36;
		public const int GAME_START_SEC = 36;
		public const int GAME_POCKET_BALLS = 36;
		public const int GAME_TIME_END_CLOCK = 36;
		public const int GAME_IS_BLIND = 36;
		public const int GAME_RULE_3 = 37;
		public const int GAME_EXTRA_TIME = 37;
		public const int GAME_JOKERS = 37;
		public const int GAME_CAN_CHOOSE_HOLE = 37;
		public const int GAME_FAST_PLAY_DELAY = 37;
		public const int GAME_RULE_4 = 38;
		public const int GAME_VERZAKEN = 38;
		public const int GAME_CAN_BACK_CARD = 38;
		public const int GAME_CAN_CHECK_TRICKS = 38;
		public const int GAME_REVERSED = 38;
		/// <summary>
		/// Slots 39 to 42 have one name each, so GAME_RULE_5 skips them and lands on 43.
		/// </summary>
		public const int GAME_DIBSTONE_PRICE = 39;
		public const int GAME_DIBSTONES = 40;
		public const int GAME_GSID = 41;
		public const int GAME_CREATOR = 42;
		/// <summary>
		/// Slot 43 is the last parameter slot and carries three names. The parameter slots
		/// therefore end at 43, above the jump from 8 to 21.
		/// </summary>
		public const int GAME_RULE_5 = 43;
		public const int GAME_LEGS_SCORE = 43;
		public const int GAME_ROBOT_LEVEL = 43;

		/// <summary>
		/// Being negative, none of these keys equals a parameter slot, which are 0 and up to 43, so
		/// they can never be mistaken for one. PLAYER_IS_VIP also equals PLAYER_LEAVED_GAME, at -2.
		/// </summary>
		public const int CURRENT_TIME = -1;
		public const int PLAYER_IS_VIP = -2;
		public const int PLAYER_IS_SUPER_VIP = -3;

		// ---- Common statistics ----
		public const int STAT_RATING = 0;
		/// <summary>
		/// Common statistics 0 to 15 are consecutive. Per-game ids follow game id × 1000 + 501
		/// onward: chess, id 1, starts at 1501, and poker, id 28, at 28501.
		/// </summary>
		public const int STAT_EXPERIENCE = 1;
		public const int STAT_PLAYED_ROUNDS = 2;
		public const int STAT_PLAYED_TIME = 3;
		public const int STAT_SNOOPED_ROUNDS = 4;
		public const int STAT_SNOOPED_TIME = 5;
		public const int STAT_WON_ROUNDS = 6;
		public const int STAT_TIED_ROUNDS = 7;
		public const int STAT_LOST_ROUNDS = 8;
		public const int STAT_FINISHED_ROUNDS = 9;
		public const int STAT_UNFINISHED_ROUNDS = 10;
		public const int STAT_STREAKS = 11;
		public const int STAT_MAX_RATING = 12;
		public const int STAT_MAX_STREAKS = 13;
		public const int STAT_LEVEL = 14;
		public const int STAT_BALANCE = 15;
		public const int STAT_UNFINISHED_ROUNDS_30 = 101; // unfinished during 30sec

		/// <summary>
		/// VIP and SVIP forms add 100 and 200 to the common id they refine. STAT_PLAYED_ROUNDS is
		/// 2, so its VIP form is 102 and its SVIP form is 202; won (6), tied (7) and lost (8)
		/// follow the same rule.
		/// </summary>
		public const int STAT_PLAYED_ROUNDS_VIP = 102;
		public const int STAT_WON_ROUNDS_VIP = 106;
		public const int STAT_TIED_ROUNDS_VIP = 107;
		public const int STAT_LOST_ROUNDS_VIP = 108;

		public const int STAT_PLAYED_ROUNDS_SVIP = 202;
		public const int STAT_WON_ROUNDS_SVIP = 206;
		public const int STAT_TIED_ROUNDS_SVIP = 207;
		public const int STAT_LOST_ROUNDS_SVIP = 208;

		/// <summary>
		/// Ids 300 to 304 sit above the SVIP band (202–208) and below the first per-game block at
		/// 1501, so they cannot collide with either.
		/// </summary>
		public const int STAT_DONATIONS_MADE = 300;
		public const int STAT_DONATIONS_RECEIVED = 301;

		public const int STAT_VISITED_DAYS_IN_ROW = 302;
		public const int STAT_MAX_VISITED_DAYS_IN_ROW = 303;
		public const int STAT_LAST_VISIT = 304;


		// ---- CHESS ----

		public const int STAT_CHESS_CHECKMATES_WON_NUM = 1501;
		public const int STAT_CHESS_CHECK_NUM = 1502;
		public const int STAT_CHESS_SHORTEST_CHECKMATE = 1503; // less than 15 moves
		public const int STAT_CHESS_MAX_PIECES_SLAIN_IN_1_GAME_NUM = 1504;
		public const int STAT_CHESS_CASTLING_NUM = 1505;
		public const int STAT_CHESS_TOTAL_PIECES_MOVED_COUNT = 1506;
		public const int STAT_CHESS_FASTEST_BLITZ = 1507;
		public const int STAT_CHESS_PAWN_PROMOTIONS_NUM = 1508;

		// ---- OTHELLO ----

		public const int STAT_OTHELLO_WIPE_OUTS = 2501;
		public const int STAT_OTHELLO_FASTEST_BLITZ_TIME = 2502;

		// ---- HEARTS ----

		public const int STAT_HEARTS_OLD_RATING = 5501;
		public const int STAT_HEARTS_SHOOT_THE_MOON = 5502;
		public const int STAT_HEARTS_PLAYED_A_PIT = 5503;
		public const int STAT_HEARTS_NUMBER_OF_ROUNDS_WON = 5504;

		// ---- DARTS ---- 
		public const int STAT_DARTS_501_AVG_POINTS_WITH_3_DARTS = 6501;
		public const int STAT_DARTS_501_TOTAL_POINTS = 6502;
		public const int STAT_DARTS_501_TOTAL_THROWS = 6503;
		public const int STAT_DARTS_501_180S = 6504;
		public const int STAT_DARTS_501_BEST_GAME = 6505;
		public const int STAT_DARTS_501_AVG_DARTS_NUMBER_TO_WIN = 6506;
		public const int STAT_DARTS_501_TOTAL_FULL_GAMES = 6507;
		public const int STAT_DARTS_501_TOTAL_FULL_GAMES_THROWS = 6508;
		public const int STAT_DARTS_501_PLAYED = 6509;
		public const int STAT_DARTS_501_WON = 6510;
		public const int STAT_DARTS_301_PLAYED = 6511;
		public const int STAT_DARTS_301_WON = 6512;
		public const int STAT_DARTS_ATB_PLAYED = 6513;
		public const int STAT_DARTS_ATB_WON = 6514;
		public const int STAT_DARTS_CRICKET_PLAYED = 6515;
		public const int STAT_DARTS_CRICKET_WON = 6516;
		public const int STAT_DARTS_GOLF_PLAYED = 6517;
		public const int STAT_DARTS_GOLF_WON = 6518;
		public const int STAT_DARTS_SHANGHAI_PLAYED = 6519;
		public const int STAT_DARTS_SHANGHAI_WON = 6520;
		public const int STAT_DARTS_DT_PLAYED = 6521;
		public const int STAT_DARTS_DT_WON = 6522;
		public const int STAT_DARTS_501_140S = 6523;
		public const int STAT_DARTS_501_100S = 6524; //excluding 140
		public const int STAT_DARTS_501_170_FINISH = 6525;
		public const int STAT_DARTS_501_9_DARTS = 6526;
		public const int STAT_DARTS_SHANGHAI_20_FINISH = 6527;

		// ---- BACKGAMMON ----

		public const int STAT_BACKGAMMON_EXPERIENCE = 10501;
		/// <summary>
		/// Two-digit game ids give five-digit statistic ids: backgammon is id 10, so its block
		/// starts at 10 × 1000 + 501 = 10501.
		/// </summary>
		public const int STAT_BACKGAMMON_GAMMONS_NUM = 10502;
		public const int STAT_BACKGAMMON_BACKGAMMONS_NUM = 10503;
		public const int STAT_BACKGAMMON_STONES_TAKEN_FROM_YOU_NUM = 10504;
		public const int STAT_BACKGAMMON_STONES_TAKEN_FROM_OPPONENT_NUM = 10505;
		public const int STAT_BACKGAMMON_MIN_MOVES_TO_WIN_NUM = 10506;
		public const int STAT_BACKGAMMON_DOUBLES_COUNT = 10507;

		// ---- POOL ----

		public const int STAT_POOL_BLACK_BALL_POCKETED = 14501;
		public const int STAT_POOL_WHITE_BALL_POCKETED = 14502;
		public const int STAT_POOL_MISSED_SHOTS = 14503;
		public const int STAT_POOL_MAX_NUM_OF_BALLS_POCKETED_ON_FIRST_PLAY = 14504;
		public const int STAT_POOL_MAX_NUM_OF_SIDES_HIT_WITH_SUCCESSFULL_POCKET = 14505;

		// ---- TOEPEN ----

		public const int STAT_TOEPEN_TOEPS_NUM = 15501;
		public const int STAT_TOEPEN_GAME_WON_WINAAR = 15502;
		public const int STAT_TOEPEN_GAME_WON_VERLIEZER = 15503;
		public const int STAT_TOEPEN_GAME_WON_VERSCHIL = 15504;
		public const int STAT_TOEPEN_GAME_WON_AFTER_POOR = 15505;
		public const int STAT_TOEPEN_GAME_WON_WITH_LAST_ROUN_TOEP_IN_2PLAYERTOEP_MODE = 15506;
		public const int STAT_TOEPEN_GAME_WON_ROUND_WITH_1_TOEP = 15507;
		public const int STAT_TOEPEN_GAME_WON_ROUND_WITH_4_TOEPS = 15508;
		public const int STAT_TOEPEN_GAME_WON_ROUND_WITH_8_TOEPS = 15509;
		public const int STAT_TOEPEN_GAME_WON_ROUND_WITH_12_TOEPS = 15510;
		public const int STAT_TOEPEN_GAME_WON_WITH_4_PLAYERS = 15511;
		public const int STAT_TOEPEN_GAME_WON_WITH_5_PLAYERS = 15512;
		public const int STAT_TOEPEN_GAME_WON_WITH_6_PLAYERS = 15513;

		//---- PICTIONARY ----

		public const int STAT_PICTIONARY_FIRST_GUESS_CORRECT = 16501;
		public const int STAT_PICTIONARY_ALL_PLAYERS_GUESSED = 16502;
		public const int STAT_PICTIONARY_TOTAL_GUESSES = 16503;

		// ---- RUMMY ----

		public const int STAT_RUMMY_STRAIGHT_FLUSHES = 17501;
		public const int STAT_RUMMY_NATURAL_FLUSHES = 17502;
		public const int STAT_RUMMY_AVG_END_POINT = 17503;
		public const int STAT_RUMMY_AVG_BONUS_POINT = 17504;
		public const int STAT_RUMMY_JOKER_GAMES_COUNT = 17505;
		public const int STAT_RUMMY_NO_JOKER_GAMES_COUNT = 17506;
		public const int STAT_RUMMY_KNOCKOUT_GAMES_WON = 17507;
		public const int STAT_RUMMY_NO_KNOCKOUT_GAMES_WON = 17508;

		// ---- 31 ----

		public const int STAT_THIRTYONE_AVG_END_POINT = 18501;
		public const int STAT_THIRTYONE_NUMBER_OF_ON_FIRE = 18502; //Track and display number of times ON FIRE!
		public const int STAT_THIRTYONE_NUMBER_OF_31 = 18503;
		public const int STAT_THIRTYONE_NUMBER_OF_SURVIVED_SUDDEN_DEATH = 18504;
		public const int STAT_THIRTYONE_WON_WITHOUT_EXCHANGING_CARDS = 18505;
		public const int STAT_THIRTYONE_NUMBER_OF_32_SWIMMING = 18506;
		public const int STAT_THIRTYONE_NUMBER_OF_32_BUS = 18507;
		public const int STAT_THIRTYONE_NUMBER_OF_31_SWIMMING = 18508;
		public const int STAT_THIRTYONE_NUMBER_OF_31_BUS = 18509;
		public const int STAT_THIRTYONE_NUMBER_OF_30_5_SWIMMING = 18510;
		public const int STAT_THIRTYONE_NUMBER_OF_30_5_BUS = 18511;

		// ---- Battle Cards ----

		public const int STAT_BP_AVG_MOVES = 19501;
		/// <summary>
		/// The block matches GAME_ID_BATTLEPATIENCE = 19. 19505 has no name, so the ids jump from
		/// STAT_BP_MIN_CLICKS_TO_FINISH_GAME at 19504 to 19506.
		/// </summary>
		public const int STAT_BP_AVG_SCORE = 19502;
		public const int STAT_BP_MAX_SCORE = 19503;
		public const int STAT_BP_MIN_CLICKS_TO_FINISH_GAME = 19504;
		public const int STAT_BP_DECK_FINISHED_UDER_1_MINUTE = 19506;
		public const int STAT_BP_WON_FINISHED_DECK = 19507;
		public const int STAT_BP_PLAYED_FINISHED_DECK = 19508;
		public const int STAT_BP_REACH_SET_SCORE_60 = 19509;
		public const int STAT_BP_REACH_SET_SCORE_80 = 19510;
		public const int STAT_BP_REACH_SET_SCORE_100 = 19511;

		// ---- Bingo ----

		public const int STAT_BINGO_NUMBER_OF_VLINE = 20501;
		/// <summary>
		/// Bingo ids 20501 to 20524 are consecutive. The Royal Bingo block repeats the same names
		/// in the same order, 10000 higher.
		/// </summary>
		public const int STAT_BINGO_NUMBER_OF_HLINE = 20502;
		public const int STAT_BINGO_NUMBER_OF_PATTERN = 20503;
		public const int STAT_BINGO_NUMBER_OF_BINGO = 20504;
		public const int STAT_BINGO_NUMBER_OF_EXTRA_BINGO = 20505;
		public const int STAT_BINGO_NUMBER_OF_SHARED_BINGO = 20506;
		public const int STAT_BINGO_NUMBER_OF_SNELLEJELLE = 20507;
		public const int STAT_BINGO_NUMBER_OF_SUPER_BINGO = 20508;
		public const int STAT_BINGO_WON_BINGO_WITH_1_CARD = 20509;
		public const int STAT_BINGO_WON_BINGO_WITH_3_CARD = 20510;
		public const int STAT_BINGO_WON_BINGO_WITH_6_CARD = 20511;
		public const int STAT_BINGO_WON_BINGO_WITH_10_CARD = 20512;
		public const int STAT_BINGO_WON_BINGO_WITH_15_CARD = 20513;
		public const int STAT_BINGO_MAX_PLAYERS_IN_GAME = 20514;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW = 20515;
		public const int STAT_BINGO_TEN_BALLS_IN_A_ROW = 20516;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_RED = 20517;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_BLUE = 20518;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_GREEN = 20519;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_PURPLE = 20520;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_YELLOW = 20521;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_ODD = 20522;
		public const int STAT_BINGO_FIVE_BALLS_IN_A_ROW_EVEN = 20523;
		public const int STAT_BINGO_NUMBER_OF_DLINE = 20524;

		// ---- SUDOKU  ----

		public const int STAT_SUDOKU_FAULTS = 21501;
		/// <summary>
		/// Each difficulty takes three consecutive ids, in the order played, win, lose, starting at
		/// 21503. Level n (easy 0, normal 1, expert 2, master 3) has its played id at 21503 + 3n,
		/// so master is 21503 + 9 = 21512.
		/// </summary>
		public const int STAT_SUDOKU_PLAYED_GAMES = 21502;
		public const int STAT_SUDOKU_EASY_PLAYED_GAMES = 21503;
		public const int STAT_SUDOKU_EASY_WIN_GAMES = 21504;
		public const int STAT_SUDOKU_EASY_LOSE_GAMES = 21505;
		public const int STAT_SUDOKU_NORMAL_PLAYED_GAMES = 21506;
		public const int STAT_SUDOKU_NORMAL_WIN_GAMES = 21507;
		public const int STAT_SUDOKU_NORMAL_LOSE_GAMES = 21508;
		public const int STAT_SUDOKU_EXPERT_PLAYED_GAMES = 21509;
		public const int STAT_SUDOKU_EXPERT_WIN_GAMES = 21510;
		public const int STAT_SUDOKU_EXPERT_LOSE_GAMES = 21511;
		public const int STAT_SUDOKU_MASTER_PLAYED_GAMES = 21512;
		public const int STAT_SUDOKU_MASTER_WIN_GAMES = 21513;
		public const int STAT_SUDOKU_MASTER_LOSE_GAMES = 21514;

		// ---- Word Tornado  ----

		public const int STAT_WORDTORNADO_ALL_POINTS = 24501;
		/// <summary>
		/// Word Tornado ids run 24501 to 24543 with no gaps. The per-player-count groups further
		/// down follow a fixed stride of three.
		/// </summary>
		public const int STAT_WORDTORNADO_AVG_WORD_BONUS = 24502;
		public const int STAT_WORDTORNADO_WORD_COUNT = 24503;
		public const int STAT_WORDTORNADO_MAX_WORD_BONUS = 24504;
		public const int STAT_WORDTORNADO_CHIP_PLAYED = 24505;
		public const int STAT_WORDTORNADO_LONGEST_WORD = 24506;
		public const int STAT_WORDTORNADO_WORDS_FOUND = 24507;
		public const int STAT_WORDTORNADO_AVG_WORDS_FOUND = 24508;
		public const int STAT_WORDTORNADO_NORMAL_GAMES = 24509;
		public const int STAT_WORDTORNADO_AVG_CHIP_COUNT = 24510;
		public const int STAT_WORDTORNADO_MOVE_TIME = 24511;
		public const int STAT_WORDTORNADO_MOVE_COUNT = 24512;
		public const int STAT_WORDTORNADO_AVG_MOVE_TIME = 24513;
		public const int STAT_WORDTORNADO_WORD_BONUS_20 = 24514;
		public const int STAT_WORDTORNADO_TURN_TIME_LESS_30 = 24515;
		public const int STAT_WORDTORNADO_TURN_TIME_MORE_60 = 24516;
		public const int STAT_WORDTORNADO_WORD_LENGTH_12 = 24517;
		public const int STAT_WORDTORNADO_WORD_LENGTH_10 = 24518;
		public const int STAT_WORDTORNADO_WORD_LENGTH_8 = 24519;
		public const int STAT_WORDTORNADO_FIRST_WORD_LENGTH_7 = 24520;
		public const int STAT_WORDTORNADO_FIRST_WORD_LENGTH_6 = 24521;
		public const int STAT_WORDTORNADO_FIRST_WORD_LENGTH_5 = 24522;
		public const int STAT_WORDTORNADO_3X_CLAIMED = 24523;
		public const int STAT_WORDTORNADO_EXCHANGES = 24524;
		public const int STAT_WORDTORNADO_SHUFFLES = 24525;
		public const int STAT_WORDTORNADO_WORDSEARCH_PLAYED = 24526;
		public const int STAT_WORDTORNADO_WORDSEARCH_WON = 24527;
		public const int STAT_WORDTORNADO_BINGOS = 24528;
		public const int STAT_WORDTORNADO_HIGHEST_SCORE = 24529;
		/// <summary>
		/// The player-count groups take three ids each, in the order played, won, lost. The played
		/// id for p players is 24530 + 3 × (p − 2), so four players give 24536.
		/// </summary>
		public const int STAT_WORDTORNADO_2_P_GAMES_PLAYED = 24530;
		public const int STAT_WORDTORNADO_2_P_GAMES_WON = 24531;
		public const int STAT_WORDTORNADO_2_P_GAMES_LOST = 24532;
		public const int STAT_WORDTORNADO_3_P_GAMES_PLAYED = 24533;
		public const int STAT_WORDTORNADO_3_P_GAMES_WON = 24534;
		public const int STAT_WORDTORNADO_3_P_GAMES_LOST = 24535;
		public const int STAT_WORDTORNADO_4_P_GAMES_PLAYED = 24536;
		public const int STAT_WORDTORNADO_4_P_GAMES_WON = 24537;
		public const int STAT_WORDTORNADO_4_P_GAMES_LOST = 24538;
		public const int STAT_WORDTORNADO_WORD_BONUS_100 = 24539;
		public const int STAT_WORDTORNADO_WORD_BONUS_200 = 24540;
		public const int STAT_WORDTORNADO_WORD_BONUS_350 = 24541;
		public const int STAT_WORDTORNADO_REAL_RATING = 24542;
		public const int STAT_WORDTORNADO_JACKPOT = 24543;

		// ---- Domino  ----

		public const int STAT_DOMINO_MIN_MOVES_TO_100 = 25501;
		public const int STAT_DOMINO_MIN_MOVES_TO_150 = 25502;
		public const int STAT_DOMINO_MIN_MOVES_TO_250 = 25503;
		public const int STAT_DOMINO_ALL_STONES_PLAYED = 25504;

		// ---- Klaverjassen ----

		public const int STAT_KJ_ROBOT_RATING = 27501;
		/// <summary>
		/// 27505 and 27508 have no name, so the roem counts are not evenly spaced: STAT_KJ_50_ROEM
		/// is 27504 but STAT_KJ_100_ROEM is 27506.
		/// </summary>
		public const int STAT_KJ_20_ROEM = 27502;
		public const int STAT_KJ_40_ROEM = 27503;
		public const int STAT_KJ_50_ROEM = 27504;
		public const int STAT_KJ_100_ROEM = 27506;
		public const int STAT_KJ_200_ROEM = 27507;
		public const int STAT_KJ_STUCK_ROEM = 27509;
		public const int STAT_KJ_WON_WET = 27510;
		public const int STAT_KJ_LOST_WET = 27511;
		public const int STAT_KJ_WON_PIT = 27512;
		public const int STAT_KJ_WON_KRAKEN = 27513;
		public const int STAT_KJ_WON_REKRAKEN = 27514;
		public const int STAT_KJ_WON_SUPERKRAKEN = 27515;
		public const int STAT_KJ_CLASSIC_RATING = 27516;
		public const int STAT_KJ_CLASSIC_PLAYED_TIME = 27517;
		public const int STAT_KJ_CLASSIC_SNOOPED_TIME = 27518;
		public const int STAT_KJ_CLASSIC_PLAYED_ROUNDS = 27519;
		public const int STAT_KJ_CLASSIC_WON_ROUNDS = 27520;
		public const int STAT_KJ_CLASSIC_LOST_ROUNDS = 27521;
		public const int STAT_KJ_CLASSIC_STREAKS = 27522;
		public const int STAT_KJ_CLASSIC_MAX_RATING = 27523;
		public const int STAT_KJ_CLASSIC_UNFINISHED_ROUNDS = 27524;
		public const int STAT_KJ_CLASSIC_FINISHED_ROUNDS = 27525;
		public const int STAT_KJ_CLASSIC_MAX_STREAKS = 27526;
		public const int STAT_KJ_PLAYED_ROUNDS_TOTAL = 27527;
		public const int STAT_KJ_WON_ROUNDS_TOTAL = 27528;


		// ---- Poker  ----

		public const int STAT_POKER_EPIC_WIN_GAMES = 28501;
		/// <summary>
		/// From 28502 on, ids come in win/lose pairs: each win id is even and its lose id is one
		/// higher, for example pair wins at 28504 and pair losses at 28505.
		/// STAT_POKER_EPIC_WIN_GAMES, at 28501, is the one unpaired id.
		/// </summary>
		public const int STAT_POKER_HIGH_CARD_WIN_GAMES = 28502;
		public const int STAT_POKER_HIGH_CARD_LOSE_GAMES = 28503;
		public const int STAT_POKER_PAIR_WIN_GAMES = 28504;
		public const int STAT_POKER_PAIR_LOSE_GAMES = 28505;
		public const int STAT_POKER_TWO_PAIRS_WIN_GAMES = 28506;
		public const int STAT_POKER_TWO_PAIRS_LOSE_GAMES = 28507;
		public const int STAT_POKER_THREE_OF_A_KIND_WIN_GAMES = 28508;
		public const int STAT_POKER_THREE_OF_A_KIND_LOSE_GAMES = 28509;
		public const int STAT_POKER_STRAIGHT_WIN_GAMES = 28510;
		public const int STAT_POKER_STRAIGHT_LOSE_GAMES = 28511;
		public const int STAT_POKER_FLUSH_WIN_GAMES = 28512;
		public const int STAT_POKER_FLUSH_LOSE_GAMES = 28513;
		public const int STAT_POKER_FULL_HOUSE_WIN_GAMES = 28514;
		public const int STAT_POKER_FULL_HOUSE_LOSE_GAMES = 28515;
		public const int STAT_POKER_FOUR_OF_A_KIND_WIN_GAMES = 28516;
		public const int STAT_POKER_FOUR_OF_A_KIND_LOSE_GAMES = 28517;
		public const int STAT_POKER_STRAIGHT_FLUSH_WIN_GAMES = 28518;
		public const int STAT_POKER_STRAIGHT_FLUSH_LOSE_GAMES = 28519;
		public const int STAT_POKER_ROYAL_FLUSH_WIN_GAMES = 28520;
		public const int STAT_POKER_ROYAL_FLUSH_LOSE_GAMES = 28521;
		/// <summary>
		/// The thirteen pocket-pair ranks take 26 ids, from 28522 to 28547, still in win/lose
		/// pairs. The street and two-card entries after them keep the same even/odd rule up to
		/// 28573.
		/// </summary>
		public const int STAT_POKER_POCKET_PAIR_AA_WIN_GAMES = 28522;
		public const int STAT_POKER_POCKET_PAIR_AA_LOSE_GAMES = 28523;
		public const int STAT_POKER_POCKET_PAIR_KK_WIN_GAMES = 28524;
		public const int STAT_POKER_POCKET_PAIR_KK_LOSE_GAMES = 28525;
		public const int STAT_POKER_POCKET_PAIR_QQ_WIN_GAMES = 28526;
		public const int STAT_POKER_POCKET_PAIR_QQ_LOSE_GAMES = 28527;
		public const int STAT_POKER_POCKET_PAIR_JJ_WIN_GAMES = 28528;
		public const int STAT_POKER_POCKET_PAIR_JJ_LOSE_GAMES = 28529;
		public const int STAT_POKER_POCKET_PAIR_DD_WIN_GAMES = 28530;
		public const int STAT_POKER_POCKET_PAIR_DD_LOSE_GAMES = 28531;
		public const int STAT_POKER_POCKET_PAIR_99_WIN_GAMES = 28532;
		public const int STAT_POKER_POCKET_PAIR_99_LOSE_GAMES = 28533;
		public const int STAT_POKER_POCKET_PAIR_88_WIN_GAMES = 28534;
		public const int STAT_POKER_POCKET_PAIR_88_LOSE_GAMES = 28535;
		public const int STAT_POKER_POCKET_PAIR_77_WIN_GAMES = 28536;
		public const int STAT_POKER_POCKET_PAIR_77_LOSE_GAMES = 28537;
		public const int STAT_POKER_POCKET_PAIR_66_WIN_GAMES = 28538;
		public const int STAT_POKER_POCKET_PAIR_66_LOSE_GAMES = 28539;
		public const int STAT_POKER_POCKET_PAIR_55_WIN_GAMES = 28540;
		public const int STAT_POKER_POCKET_PAIR_55_LOSE_GAMES = 28541;
		public const int STAT_POKER_POCKET_PAIR_44_WIN_GAMES = 28542;
		public const int STAT_POKER_POCKET_PAIR_44_LOSE_GAMES = 28543;
		public const int STAT_POKER_POCKET_PAIR_33_WIN_GAMES = 28544;
		public const int STAT_POKER_POCKET_PAIR_33_LOSE_GAMES = 28545;
		public const int STAT_POKER_POCKET_PAIR_22_WIN_GAMES = 28546;
		public const int STAT_POKER_POCKET_PAIR_22_LOSE_GAMES = 28547;
		public const int STAT_POKER_FLOP_WIN_GAMES = 28548;
		public const int STAT_POKER_FLOP_LOSE_GAMES = 28549;
		public const int STAT_POKER_TURN_WIN_GAMES = 28550;
		public const int STAT_POKER_TURN_LOSE_GAMES = 28551;
		public const int STAT_POKER_RIVER_WIN_GAMES = 28552;
		public const int STAT_POKER_RIVER_LOSE_GAMES = 28553;
		public const int STAT_POKER_PREFLOP_WIN_GAMES = 28554;
		public const int STAT_POKER_PREFLOP_LOSE_GAMES = 28555;
		public const int STAT_POKER_POCKET_PAIR_AK_WIN_GAMES = 28556;
		public const int STAT_POKER_POCKET_PAIR_AK_LOSE_GAMES = 28557;
		public const int STAT_POKER_POCKET_PAIR_AQ_WIN_GAMES = 28558;
		public const int STAT_POKER_POCKET_PAIR_AQ_LOSE_GAMES = 28559;
		public const int STAT_POKER_POCKET_PAIR_AJ_WIN_GAMES = 28560;
		public const int STAT_POKER_POCKET_PAIR_AJ_LOSE_GAMES = 28561;
		public const int STAT_POKER_POCKET_PAIR_AD_WIN_GAMES = 28562;
		public const int STAT_POKER_POCKET_PAIR_AD_LOSE_GAMES = 28563;
		public const int STAT_POKER_POCKET_PAIR_KQ_WIN_GAMES = 28564;
		public const int STAT_POKER_POCKET_PAIR_KQ_LOSE_GAMES = 28565;
		public const int STAT_POKER_POCKET_PAIR_72_WIN_GAMES = 28566;
		public const int STAT_POKER_POCKET_PAIR_72_LOSE_GAMES = 28567;
		public const int STAT_POKER_POCKET_PAIR_D2_WIN_GAMES = 28568;
		public const int STAT_POKER_POCKET_PAIR_D2_LOSE_GAMES = 28569;
		public const int STAT_POKER_SNG_TOURNAMENTS_PLAYED = 28570;
		public const int STAT_POKER_SNG_TOURNAMENTS_WON = 28571;
		public const int STAT_POKER_GT_TOURNAMENTS_PLAYED = 28572;
		public const int STAT_POKER_GT_TOURNAMENTS_WON = 28573;


		//---- Blokkendoos  ---- 

		public const int STAT_BLOKKENDOOS_ALL_BLOKKENDOOSES = 29501;
		/// <summary>
		/// Blokkendoos ids run 29501 to 29536 with no gaps; the TPM and APM helpers are ordinary
		/// ids in the same block.
		/// </summary>
		public const int STAT_BLOKKENDOOS_AVG_BLOKKENDOOSES = 29502;
		public const int STAT_BLOKKENDOOS_ALL_TSPINS = 29503;
		public const int STAT_BLOKKENDOOS_AVG_TSPINS = 29504;
		public const int STAT_BLOKKENDOOS_ALL_COMBOS = 29505;
		public const int STAT_BLOKKENDOOS_AVG_COMBOS = 29506;
		public const int STAT_BLOKKENDOOS_ALL_TETROMINOES = 29507;
		public const int STAT_BLOKKENDOOS_TPM = 29508;
		public const int STAT_BLOKKENDOOS_ALL_LINES = 29509;
		public const int STAT_BLOKKENDOOS_LPM = 29510;
		public const int STAT_BLOKKENDOOS_SECRET_FORMS = 29511;
		public const int STAT_BLOKKENDOOS_COOL_TIMES = 29512;
		public const int STAT_BLOKKENDOOS_EXPERT_SECTION_TIMES = 29513;
		public const int STAT_BLOKKENDOOS_MARATHON_GRADE = 29514;
		public const int STAT_BLOKKENDOOS_MARATHON2_GRADE = 29515;
		public const int STAT_BLOKKENDOOS_MARATHON25_GRADE = 29516;
		public const int STAT_BLOKKENDOOS_MARATHON3_GRADE = 29517;
		public const int STAT_BLOKKENDOOS_40LINES_TIME = 29518;
		public const int STAT_BLOKKENDOOS_MARATHON35_GRADE = 29519;
		public const int STAT_BLOKKENDOOS_MY_REPLAYS = 29520;
		public const int STAT_BLOKKENDOOS_TETROMINOE_COUNT_FOR_TPM = 29521;
		public const int STAT_BLOKKENDOOS_GAME_TIME_FOR_TPM = 29522;
		public const int STAT_BLOKKENDOOS_TPM_GAME_INDEX = 29523;
		public const int STAT_BLOKKENDOOS_LINES_COUNT_FOR_TPM = 29524;
		public const int STAT_BLOKKENDOOS_BLOKKENDOOSES_ARRAY = 29525;
		public const int STAT_BLOKKENDOOS_BLOKKENDOOSES_INDEX = 29526;
		public const int STAT_BLOKKENDOOS_EXPERTA_SECTION_TIMES = 29527;
		public const int STAT_BLOKKENDOOS_SUR_TIME = 29528;
		public const int STAT_BLOKKENDOOS_DRILL_TIME = 29529;
		public const int STAT_BLOKKENDOOS_EASY_SCORE = 29530;
		public const int STAT_BLOKKENDOOS_EXPERT_TA_GRADE = 29531;
		public const int STAT_BLOKKENDOOS_EXPERT_TI_GRADE = 29532;
		public const int STAT_BLOKKENDOOS_GARBAGE_COUNT_FOR_APM = 29533;
		public const int STAT_BLOKKENDOOS_GAME_TIME_FOR_APM = 29534;
		public const int STAT_BLOKKENDOOS_APM_INDEX = 29535;
		public const int STAT_BLOKKENDOOS_APM = 29536;

		// ---- Royal Bingo ----

		public const int STAT_ROYAL_BINGO_NUMBER_OF_VLINE = 30501;
		/// <summary>
		/// The same layout as the bingo block, 10000 higher: STAT_ROYAL_BINGO_NUMBER_OF_VLINE is
		/// 20501 + 10000 = 30501, and every name here matches the bingo name at 10000 less.
		/// </summary>
		public const int STAT_ROYAL_BINGO_NUMBER_OF_HLINE = 30502;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_PATTERN = 30503;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_BINGO = 30504;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_EXTRA_BINGO = 30505;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_SHARED_BINGO = 30506;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_SNELLEJELLE = 30507;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_SUPER_BINGO = 30508;
		public const int STAT_ROYAL_BINGO_WON_BINGO_WITH_1_CARD = 30509;
		public const int STAT_ROYAL_BINGO_WON_BINGO_WITH_3_CARD = 30510;
		public const int STAT_ROYAL_BINGO_WON_BINGO_WITH_6_CARD = 30511;
		public const int STAT_ROYAL_BINGO_WON_BINGO_WITH_10_CARD = 30512;
		public const int STAT_ROYAL_BINGO_WON_BINGO_WITH_15_CARD = 30513;
		public const int STAT_ROYAL_BINGO_MAX_PLAYERS_IN_GAME = 30514;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW = 30515;
		public const int STAT_ROYAL_BINGO_TEN_BALLS_IN_A_ROW = 30516;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_RED = 30517;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_BLUE = 30518;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_GREEN = 30519;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_PURPLE = 30520;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_YELLOW = 30521;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_ODD = 30522;
		public const int STAT_ROYAL_BINGO_FIVE_BALLS_IN_A_ROW_EVEN = 30523;
		public const int STAT_ROYAL_BINGO_NUMBER_OF_DLINE = 30524;

		// ---- Draai Bingo ----

		public const int STAT_DRAAIBINGO_NUMBER_OF_JACKPOT = 31501;
		public const int STAT_DRAAIBINGO_NUMBER_OF_80_OF_JACKPOT = 31502;
		public const int STAT_DRAAIBINGO_NUMBER_OF_FULL_CARD = 31503;
		public const int STAT_DRAAIBINGO_NUMBER_OF_PATTERN = 31504;
		public const int STAT_DRAAIBINGO_NUMBER_OF_VLINE = 31505;
		public const int STAT_DRAAIBINGO_NUMBER_OF_HLINE = 31506;
		public const int STAT_DRAAIBINGO_IN_TOP3_AT_FINISH = 31507;
		public const int STAT_DRAAIBINGO_ENTER_TOP3_DURING_LAST_10_SEC = 31508;
		public const int STAT_DRAAIBINGO_FASTEST_TIME_TOP3 = 31509;
		public const int STAT_DRAAIBINGO_FASTEST_TIME_WIN = 31510;
		public const int STAT_DRAAIBINGO_MAX_PLAYERS_IN_GAME = 31511;
		public const int STAT_DRAAIBINGO_TOP_3 = 31512;
		public const int STAT_DRAAIBINGO_MAX_SCORE = 31513;

		// ---- Skat ----

		public const int STAT_SKAT_CALL_HAND_AND_WIN = 32501;
		public const int STAT_SKAT_CALL_SCHNEIDER_AND_WIN = 32502;
		public const int STAT_SKAT_CALL_NULL_OUVERT_AND_WIN = 32503;
		public const int STAT_SKAT_CALL_GRAND_HAND_AND_WIN = 32504;
		public const int STAT_SKAT_CALL_GRAND_HAND_OUVERT_AND_WIN = 32505;
		public const int STAT_SKAT_SCORING_60_CARD_POINTS_IN_ROUND = 32506;
		public const int STAT_SKAT_BEING_SOLOIST_MORE_THAN_4_TIMES_IN_GAME = 32507;
		public const int STAT_SKAT_DENY_BEING_SOLOIST_6_TIMES_IN_GAME = 32508;
		public const int STAT_SKAT_SCORING_MORE_THAN_100_IN_GAME = 32509;
		public const int STAT_SKAT_SCORING_MORE_THAN_250_IN_GAME = 32510;
		public const int STAT_SKAT_SCORING_MORE_THAN_500_IN_GAME = 32511;
		public const int STAT_SKAT_SCORING_MORE_THAN_720_IN_GAME = 32512;
		public const int STAT_SKAT_SCORING_0_OR_LESS_IN_GAME = 32513;

		// ---- Renranex ----

		public const int STAT_RENRANEX_RENRANEX = 33501;
		/// <summary>
		/// STAT_RENRANEX_n_RENRANEX_NORMAL is 33501 + n for n = 1 to 5, and the TRIPPLE form for
		/// the same n is 5 higher, so 1_RENRANEX_TRIPPLE is 33507. The larger TRIPPLE counts (6, 9,
		/// 11 and 13) come later, at 33517 to 33520.
		/// </summary>
		public const int STAT_RENRANEX_1_RENRANEX_NORMAL = 33502;
		public const int STAT_RENRANEX_2_RENRANEX_NORMAL = 33503;
		public const int STAT_RENRANEX_3_RENRANEX_NORMAL = 33504;
		public const int STAT_RENRANEX_4_RENRANEX_NORMAL = 33505;
		public const int STAT_RENRANEX_5_RENRANEX_NORMAL = 33506;
		public const int STAT_RENRANEX_1_RENRANEX_TRIPPLE = 33507;
		public const int STAT_RENRANEX_2_RENRANEX_TRIPPLE = 33508;
		public const int STAT_RENRANEX_3_RENRANEX_TRIPPLE = 33509;
		public const int STAT_RENRANEX_4_RENRANEX_TRIPPLE = 33510;
		public const int STAT_RENRANEX_5_RENRANEX_TRIPPLE = 33511;
		public const int STAT_RENRANEX_UPPER_BONUS_CLAIMED_COUNT = 33512;
		public const int STAT_RENRANEX_STRIKES_COUNT = 33513;
		public const int STAT_RENRANEX_SCORES_300_NORMAL = 33514;
		public const int STAT_RENRANEX_SCORES_800_TRIPPLE = 33515;
		public const int STAT_RENRANEX_HIGHEST_CHANCE_COUNT = 33516;
		public const int STAT_RENRANEX_6_RENRANEX_TRIPPLE = 33517;
		public const int STAT_RENRANEX_9_RENRANEX_TRIPPLE = 33518;
		public const int STAT_RENRANEX_11_RENRANEX_TRIPPLE = 33519;
		public const int STAT_RENRANEX_13_RENRANEX_TRIPPLE = 33520;
		public const int STAT_RENRANEX_MAX_SCORE_RENRANEX = 33521;
		public const int STAT_RENRANEX_MAX_SCORE_TRIPLE = 33522;
		public const int STAT_RENRANEX_MAX_SCORE_BOTTOM = 33523;
		public const int STAT_RENRANEX_MAX_SCORE_TOP = 33524;
		public const int STAT_RENRANEX_BOTTOM_COMPLETE_RENRANEX = 33525;
		public const int STAT_RENRANEX_BOTTOM_COMPLETE_TRIPLE = 33526;
		public const int STAT_RENRANEX_CARD_COMPLETE_RENRANEX = 33527;
		public const int STAT_RENRANEX_CARD_COMPLETE_TRIPLE = 33528;
		public const int STAT_RENRANEX_GAMES_PLAYED_RENRANEX = 33529;
		public const int STAT_RENRANEX_GAMES_PLAYED_TRIPLE = 33530;
		public const int STAT_RENRANEX_GAMES_WON_RENRANEX = 33531;
		public const int STAT_RENRANEX_GAMES_WON_TRIPLE = 33532;
		public const int STAT_MAX_NUMBER_RENRANEX_IN_RENRANEX = 33533;
		public const int STAT_MAX_NUMBER_RENRANEX_IN_TRIPLE = 33534;
		public const int STAT_RENRANEX_JACKPOT = 33535;
		public const int STAT_RENRANEX_PARTYMODE_JACKPOT = 33536;
		public const int STAT_RENRANEX_GAMES_PLAYED_PARTYMODE = 33537;
		public const int STAT_RENRANEX_GAMES_WON_PARTYMODE = 33538;
		public const int STAT_RENRANEX_TOP_3_PARTYMODE = 33539;
		public const int STAT_RENRANEX_TOP_3_LAST_10_SEC_PARTYMODE = 33540;
		public const int STAT_RENRANEX_PLAYED_TIME_PARTYMODE = 33541;

		// ---- Card Party ----

		public const int STAT_CARDPARTY_AVG_N_CARDS_LEFT = 34501;
		public const int STAT_CARDPARTY_AVG_N_JOKERS_USED = 34502;
		public const int STAT_CARDPARTY_HIGHEST_COMBO_N_EVER = 34503;
		public const int STAT_CARDPARTY_FULL_HAND_PLAYED_N = 34504;
		public const int STAT_CARDPARTY_TEAM_GAMES_PLAYED = 34505;
		public const int STAT_CARDPARTY_TEAM_GAMES_WON = 34506;

		// ---- Scratch Bingo ----

		public const int STAT_SCRATCH_BINGO_MAX_PLAYERS_IN_GAME = 35501;
		public const int STAT_SCRATCH_BINGO_TOP_3_AT_FINISH = 35502;
		public const int STAT_SCRATCH_BINGO_TOP_3_DURING_LAST_10_SEC = 35503;
		public const int STAT_SCRATCH_BINGO_JACKPOTS_WON = 35504;
		public const int STAT_SCRATCH_BINGO_80_OF_JACKPOTS_REACHED = 35505;
		public const int STAT_SCRATCH_BINGO_TOP_12_AT_FINISH = 35506;
		public const int STAT_SCRATCH_BINGO_CARD_COMPLETED = 35507;
		public const int STAT_SCRATCH_BINGO_MAX_CARD_COMPLETED = 35508;
		public const int STAT_SCRATCH_BINGO_TOWERS_OF_PISA_COMPLETED = 35509;
		public const int STAT_SCRATCH_BINGO_MAX_TOWERS_OF_PISA_COMPLETED = 35510;
		public const int STAT_SCRATCH_BINGO_MIN_COMPLETION_TIME_AND_TOP_3 = 35511;
		public const int STAT_SCRATCH_BINGO_MIN_COMPLETION_TIME_AND_WIN = 35512;
		public const int STAT_SCRATCH_BINGO_TOP_3 = 35513;
		public const int STAT_SCRATCH_BINGO_MAX_SCORE = 35514;

		// ---- Teasers ----

		public const int STAT_TEASERS_FLAWLESS_VICTORIES = 36501;
		public const int STAT_TEASERS_FOUR_PLAYER_GAMES = 36502;
		public const int STAT_TEASERS_SKIP_CARDS_PLAYED = 36503;
		public const int STAT_TEASERS_REVERSE_CARDS_PLAYED = 36504;
		public const int STAT_TEASERS_DRAW_TWO_CARDS_PLAYED = 36505;
		public const int STAT_TEASERS_WILD_CARDS_PLAYED = 36506;
		public const int STAT_TEASERS_WILD_DRAW_FOUR_CARDS_PLAYED = 36507;

		// ---- OKEY ----

		public const int STAT_OKEY_4_COMBINATIONS = 37501;
		public const int STAT_OKEY_5_COMBINATIONS = 37502;
		public const int STAT_OKEY_6_AND_MORE_COMBINATIONS = 37503;
		public const int STAT_OKEY_2P_GAMES_WON = 37504;
		public const int STAT_OKEY_3P_GAMES_WON = 37505;
		public const int STAT_OKEY_4P_GAMES_WON = 37506;
		public const int STAT_OKEY_NUMBER_OF_30_SEC_GAMES = 37507;
		public const int STAT_OKEY_NUMBER_OF_45_SEC_GAMES = 37508;
		public const int STAT_OKEY_NUMBER_OF_60_SEC_GAMES = 37509;
		public const int STAT_OKEY_NUMBER_OF_120_SEC_GAMES = 37510;
		public const int STAT_OKEY_NUMBER_OF_RUNS = 37511;
		public const int STAT_OKEY_NUMBER_OF_SETS = 37512;

		// Rummy Club

		public const int STAT_RUMMY_CLUB_BLITZ_GAMES = 38501;
		/// <summary>
		/// The all-jokers variants are not in suffix order: the plain name is 38504, and the
		/// suffixes 6, 8 and 4 sit at 38507, 38508 and 38510.
		/// </summary>
		public const int STAT_RUMMY_CLUB_SETS_PLAYED_ON_FIRST_TURN = 38502;
		public const int STAT_RUMMY_CLUB_JOKERS_PLAYED_ON_FIRST_TURN = 38503;
		public const int STAT_RUMMY_CLUB_JOKERS_ALL_JOKERS_PLAYED = 38504;
		public const int STAT_RUMMY_CLUB_PLAYED_RUN_OF_4 = 38505;
		public const int STAT_RUMMY_CLUB_PLAYED_GROUP_OF_4 = 38506;
		public const int STAT_RUMMY_CLUB_JOKERS_ALL_JOKERS_PLAYED_6 = 38507;
		public const int STAT_RUMMY_CLUB_JOKERS_ALL_JOKERS_PLAYED_8 = 38508;
		public const int STAT_RUMMY_CLUB_FULL_SET = 38509;
		public const int STAT_RUMMY_CLUB_JOKERS_ALL_JOKERS_PLAYED_4 = 38510;

		// Last game specific
		public const int STAT_GAME_SPEC1 = 72;

		// Responses
		public const int INFO_MESSAGE = 10000;

		// telnet commands
		public const int SHUTDOWN = 10001;
		/// <summary>
		/// Telnet commands 10001 to 10013 follow INFO_MESSAGE (10000) and sit far above every S_,
		/// C_, UI_ and ERR_ code, so no telnet command shares a number with a message code.
		/// </summary>
		public const int SHUTDOWN_AND_RESTART = 10002;
		public const int SHUTDOWN_ABORT = 10003;
		public const int START_SERVER = 10004;
		public const int TELNET_QUIT = 10005;
		public const int LU = 10006;
		public const int SHOW_SERVER_STATS = 10007;
		public const int UINFO = 10008;
		public const int KILL = 10009;
		public const int GINFO = 10010;
		public const int LG = 10011;
		public const int LOG_LEVEL = 10012;
		public const int SELECT = 10013;

		// Ignore a player
		public const int IGNORE_NOTHING = 0x000;
		/// <summary>
		/// Ignore options are single bits that can be combined with |. Bit 0x0004 is not used, so
		/// IGNORE_GAME_CHAT takes 0x0008.
		/// </summary>
		public const int IGNORE_FRIENDS_REQUEST = 0x0001;
		public const int IGNORE_PRIVATE_CHAT = 0x0002;
		public const int IGNORE_GAME_CHAT = 0x0008;
		public const int IGNORE_LOBBY_CHAT = 0x0010;
		/// <summary>
		/// IGNORE_ALL is the four option bits together: 0x01 | 0x02 | 0x08 | 0x10 = 1 + 2 + 8 + 16
		/// = 27 = 0x1b. (mask &amp; IGNORE_ALL) == IGNORE_ALL therefore holds exactly when every
		/// option is set.
		/// </summary>
		public const int IGNORE_ALL = 0x001b;

		// Buddy authorization bits
		public const int BUDDY_AUTHORIZATION_INVALID = 0x00;
		/// <summary>
		/// Authorization states are single bits in the low 16 bits, and
		/// BUDDY_AUTHORIZATION_INVALID, at 0, means no bit is set.
		/// </summary>
		public const int BUDDY_AUTHORIZATION_GRANTED = 0x01;
		public const int BUDDY_AUTHORIZATION_REQUIRED = 0x02;
		public const int BUDDY_AUTHORIZATION_DECLINED = 0x04;
		public const int BUDDY_AUTHORIZATION_REQUIRED_2 = 0x08;
		public const int BUDDY_AUTHORIZATION_FORBIDDEN = 0x10;

		/// <summary>
		/// The two flags sit above bit 15, outside BUDDY_ATTRIBUTE_VALUE_MASK, so they can travel
		/// in the same int as an authorization state without disturbing it.
		/// </summary>
		public const int BUDDY_AUTHORIZATION_FLAG_NEW = 0x10000;
		public const int BUDDY_AUTHORIZATION_FLAG_OUTGOING = 0x20000;
		/// <summary>
		/// Masking splits a combined value. For 0x10001, value &amp; 0xffff = 0x01 gives GRANTED,
		/// and value &amp; BUDDY_AUTHORIZATION_FLAG_NEW is nonzero, so the entry is also flagged
		/// new.
		/// </summary>
		public const int BUDDY_ATTRIBUTE_VALUE_MASK = 0xffff;

		// Buddy importer
		public const short IMAIL_PARSER_JAVA = 4;

		public const short IMAIL_FLAG_NOTIFY = 2; //dart buddy notification

		//-- NIO commands --

		public const int S_LOGIN_OK = 103;
		/// <summary>
		/// Server codes run from 103 to 281 and strictly increase down the list, so each used
		/// number has exactly one S_ name. 134, 182, 259, 273 and 279 have no name.
		/// </summary>
		public const int S_LOADED = 104;
		public const int S_VERSION = 105;
		public const int S_PARAM = 106;
		public const int S_END_PARAMS = 107;
		public const int S_PARAMS = 108;
		public const int S_STATISTICS = 109;
		public const int S_GET_SHARED_GIFT = 110;
		public const int S_SHUTDOWN_IN = 111;
		public const int S_DISABLE_BUDDIES_LIST = 112;
		public const int S_ENABLE_BUDDIES_LIST = 113;
		public const int S_BUDDY_LIST = 114;
		public const int S_UPDATE_IMAIL = 115;
		public const int S_PUNISH = 116;
		public const int S_UPDATE_BUDDY = 117;
		public const int S_NO_SUCH_PLAYER = 118;
		public const int S_KICKED_OUT = 119;
		public const int S_CONNECTION_PROBLEM = 120;
		public const int S_GAME_STARTED = 121;
		public const int S_START_GAME_FAILED = 122;
		public const int S_GAME_ABORTED = 123;
		public const int S_GAME_FINISHED = 124;
		public const int S_GAME_IS_UNRATED = 125;
		public const int S_VOTE_RESULT = 126;
		public const int S_YOU_CANNOT_START_GAME = 127;
		public const int S_BANNED_2 = 128;
		public const int S_SILENCED_2 = 129;
		public const int S_IS_EXIST_PLAYER = 130;
		public const int S_IS_PLAYER_ONLINE = 131;
		public const int S_ACHIEV_UNLOCKED = 132;
		public const int S_GUEST_REMINDER = 133;
		public const int S_INFO_MESSAGE = 135;
		public const int S_JOIN_OFFER = 136;
		public const int S_JOIN_OFFER_WITHDRAWN = 137;
		public const int S_JOIN_OFFER_ACCEPTED = 138;
		public const int S_JOIN_OFFER_DECLINED = 139;
		public const int S_MOVE = 140;
		public const int S_OPP_MAKE_MOVE = 141;
		public const int S_PAY_TRANSACTION = 142;
		public const int S_YOU_MAKE_MOVE = 143;
		public const int S_JOIN_FAILED = 144;
		public const int S_NEXT_ROUND = 145;
		public const int S_REPAY_TRANSACTION = 146;
		public const int S_ACK_CHAT_KEY = 147;
		public const int S_ADD_IMAIL = 148;
		public const int S_ADD_ACHIEVS = 149;
		public const int S_ACHIEVEMENT_INFO_PACK = 150;
		public const int S_CHECK_NAME = 151;
		public const int S_REQ_JAVACONSOLE = 152;
		public const int S_PONG = 153;
		public const int S_INVITE_FAILED = 154;
		public const int S_PING = 155;
		public const int S_QUERY_LOGIN = 156;
		public const int S_LOGIN_FAILED = 157;
		public const int S_OPP_TIMEDOUT = 158;
		public const int S_GAME_CREATED = 159;
		public const int S_NEW_ROUND = 160;
		public const int S_ADD_PLAYER = 161;
		public const int S_LEAVE_GAME = 162;
		public const int S_REMOVE_PLAYER = 163;
		public const int S_ADD_GAME = 164;
		public const int S_REMOVE_GAME = 165;
		public const int S_GAME_CREATE_TIMEOUT = 166;
		public const int S_GAME_CREATE_TIMEOUT_CREATOR = 167;
		public const int S_ACK_BAN = 168;
		public const int S_UPDATE_GAME = 169;
		public const int S_IGNORE = 170;
		public const int S_JOIN_STOPPED = 171;
		public const int S_CURRENT_POSITION = 172;
		public const int S_ROUND_RESULT = 173;
		public const int S_ROBOT_REPLACED = 174;
		public const int S_SNOOP_OK = 175;
		public const int S_SNOOP_FAILED = 176;
		public const int S_ADD_BUDDY = 177;
		public const int S_KICKED = 178;
		public const int S_PLAYER_KICKED = 179;
		public const int S_BANNED = 180;
		public const int S_PLAYER_BANNED = 181;
		public const int S_BINGO_ROOM_ROUND_TIME = 183;
		/// <summary>
		/// The client's compressed-message code is C_COMPRESSED_MSG, 728, which differs from this
		/// server code. Each direction is recognized by its own number.
		/// </summary>
		public const int S_COMPRESSED_MSG = 184;

		public const int S_STOP_SILENCE = 185;
		public const int S_WARNED = 186;
		public const int S_PERSONAL_ROUND_RESULT = 187;
		public const int S_PLAYER_REPORTED = 188;
		public const int S_REQ_JS_CALL = 189;
		public const int S_ADD_SUSPECT = 190;
		public const int S_PLZ_DIE = 191;
		public const int S_JOIN_SUCCESSFUL = 192; 
		public const int S_JOIN_SUCCESSFUL2 = 193; //Bingo Room
		public const int S_JOIN_ACCEPT = 194;
		public const int S_JOIN_NEED_APPROVAL = 195;
		public const int S_JOIN_MAKE_APPROVAL = 196;
		public const int S_JOIN_WITHDRAWN = 197;
		public const int S_CREATOR = 198;
		public const int S_REMOVE_SUSPECT = 199;
		public const int S_WAITING_FOR_BANK_ANSWER = 200;
		public const int S_GUEST_GAME_LIMIT = 201;
		public const int S_UPDATE_ROOM_LIST = 202;
		public const int S_SHARE_THAT_I_WON = 203;
		public const int S_GRATS = 204;
		public const int S_RESTORE_GAME = 205;
		public const int S_KICK_VOTE = 206;
		public const int S_GIFTS = 207;
		public const int S_CHANGE_USER_ID = 208;
		public const int S_RESUME_GAME = 209;
		public const int S_UNQUEUE = 210;
		public const int S_UPDATE_PLAYER_RATING = 211;
		public const int S_UPDATE_PLAYER_STATUS = 212;
		public const int S_UPDATE_PLAYER_SHOWCASE = 213;
		public const int S_UPDATE_PLAYER_STATUS_MSG = 214;
		public const int S_UPDATE_PLAYER_GAME = 215;
		public const int S_UPDATE_PLAYER_VIP_STATUS = 216;
		public const int S_RESET_STATE_TO_FREE = 217;

		public const int S_DENIED_ADDING_BUDDY = 218;
		public const int S_REMOVE_BUDDY = 219;
		public const int S_DENIED_IGNORE = 220;
		public const int S_CHANGE_USER_NAME = 221;
		public const int S_STOP_IGNORE_ALL = 222;
		public const int S_ELRITEC_CALL = 223;
		public const int S_SAVINGS_BALANCE = 224;
		public const int S_REMOVE_ALL_BUDDIES = 225;
		public const int S_LOST_CONNECTION_TO_BANK = 226;
		public const int S_RESTORED_CONNECTION_TO_BANK = 227;
		public const int S_GUEST_REGISTER_RESULT = 228;
		public const int S_SUSPECT_ALIASES = 229;
		public const int S_SUSPECT_DATA = 230;
		public const int S_SHOW_CHAT_SELECTOR = 231;
		public const int S_INGAME_LOGIN_RESULT = 232;

		public const int S_DATABASE_IS_UNAVAILABLE = 233;
		public const int S_UPDATE_PLAYERS = 234;
		public const int S_ACHIEVEMENT_INFO = 235;
		public const int S_BUY_MARKET_ITEM = 236;
		public const int S_BUY_MARKET_ITEM_FAILED = 237;
		public const int S_ADD_BUDDY_FAILED = 238;
		public const int S_ACK_ABUSE_REPORT_INFO = 239;
		public const int S_LOGOUT = 240;
		public const int S_SHARE_PURCHASE = 241;
		public const int S_ACK_SERVER_INFO = 242;
		public const int S_CALL_JS = 243;
		public const int S_NOT_ENOUGH_PLAYMONEY = 244;
		public const int S_ACHIEV_PROGRESS = 245;
		public const int S_TRANSFER_FAILED = 246;

		public const int S_CONNECTION_PROBLEM_NOTIFY = 247;
		public const int S_LINKDEAD_NOTIFY = 248;
		public const int S_WALLET_GAMES_AND_MARKET = 249;
		public const int S_WALLET_DEPOSITS = 250;
		public const int S_WALLET_ADMIN_ACTIONS = 251;
		public const int S_WALLET_GIFTS = 252;
		public const int S_WALLET_PENDING = 253;

		public const int S_APPLE_IN_APP_PURCHASE_RESULT = 254;
		public const int S_SSO_LOGIN_RESULT = 255;
		public const int S_SSO_REGISTER_RESULT = 256;
		public const int S_AUTH_TOKEN = 257;
		public const int S_REQUEST_CREDENTIALS_RESULT = 258;
		public const int S_RECONNECTED_NOTIFY = 260; 
		public const int S_FB_GIFT_REQUEST = 261;
		public const int S_UPDATE_PLAYER_AVATAR = 262;

		//Theme Store
		public const int S_THEME_LIST = 263;

		//Collectables
		public const int S_COLLECTION_INFO_PACK = 264;
		public const int S_INVENTORY = 265;
		public const int S_ADD_COLLECTABLE_COMPONENT = 266;
		public const int S_ADD_GAME_ITEM = 267;
		public const int S_ADD_COLLECTION = 268;
		public const int S_COLLECTABLE_COMPONENT_NOTIFY = 269;

		//Account
		public const int S_LEVEL_LIST = 270;
		public const int S_WINNINGS = 271;

		//Vouchers
		public const int S_VOUCHERS = 272;

		// Loadtesting
		public const int S_PLAYER_LIST = 274;
	

		//Vip and Svip
		public const int S_ACHIEV_UNLOCKED_ACC = 275;
		public const int S_UPDATE_PLAYER_SHOWCASE_ACC = 276;

		//Account
		public const int S_CLUB_GP_TIER_INFO = 277;
		public const int S_CLUB_GP_STATUS = 278;

		public const int S_GAME_FINISHED_NOTIFY = 280;
		public const int S_POST_ROUND_RESULT = 281;
	
		/// <summary>
		/// Client codes 300 to 398 are consecutive. Requests start again at 700 further down, so no
		/// C_ name here uses 399 to 699.
		/// </summary>
		public const int C_PONG = 300;
		public const int C_LOGIN = 301;
		public const int C_LOADED = 302;
		public const int C_QUERY_PARAMS = 303;
		public const int C_STATISTICS = 304;
		public const int C_PERSONAL_STATUS_MSG = 305;
		public const int C_BUG_REPORT = 306;
		public const int C_PUNISH = 307;
		public const int C_CLOSE_CONNECTION = 308;
		public const int C_SET_PARTNER = 309;
		public const int C_START_GAME = 310;
		public const int C_LEAVE_GAME = 311;
		public const int C_WAIT = 312;
		public const int C_BUDDY_STATISTICS = 313;
		public const int C_REQ_ACHIEVS = 314;
		public const int C_IS_EXIST_PLAYER = 315;
		public const int C_IS_PLAYER_ONLINE = 316;
		public const int C_QUIT = 317;
		public const int C_CHANGE_ROOM = 318;
		public const int C_CHANGE_GAME = 319;
		public const int C_JOIN_OFFER = 320;
		public const int C_ACCEPT_JOIN_OFFER = 321;
		public const int C_CONTINUE_LOADING = 322;
		public const int C_WITHDRAW_JOIN_OFFER = 323;
		public const int C_REPLACE_ROBOT = 324;
		public const int C_STOP_JOIN = 325;
		public const int C_JOIN = 326;
		public const int C_MOVE = 327;
		public const int C_KICK_OUT = 328;
		public const int C_PAY_TRANSACTION = 329;
		public const int C_REQ_CHAT_KEY = 330;
		public const int C_NEXT_ROUND = 331;
		public const int C_READY = 332;
		public const int C_CHECK_NAME = 333;
		public const int C_SWITCH_PLAYERS = 334;
		public const int C_UI_STATISTICS = 335;
		public const int C_SUSPEND_PLAYER = 336;
		public const int C_RESUME_PLAYER = 337;
		/// <summary>
		/// Each direction has its own ping and pong codes: C_PING is 338 and C_PONG is 300, while
		/// S_PING is 155 and S_PONG is 153.
		/// </summary>
		public const int C_PING = 338;
		public const int C_CREATE_GAME = 339;
		public const int C_CLAIM_WIN = 340;
		public const int C_REPORT = 341;
		public const int C_IGNORE = 342;
		public const int C_GRATS = 343;
		public const int C_PUBLISH_BUTTON_PRESSED = 344;

		/// <summary>
		/// Client requests to ignpore all guests.
		/// </summary>
		public const int C_IGNORE_GUESTS = 345;

		/// <summary>
		/// Client requests to watch a game.
		/// </summary>
		public const int C_SNOOP = 346;

		/// <summary>
		/// Client requests to stop watching a game.
		/// </summary>
		public const int C_DESNOOP = 347;

		/// <summary>
		/// Client requests to watch a game with specified snoop options
		/// </summary>
		public const int C_SNOOP_WITH = 348;

		/// <summary>
		/// Client requests to practise. Server trys to fill up the game with robots.
		/// </summary>
		public const int C_START_PRACTISING = 349;

		/// <summary>
		/// Client requests to stop practising.
		/// </summary>
		public const int C_STOP_PRACTISING = 350;

		/// <summary>
		/// Client requests to accept all requests.
		/// </summary>
		public const int C_STOP_IGNORE_ALL = 351;

		/// <summary>
		/// Client requests to remove single buddy
		/// </summary>
		public const int C_REMOVE_BUDDY = 352;

		/// <summary>
		/// Client starts Queue game
		/// </summary>
		public const int C_ENQUEUE = 353;

		/// <summary>
		/// Client requests for a temporary ban
		/// </summary>
		public const int C_REQ_BAN = 354;

		/// <summary>
		/// Client requests to add a suspect
		/// </summary>
		public const int C_ADD_SUSPECT = 355; 

		/// <summary>
		/// Client requests to add someone as a buddy
		/// </summary>
		public const int C_ADD_BUDDY = 356;

		/// <summary>
		/// Client biys perks
		/// </summary>
		public const int C_BUY_PERKS = 357;

		/// <summary>
		/// Client requests for a lift a temporary ban
		/// </summary>
		public const int C_REMOVE_SUSPECT = 358;

		/// <summary>
		/// Client accepts join request from another player.
		/// </summary>
		public const int C_JOIN_ACCEPT = 359;

		/// <summary>
		/// Client declines join request from another player.
		/// </summary>
		public const int C_JOIN_DECLINE = 360;

		/// <summary>
		/// Notifies that join request is not valid any more.
		/// </summary>
		public const int C_JOIN_NOT_AVAILABLE = 361;

		/// <summary>
		/// Client withdraws join request.
		/// </summary>
		public const int C_JOIN_WITHDRAW = 362;
		public const int C_REQ_JAVACONSOLE = 363;

		/// <summary>
		/// Client confirms join request was paid.
		/// </summary>
		public const int C_JOIN_PAID = 364;
		public const int C_SWITCH_POS = 365;

		/// <summary>
		/// Cancela a solicitação de autorização.
		/// </summary>
		public const int C_CANCEL_AUTHORIZATION_REQUEST = 366; 

		public const int C_FB_SHARE = 367;
		public const int C_KICK_VOTE = 368;
		public const int C_REQ_WALLET_DATA = 369;

		/// <summary>
		/// Client requests to purchase an item using apple storekit.
		/// </summary>
		public const int C_APPLE_IN_APP_PURCHASE = 370;

		public const int C_PERK_MASK = 371;
		public const int C_FACEBOOK_LOGIN = 372;
		public const int C_FACEBOOK_REGISTER = 373;
		public const int C_REQUEST_CREDENTIALS = 374;
		public const int C_GET_USER_DATA = 375;
		public const int C_SET_USER_DATA = 376;

		// IC
		public const int C_SET_PLAY_BALANCE = 377;
		/// <summary>
		/// MC_REQ_BANK_BALANCE below is the prebuilt message for this code, so sending a balance
		/// request does not need a new Msg.
		/// </summary>
		public const int C_REQ_BANK_BALANCE = 378; 
		public const int C_PERSONAL_STATUS = 379;
		public const int C_REMOVE_ALL_BUDDIES = 380;
		public const int C_SET_USER_VALUE = 381;
		public const int C_GAME_SETTINGS = 382;
		public const int C_UNREADY = 383;
		public const int C_GUEST_REGISTER = 384;
		public const int C_SUSPECT_ALIASES = 385;
		public const int C_REQ_SUSPECT_DATA = 386;
		public const int C_SHOW_CHAT_SELECTOR = 387;
		public const int C_INGAME_LOGIN = 388;
		public const int C_SET_SHOWCASE = 389;
		public const int C_BUY_MARKET_ITEM = 390;
		public const int C_REQ_ABUSE_REPORT_INFO = 391;
		public const int C_LOGOUT = 392;
		public const int C_SHARE_PURCHASE = 393;
		public const int C_ACK_ADD_BUDDY = 394;
		public const int C_REQ_SERVER_INFO = 395;
		public const int C_IMPORT_BUDDIES = 396;
		public const int C_CLAIM_GIFT = 397;
		public const int C_MARK_IMAIL_AS_READ = 398;

		//speed test and outdated login messages
		public const int C_SPEED_TEST_LOGIN = 700;
		/// <summary>
		/// Numbering restarts at 700: 700 to 720 are consecutive, and after that 721, 723, 726 and
		/// 735 to 737 have no name.
		/// </summary>
		public const int C_SPEED_TEST_REQUEST = 701;
		public const int C_SPEED_TEST_NEXT = 702;
		public const int C_FORCE_LOGOUT = 703;

		//iOS devices
		public const int C_IOS_CHECK_VERSION = 704;

		//name change on error
		public const int C_CHANGE_NAME = 705;

		//one click registration handling
		public const int C_CREATE_GUEST = 706;
		public const int C_REGISTER_FINISH = 707;

		//Facebook Gifts
		public const int C_FB_GIFT_REQUEST = 708;
		public const int C_FB_ACCEPT_GIFT_REQUEST = 709;

		/// <summary>
		/// Client requests to purchase an item using android in-app purchase.
		/// </summary>
		public const int C_ANDROID_IN_APP_PURCHASE = 710;

		/// <summary>
		/// Client requests to buy energy using credits
		/// </summary>
		public const int C_BUY_ENERGY = 711;

		/// <summary>
		/// Client requests to buy gems using credits
		/// </summary>
		public const int C_BUY_GEMS = 712;

		/// <summary>
		/// Client requests to buy tokens using credits
		/// </summary>
		public const int C_BUY_TOKENS = 713;

		/// <summary>
		/// Client requests to buy collectable component using credits
		/// </summary>
		public const int C_BUY_COLLECTABLE_COMPONENT = 714;

		/// <summary>
		/// Client requests to buy item in game shop
		/// </summary>
		public const int C_BUY_GAME_ITEM = 715;

		/// <summary>
		/// Client requests to claim a collection
		/// </summary>
		public const int C_CLAIM_COLLECTION = 716;

		/// <summary>
		/// Client sets profile theme
		/// </summary>
		public const int C_SET_THEME = 717;

		/// <summary>
		/// Client activates item in game shop
		/// </summary>
		public const int C_ACTIVATE_GAME_ITEM = 718;

		/// <summary>
		/// Client gets user's energy, tokens and gems data
		/// </summary>
		public const int C_GET_SHOP_DATA = 719;

		/// <summary>
		/// Client gets user out of queue game
		/// </summary>
		public const int C_UNQUEUE = 720;

		/// <summary>
		/// Client gets suggested room
		/// </summary>
		public const int C_GET_SUGGESTED_ROOM = 722;

		/// <summary>
		/// Client requests to update parse installation
		/// </summary>
		public const int C_UPDATE_PARSE_INSTALLATION = 724;

		/// <summary>
		/// Client requests to get news from parse push actions
		/// </summary>
		public const int C_GET_PUSH_ACTIONS = 725;

		/// <summary>
		/// Client requests to return data for mobile payment debug
		/// </summary>
		public const int C_MOBILE_PAYMENT_DEBUG_DATA = 727;

		/// <summary>
		/// Client using compressed message
		/// </summary>
		public const int C_COMPRESSED_MSG = 728;

		/// <summary>
		/// Client requests to purchase an item using amazon purchase.
		/// </summary>
		public const int C_AMAZON_IN_APP_PURCHASE = 729;

		/// <summary>
		/// Client requests to set user's current ip address
		/// </summary>
		public const int C_SET_IP_ADDRESS = 730;

		/// <summary>
		/// Client requests to set max players for bingo room
		/// </summary>
		public const int C_SET_MAX_PLAYERS_IN_GAME = 731;

		/// <summary>
		/// Client requests to save user's home position before entering bingo room
		/// </summary>
		public const int C_HOME = 732;

		/// <summary>
		/// Client requests to purchase an item using samsung in-app purchase.
		/// </summary>
		public const int C_SAMSUNG_IN_APP_PURCHASE = 733;

		public const int C_APPLINK_DATA = 734;

		/// <summary>
		/// Of these two codes, only 739 has a prebuilt message (MC_PAUSE_AWSMA_SESSION below); the
		/// class holds no Msg for 738.
		/// </summary>
		public const int C_UPDATE_AWSMA_SESSION	= 738;
		public const int C_PAUSE_AWSMA_SESSION	= 739;

		/// <summary>
		/// UI_ codes 900 to 922 lie between the client requests, which end at 739, and the error
		/// codes 998 and 999, so the number alone tells which family a message is in. 906, 910 and
		/// 912 have no name.
		/// </summary>
		public const int UI_INVITE = 900;
		public const int UI_LEAVE_GAME = 901;
		public const int UI_CONTINUE = 902;
		public const int UI_CHAT_ACTIVITY = 903;
		public const int UI_CANCEL_PARTNER = 904;

		public const int UI_INGAMELOGIN = 905;

		public const int UI_WAIT_PLAYERS = 907;
		public const int UI_CHANGE_ROOM = 908;
		public const int UI_CHANGE_GAME = 909;

		public const int UI_SHOW_3ROBOT_WARNING = 911;
		public const int UI_PRACTICE = 913;
		public const int UI_START_TUTORIAL = 914;
		public const int UI_TUTORIAL_CONFIRM = 915;
		public const int UI_TUTORIAL_HINT = 916;
		public const int UI_TUTORIAL_HIDE_HINT = 917;
		public const int UI_TUTORIAL_PAUSE = 918;
		public const int UI_LOGOUT = 919;
		public const int UI_JOIN = 920;
		public const int UI_CHAT_CMD = 921;
		public const int UI_CLOSE_APP = 922;

		/// <summary>
		/// Both error codes sit just below the telnet range. Only ERR_APPLET_DESTROYED has a
		/// prebuilt message, MERR_APPLET_DESTROYED.
		/// </summary>
		public const int ERR_DISCONNECTED = 998;

		public const int ERR_APPLET_DESTROYED = 999;

		/// <summary>
		/// The names the client states use for the server's messages (and for the UI messages
		/// that reach them the same way), by the state machine's own wording.
		/// </summary>
		public const int SC_LOGIN_OK = S_LOGIN_OK;
		/// <summary>
		/// Each SC_ name is the same int as the code it copies, so a switch may use either name,
		/// but not both in one switch, because two case labels with equal values do not compile.
		/// All SC_ values here are distinct, so they can share a single switch.
		/// </summary>
		public const int SC_LOGIN_FAILED = S_LOGIN_FAILED;
		// The server asks for the login; the client answers with its query for the parameters.
		public const int SC_REQ_PARAMS = S_QUERY_LOGIN;
		// The login waits for the bank from here until SC_LOGIN_OK or SC_LOGIN_FAILED.
		public const int SC_LOGIN = S_WAITING_FOR_BANK_ANSWER;
		// The keep-alive ping; while the bank is awaited, every third one asks for the balance again.
		public const int SC_REQ_BANKBALANCE = S_PING;
		public const int SC_TICK_TOCK = S_FB_GIFT_REQUEST;
		public const int SC_PLAYERLIST_ITEM = S_PLAYER_LIST;
		public const int SC_SET_INVENTORY = S_INVENTORY;
		public const int SC_COMPRESSED_MSG = S_COMPRESSED_MSG;
		public const int SC_ADDPLAYER = S_ADD_PLAYER;
		public const int SC_ADDGAME = S_ADD_GAME;
		public const int SC_UPDATEROOMLIST = S_UPDATE_ROOM_LIST;
		public const int SC_BINGO_ROOM_ROUND_TIME = S_BINGO_ROOM_ROUND_TIME;
		public const int SC_MOVE = S_MOVE;
		public const int SC_OPPONENT_MOVE = S_OPP_MAKE_MOVE;
		public const int SC_YOUR_MOVE = S_YOU_MAKE_MOVE;
		public const int SC_NEW_ROUND = S_NEW_ROUND;
		public const int SC_NEXT_ROUND = S_NEXT_ROUND;
		public const int SC_ROUND_RESULT = S_ROUND_RESULT;
		public const int SC_PERSONAL_ROUND_RESULT = S_PERSONAL_ROUND_RESULT;
		public const int SC_GAME_ABORTED = S_GAME_ABORTED;
		// The server puts the player back into the hall.
		public const int SC_ABORT_ROUND = S_RESET_STATE_TO_FREE;
		// The watched game is over, so the server closes the watch by itself.
		public const int SC_AUTOCLOSE = S_GAME_FINISHED;
		public const int SC_STOP_NEW_ROUND = S_JOIN_STOPPED;
		public const int SC_REMOVE_OPPONENT = S_ROBOT_REPLACED;
		// A practice table is seated and its game starts.
		public const int SC_NEW_OPPONENT = S_GAME_STARTED;
		// The player has left the practice table and is back among the hall's players.
		public const int SC_USERLIST = S_LEAVE_GAME;
		// The player leaves a table that is watched, practised or a tutorial.
		public const int SC_DESNOOP = UI_LEAVE_GAME;
		/// <summary>
		/// MUI_CONTINUE and MUI_CHAT_ACTIVITY below carry the same codes as SC_PLAY_AGAIN (902) and
		/// SC_KEYBOARD (903), so a case on either SC_ name matches those prebuilt messages.
		/// </summary>
		public const int SC_PLAY_AGAIN = UI_CONTINUE;
		public const int SC_KEYBOARD = UI_CHAT_ACTIVITY;
		public const int SC_TUTORIAL_HINT = UI_TUTORIAL_HINT;
		public const int SC_TUTORIAL_PAUSE = UI_TUTORIAL_PAUSE;

		/// <summary>
		/// The ids of the client requests that an Elritec call answers for (SElritecCall's
		/// parentMsgID): a failed call gives each of them its own failure result.
		/// </summary>
		public const int MC_CHECK_VERSION = C_IOS_CHECK_VERSION;
		/// <summary>
		/// These MC_ names are ints, while the MC_ fields from MC_REQ_CHAT_KEY on are prebuilt Msg
		/// objects; the declared type, not the prefix, tells them apart. MC_SSSO_LOGIN, for
		/// example, is the int 372.
		/// </summary>
		public const int MC_CHANGE_USERNAME = C_CHANGE_NAME;
		public const int MC_CREATE_GUEST = C_CREATE_GUEST;
		public const int MC_SSSO_LOGIN = C_FACEBOOK_LOGIN;
		public const int MC_SSSO_REGISTER = C_FACEBOOK_REGISTER;
		public const int MC_REQUEST_CREDENTIALS = C_REQUEST_CREDENTIALS;
		public const int MC_TRIAL_SSSO_CREATE_USER = C_GUEST_REGISTER;
		public const int MC_TRIAL_SSSO_LOGIN = C_INGAME_LOGIN;
		public const int MC_GET_SUGGESTED_ROOM = C_GET_SUGGESTED_ROOM;
		public const int MC_GET_PUSH_ACTIONS = C_GET_PUSH_ACTIONS;
		public const int MC_UPDATE_GIFT_CONSUMPTION = C_CLAIM_GIFT;
		/// <summary>
		/// It has the value 370, the same as C_APPLE_IN_APP_PURCHASE, so a result tagged 370
		/// matches this name and the request code alike.
		/// </summary>
		public const int SI_BANK_DOWNLOAD_VERIFY_RECEIPT_RESULT = C_APPLE_IN_APP_PURCHASE;

		/// <summary>
		/// Each prebuilt message is built from a code alone, once, when Protocol is first used and
		/// before the static constructor body runs. Every reference afterwards gets that one
		/// object.
		/// </summary>
		public static readonly Msg MERR_APPLET_DESTROYED = new Msg(ERR_APPLET_DESTROYED);
		public static readonly Msg MUI_TUTORIAL_HIDE_HINT = new Msg(UI_TUTORIAL_HIDE_HINT);
		public static readonly Msg MUI_CHAT_ACTIVITY = new Msg(UI_CHAT_ACTIVITY);
		public static readonly Msg MUI_WAIT_PLAYERS = new Msg(UI_WAIT_PLAYERS);
		public static readonly Msg MUI_SHOW_3ROBOT_WARNING = new Msg(UI_SHOW_3ROBOT_WARNING);
		public static readonly Msg MUI_CANCEL_PARTNER = new Msg(UI_CANCEL_PARTNER);
		public static readonly Msg MUI_CONTINUE = new Msg(UI_CONTINUE);
		public static readonly Msg MUI_LEAVE_GAME = new Msg(UI_LEAVE_GAME);
		public static readonly Msg MUI_LOGOUT = new Msg(UI_LOGOUT);
		public static readonly Msg MUI_CLOSE_APP = new Msg(UI_CLOSE_APP);
		public static readonly Msg MS_LOST_CONNECTION_TO_BANK = new Msg(S_LOST_CONNECTION_TO_BANK);
		public static readonly Msg MS_RESTORED_CONNECTION_TO_BANK = new Msg(S_RESTORED_CONNECTION_TO_BANK);
		public static readonly Msg MS_ENABLE_BUDDIES_LIST = new Msg(S_ENABLE_BUDDIES_LIST);
		public static readonly Msg MS_DISABLE_BUDDIES_LIST = new Msg(S_DISABLE_BUDDIES_LIST);
		public static readonly Msg MS_GUEST_REMINDER = new Msg(S_GUEST_REMINDER);
		public static readonly Msg MS_STOP_SILENCE = new Msg(S_STOP_SILENCE);
		/// <summary>
		/// The only prebuilt message carrying a value: it pairs S_GAME_FINISHED (124, which is also
		/// SC_AUTOCLOSE) with finish reason 0. Any other finish reason, 1 to 3, needs its own
		/// Msg.Int.
		/// </summary>
		public static readonly Msg.Int MS_GAME_FINISHED = new Msg.Int(S_GAME_FINISHED, GAME_FINISH_REASON_GAME_NORMAL);
		public static readonly Msg MS_GAME_ABORTED = new Msg(S_GAME_ABORTED);
		public static readonly Msg MS_YOU_CANNOT_START_GAME = new Msg(S_YOU_CANNOT_START_GAME);
		public static readonly Msg MS_JOIN_OFFER_ACCEPTED = new Msg(S_JOIN_OFFER_ACCEPTED);
		public static readonly Msg MS_INVITE_FAILED = new Msg(S_INVITE_FAILED);
		public static readonly Msg MS_KICKED_OUT = new Msg(S_KICKED_OUT);
		public static readonly Msg MS_JOIN_STOPPED = new Msg(S_JOIN_STOPPED);
		public static readonly Msg MS_GUEST_GAME_LIMIT = new Msg(S_GUEST_GAME_LIMIT);
		public static readonly Msg MS_DATABASE_IS_UNAVAILABLE = new Msg(S_DATABASE_IS_UNAVAILABLE);
		public static readonly Msg MS_REMOVE_ALL_BUDDIES = new Msg(S_REMOVE_ALL_BUDDIES);
		/// <summary>
		/// Its code is 217, the value SC_ABORT_ROUND matches, so a case on that name handles this
		/// prebuilt message.
		/// </summary>
		public static readonly Msg MS_RESET_STATE_TO_FREE = new Msg(S_RESET_STATE_TO_FREE);
		/// <summary>
		/// Its code is 156, which SC_REQ_PARAMS names, so this prebuilt message reaches the same
		/// case as a server query for the login.
		/// </summary>
		public static readonly Msg MS_QUERY_LOGIN = new Msg(S_QUERY_LOGIN);
		public static readonly Msg MS_END_PARAMS = new Msg(S_END_PARAMS);
		public static readonly Msg MS_GAME_CREATE_TIMEOUT_CREATOR = new Msg(S_GAME_CREATE_TIMEOUT_CREATOR);
		public static readonly Msg MS_GAME_IS_UNRATED = new Msg(S_GAME_IS_UNRATED);
		/// <summary>
		/// Its code is 162, the value of SC_USERLIST, so this prebuilt message and that state case
		/// refer to the same number.
		/// </summary>
		public static readonly Msg MS_LEAVE_GAME = new Msg(S_LEAVE_GAME);
		public static readonly Msg MS_JOIN_NEED_APPROVAL = new Msg(S_JOIN_NEED_APPROVAL);
		/// <summary>
		/// From here on, the prebuilt messages use client request codes (300 and up) rather than
		/// the server codes of the MS_ fields above.
		/// </summary>
		public static readonly Msg MC_REQ_CHAT_KEY = new Msg(C_REQ_CHAT_KEY);
		public static readonly Msg MC_LEAVE_GAME = new Msg(C_LEAVE_GAME);
		public static readonly Msg MC_READY = new Msg(C_READY);
		public static readonly Msg MC_STOP_IGNORE_ALL = new Msg(C_STOP_IGNORE_ALL);
		public static readonly Msg MC_JOIN_WITHDRAW = new Msg(C_JOIN_WITHDRAW);
		public static readonly Msg MC_START_PRACTISING = new Msg(C_START_PRACTISING);
		public static readonly Msg MC_LOADED = new Msg(C_LOADED);
		public static readonly Msg MC_STOP_PRACTISING = new Msg(C_STOP_PRACTISING);
		public static readonly Msg MC_NEXT_ROUND = new Msg(C_NEXT_ROUND);
		public static readonly Msg MC_SHOW_CHAT_SELECTOR = new Msg(C_SHOW_CHAT_SELECTOR);
		public static readonly Msg MC_WAIT = new Msg(C_WAIT);
		public static readonly Msg MC_CLAIM_WIN = new Msg(C_CLAIM_WIN);
		public static readonly Msg MC_DESNOOP = new Msg(C_DESNOOP);
		public static readonly Msg MC_SET_THEME = new Msg(C_SET_THEME);
		public static readonly Msg MC_QUIT = new Msg(C_QUIT);
		public static readonly Msg MC_REQ_BANK_BALANCE = new Msg(C_REQ_BANK_BALANCE);
		/// <summary>
		/// This is the last prebuilt message. The code-to-name table that follows pairs each listed
		/// code, boxed in column 0, with its name in column 1. Some codes have no row, for example
		/// S_CLUB_GP_TIER_INFO, UI_CHANGE_ROOM and all telnet commands, so a search of the table
		/// for them finds nothing.
		/// </summary>
		public static readonly Msg MC_PAUSE_AWSMA_SESSION = new Msg(C_PAUSE_AWSMA_SESSION);

		// Message code to name table
		public static readonly object[,] consts = new object[,] 
		{
			{ S_PING, "S_PING" },
			{ S_QUERY_LOGIN,"S_QUERY_LOGIN" },
			{ S_LOGIN_FAILED,"S_LOGIN_FAILED" },
			{ S_LOGIN_OK,"S_LOGIN_OK" },
			{ S_LOADED,"S_LOADED" },
			{ S_VERSION,"S_VERSION" },
			{ S_PARAM,"S_PARAM" },
			{ S_END_PARAMS,"S_END_PARAMS" },
			{ S_PARAMS,"S_PARAMS" },
			{ S_STATISTICS,"S_STATISTICS" },
			{ S_SHUTDOWN_IN,"S_SHUTDOWN_IN" },
			{ S_DISABLE_BUDDIES_LIST,"S_DISABLE_BUDDIES_LIST" },
			{ S_ENABLE_BUDDIES_LIST,"S_ENABLE_BUDDIES_LIST" },
			{ S_PUNISH,"S_PUNISH" },
			{ S_UPDATE_BUDDY,"S_UPDATE_BUDDY" },
			{ S_NO_SUCH_PLAYER,"S_NO_SUCH_PLAYER" },
			{ S_KICKED_OUT,"S_KICKED_OUT" },
			{ S_CHANGE_USER_NAME,"S_CHANGE_USER_NAME" },
			{ S_GAME_STARTED, "S_GAME_STARTED"},
			{ S_START_GAME_FAILED,"S_START_GAME_FAILED" },
			{ S_GAME_ABORTED,"S_GAME_ABORTED" },
			{ S_GAME_FINISHED,"S_GAME_FINISHED" },
			{ S_GAME_IS_UNRATED,"S_GAME_IS_UNRATED" },
			{ S_VOTE_RESULT, "S_VOTE_RESULT"},
			{ S_YOU_CANNOT_START_GAME, "S_YOU_CANNOT_START_GAME"},
			{ S_BANNED_2, "S_BANNED_2"},
			{ S_SILENCED_2, "S_SILENCED_2"},
			{ S_IS_EXIST_PLAYER, "S_IS_EXIST_PLAYER"},
			{ S_IS_PLAYER_ONLINE, "S_IS_PLAYER_ONLINE"},
			{ S_GUEST_REMINDER, "S_GUEST_REMINDER"},
			{ S_INFO_MESSAGE, "S_INFO_MESSAGE"},
			{ S_JOIN_OFFER,"S_JOIN_OFFER" },
			{ S_JOIN_OFFER_WITHDRAWN,"S_JOIN_OFFER_WITHDRAWN" },
			{ S_JOIN_OFFER_ACCEPTED,"S_JOIN_OFFER_ACCEPTED" },
			{ S_JOIN_OFFER_DECLINED,"S_JOIN_OFFER_DECLINED" },
			{ S_PAY_TRANSACTION,"S_PAY_TRANSACTION" },
			{ S_JOIN_FAILED,"S_JOIN_FAILED" },
			{ S_NEXT_ROUND,"S_NEXT_ROUND" },
			{ S_REPAY_TRANSACTION,"S_REPAY_TRANSACTION" },
			{ S_ACK_CHAT_KEY,"S_ACK_CHAT_KEY" },
			{ S_CHECK_NAME,"S_CHECK_NAME" },
			{ S_INVITE_FAILED, "S_INVITE_FAILED" },
			{ S_OPP_TIMEDOUT, "S_OPP_TIMEDOUT"},
			{ S_ADD_PLAYER,"S_ADD_PLAYER" },
			{ S_LEAVE_GAME, "S_LEAVE_GAME"},
			{ S_REMOVE_PLAYER,"S_REMOVE_PLAYER" },
			{ S_ADD_GAME,"S_ADD_GAME" },
			{ S_REMOVE_GAME,"S_REMOVE_GAME" },
			{ S_LOST_CONNECTION_TO_BANK, "S_LOST_CONNECTION_TO_BANK"},
			{ S_RESTORED_CONNECTION_TO_BANK, "S_RESTORED_CONNECTION_TO_BANK"},
			{ S_REQ_JS_CALL,"S_REQ_JS_CALL" },
			{ S_UPDATE_PLAYER_RATING, "S_UPDATE_PLAYER_RATING"},
			{ S_UPDATE_PLAYER_STATUS, "S_UPDATE_PLAYER_STATUS"},
			{ S_UPDATE_PLAYER_SHOWCASE, "S_UPDATE_PLAYER_SHOWCASE"},
			{ S_UPDATE_PLAYER_STATUS_MSG, "S_UPDATE_PLAYER_STATUS_MSG"},
			{ S_UPDATE_PLAYER_GAME, "S_UPDATE_PLAYER_GAME"},
			{ S_UPDATE_PLAYER_VIP_STATUS, "S_UPDATE_PLAYER_VIP_STATUS"},
			{ S_UPDATE_GAME,"S_UPDATE_GAME" },
			{ S_IGNORE,"S_IGNORE" },
			{ S_SNOOP_OK,"S_SNOOP_OK" },
			{ S_SNOOP_FAILED,"S_SNOOP_FAILED" },
			{ S_ADD_BUDDY,"S_ADD_BUDDY" },
			{ S_KICKED,"S_KICKED" },
			{ S_PLAYER_KICKED,"S_PLAYER_KICKED" },
			{ S_BANNED,"S_BANNED" },
			{ S_PLAYER_BANNED,"S_PLAYER_BANNED" },
			{ S_WARNED, "S_WARNED"},
			{ S_STOP_SILENCE, "S_STOP_SILENCE"},
			{ S_PLAYER_REPORTED, "S_PLAYER_REPORTED"},
			{ S_JOIN_SUCCESSFUL, "S_JOIN_SUCCESSFUL"},
			{ S_JOIN_SUCCESSFUL2, "S_JOIN_SUCCESSFUL2"},
			{ S_JOIN_ACCEPT, "S_JOIN_ACCEPT"}, 
			{ S_JOIN_NEED_APPROVAL, "S_JOIN_NEED_APPROVAL"},
			{ S_JOIN_MAKE_APPROVAL, "S_JOIN_MAKE_APPROVAL"},
			{ S_JOIN_WITHDRAWN, "S_JOIN_WITHDRAWN"},
			{ S_CREATOR, "S_CREATOR"},
			{ S_CURRENT_POSITION, "S_CURRENT_POSITION"},
			{ S_ROBOT_REPLACED, "S_ROBOT_REPLACED"},
			{ S_JOIN_STOPPED,"S_JOIN_STOPPED" },
			{ S_GAME_CREATED, "S_GAME_CREATED"},
			{ S_ROUND_RESULT,"S_ROUND_RESULT" },
			{ S_NEW_ROUND, "S_NEW_ROUND"},
			{ S_YOU_MAKE_MOVE,"S_YOU_MAKE_MOVE" },
			{ S_OPP_MAKE_MOVE,"S_OPP_MAKE_MOVE" },
			{ S_MOVE, "S_MOVE"},
			{ S_WAITING_FOR_BANK_ANSWER, "S_WAITING_FOR_BANK_ANSWER"},
			{ S_GUEST_GAME_LIMIT, "S_GUEST_GAME_LIMIT"},
			{ S_REMOVE_BUDDY, "S_REMOVE_BUDDY"},
			{ S_DENIED_ADDING_BUDDY, "S_DENIED_ADDING_BUDDY"},
			{ S_DENIED_IGNORE, "S_DENIED_IGNORE"},
			{ S_CHANGE_USER_ID, "S_CHANGE_USER_ID"},
			{ S_STOP_IGNORE_ALL, "S_STOP_IGNORE_ALL"},
			{ S_SAVINGS_BALANCE, "S_SAVINGS_BALANCE"},
			{ S_GAME_CREATE_TIMEOUT, "S_GAME_CREATE_TIMEOUT"},
			{ S_GAME_CREATE_TIMEOUT_CREATOR, "S_GAME_CREATE_TIMEOUT_CREATOR"},
			{ S_REMOVE_ALL_BUDDIES, "S_REMOVE_ALL_BUDDIES"},
			{ S_ADD_SUSPECT, "S_ADD_SUSPECT"},
			{ S_REMOVE_SUSPECT, "S_REMOVE_SUSPECT"},
			{ S_GUEST_REGISTER_RESULT, "S_GUEST_REGISTER_RESULT" },
			{ S_SUSPECT_ALIASES, "S_SUSPECT_ALIASES"},
			{ S_SUSPECT_DATA, "S_SUSPECT_DATA"},
			{ S_SHOW_CHAT_SELECTOR, "S_SHOW_CHAT_SELECTOR"},
			{ S_UPDATE_IMAIL, "S_UPDATE_IMAIL"},
			{ S_ADD_IMAIL, "S_ADD_IMAIL"},
			{ S_INGAME_LOGIN_RESULT, "S_INGAME_LOGIN_RESULT"},
			{ S_GET_SHARED_GIFT, "S_GET_SHARED_GIFT"},
			{ S_ACHIEV_UNLOCKED, "S_ACHIEV_UNLOCKED"},
			{ S_ACHIEV_UNLOCKED_ACC, "S_ACHIEV_UNLOCKED_ACC"},
			{ S_UPDATE_PLAYER_SHOWCASE_ACC, "S_UPDATE_PLAYER_SHOWCASE_ACC"},
			{ S_PLAYER_LIST, "S_PLAYER_LIST"},
			{ S_VOUCHERS, "S_VOUCHERS"},
			{ S_ADD_ACHIEVS, "S_ADD_ACHIEVS"},
			{ S_ACHIEVEMENT_INFO_PACK, "S_ACHIEVEMENT_INFO_PACK"},
			{ S_REQ_JAVACONSOLE, "S_REQ_JAVACONSOLE"},
			{ S_DATABASE_IS_UNAVAILABLE, "S_DATABASE_IS_UNAVAILABLE"},
			{ S_UPDATE_PLAYERS, "S_UPDATE_PLAYERS"},
			{ S_ACHIEVEMENT_INFO, "S_ACHIEVEMENT_INFO"},
			{ S_BUY_MARKET_ITEM, "S_BUY_MARKET_ITEM"},
			{ S_BUY_MARKET_ITEM_FAILED, "S_BUY_MARKET_ITEM_FAILED"},
			{ S_ADD_BUDDY_FAILED, "S_ADD_BUDDY_FAILED"},
			{ S_ACK_ABUSE_REPORT_INFO, "S_ACK_ABUSE_REPORT_INFO"},
			{ S_LOGOUT, "S_LOGOUT"},
			{ S_SHARE_PURCHASE, "S_SHARE_PURCHASE"},
			{ S_ACK_SERVER_INFO, "S_ACK_SERVER_INFO"},
			{ S_CALL_JS, "S_CALL_JS"},
			{ S_NOT_ENOUGH_PLAYMONEY, "S_NOT_ENOUGH_PLAYMONEY"},
			{ S_ACHIEV_PROGRESS, "S_ACHIEV_PROGRESS"},
			{ S_TRANSFER_FAILED, "S_TRANSFER_FAILED"},
			{ S_LINKDEAD_NOTIFY, "S_LINKDEAD_NOTIFY"},
			{ S_PONG, "S_PONG"},
			{ S_PLZ_DIE, "S_PLZ_DIE"},
			{ S_SHARE_THAT_I_WON, "S_SHARE_THAT_I_WON"},
			{ S_GRATS, "S_GRATS"},
			{ S_CONNECTION_PROBLEM, "S_CONNECTION_PROBLEM"},
			{ S_RESTORE_GAME, "S_RESTORE_GAME"},
			{ S_KICK_VOTE, "S_KICK_VOTE"},
			{ S_CONNECTION_PROBLEM_NOTIFY, "S_CONNECTION_PROBLEM_NOTIFY"},
			{ S_GIFTS, "S_GIFTS"},
			{ S_RESUME_GAME, "S_RESUME_GAME"},
			{ S_PERSONAL_ROUND_RESULT,"S_PERSONAL_ROUND_RESULT" },
			{ S_WALLET_GAMES_AND_MARKET, "S_WALLET_GAMES_AND_MARKET"},
			{ S_WALLET_DEPOSITS, "S_WALLET_DEPOSITS"},
			{ S_WALLET_ADMIN_ACTIONS, "S_WALLET_ADMIN_ACTIONS"},
			{ S_WALLET_GIFTS, "S_WALLET_GIFTS"},
			{ S_WALLET_PENDING, "S_WALLET_PENDING"},
			{ S_APPLE_IN_APP_PURCHASE_RESULT, "S_APPLE_IN_APP_PURCHASE_RESULT"},
			{ S_ACK_BAN, "S_ACK_BAN"},
			{ S_COMPRESSED_MSG, "S_COMPRESSED_MSG"},
			{ S_BUDDY_LIST, "S_BUDDY_LIST"},
			{ S_SSO_LOGIN_RESULT, "S_SSO_LOGIN_RESULT"},
			{ S_SSO_REGISTER_RESULT, "S_SSO_REGISTER_RESULT"},
			{ S_AUTH_TOKEN, "S_AUTH_TOKEN"},
			{ S_REQUEST_CREDENTIALS_RESULT, "S_REQUEST_CREDENTIALS_RESULT"},
			{ S_RECONNECTED_NOTIFY, "S_RECONNECTED_NOTIFY"},
			{ S_ELRITEC_CALL, "S_ELRITEC_CALL"},
			{ S_FB_GIFT_REQUEST, "S_FB_GIFT_REQUEST"},
			{ S_UPDATE_PLAYER_AVATAR, "S_UPDATE_PLAYER_AVATAR"},
			{ S_THEME_LIST, "S_THEME_LIST"},
			{ S_UPDATE_ROOM_LIST, "S_UPDATE_ROOM_LIST"},
			{ S_COLLECTION_INFO_PACK, "S_COLLECTION_INFO_PACK"},
			{ S_INVENTORY, "S_INVENTORY"},
			{ S_ADD_COLLECTABLE_COMPONENT, "S_ADD_COLLECTABLE_COMPONENT"},
			{ S_ADD_GAME_ITEM, "S_ADD_GAME_ITEM"},
			{ S_ADD_COLLECTION, "S_ADD_COLLECTION"},
			{ S_COLLECTABLE_COMPONENT_NOTIFY, "S_COLLECTABLE_COMPONENT_NOTIFY"},
			{ S_LEVEL_LIST, "S_LEVEL_LIST"},
			{ S_WINNINGS, "S_WINNINGS"},
			{ S_UNQUEUE, "S_UNQUEUE"},
			{ S_BINGO_ROOM_ROUND_TIME, "S_BINGO_ROOM_ROUND_TIME"},
			{ S_GAME_FINISHED_NOTIFY, "S_GAME_FINISHED_NOTIFY"},
			{ S_POST_ROUND_RESULT, "S_POST_ROUND_RESULT"},
			
			{ C_PONG, "C_PONG"},
			{ C_LOGIN, "C_LOGIN"},
			{ C_LOADED, "C_LOADED"},
			{ C_QUERY_PARAMS, "C_QUERY_PARAMS"},
			{ C_STATISTICS, "C_STATISTICS"},
			{ C_PUNISH, "C_PUNISH"},
			{ C_CLOSE_CONNECTION, "C_CLOSE_CONNECTION"},
			{ C_SET_PARTNER, "C_SET_PARTNER"},
			{ C_START_GAME, "C_START_GAME"},
			{ C_LEAVE_GAME, "C_LEAVE_GAME"},
			{ C_WAIT, "C_WAIT"},
			{ C_BUDDY_STATISTICS, "C_BUDDY_STATISTICS"},
			{ C_IS_EXIST_PLAYER, "C_IS_EXIST_PLAYER"},
			{ C_IS_PLAYER_ONLINE, "C_IS_PLAYER_ONLINE"},
			{ C_QUIT, "C_QUIT"},
			{ C_CHANGE_ROOM, "C_CHANGE_ROOM"},
			{ C_CHANGE_GAME, "C_CHANGE_GAME"},
			{ C_JOIN_OFFER, "C_JOIN_OFFER"},
			{ C_ACCEPT_JOIN_OFFER, "C_ACCEPT_JOIN_OFFER"},
			{ C_WITHDRAW_JOIN_OFFER, "C_WITHDRAW_JOIN_OFFER"},
			{ C_KICK_OUT, "C_KICK_OUT"},
			{ C_PAY_TRANSACTION, "C_PAY_TRANSACTION"},
			{ C_NEXT_ROUND, "C_NEXT_ROUND"},
			{ C_READY, "C_READY"},
			{ C_CHECK_NAME, "C_CHECK_NAME"},
			{ C_CREATE_GAME, "C_CREATE_GAME"},
			{ C_CLAIM_WIN, "C_CLAIM_WIN"},
			{ C_IGNORE, "C_IGNORE"},
			{ C_BUG_REPORT, "C_BUG_REPORT"},
			{ C_IGNORE_GUESTS, "C_IGNORE_GUESTS"},
			{ C_SNOOP, "C_SNOOP"},
			{ C_DESNOOP, "C_DESNOOP"},
			{ C_SNOOP_WITH, "C_SNOOP_WITH"},
			{ C_START_PRACTISING, "C_START_PRACTISING"},
			{ C_STOP_PRACTISING, "C_STOP_PRACTISING"},
			{ C_STOP_IGNORE_ALL, "C_STOP_IGNORE_ALL"},
			{ C_REMOVE_BUDDY, "C_REMOVE_BUDDY"},
			{ C_REQ_BAN, "C_REQ_BAN"},
			{ C_ADD_BUDDY, "C_ADD_BUDDY"},
			{ C_REQ_CHAT_KEY, "C_REQ_CHAT_KEY"},
			{ C_REPORT, "C_REPORT"},
			{ C_JOIN_ACCEPT, "C_JOIN_ACCEPT"},
			{ C_JOIN_DECLINE, "C_JOIN_DECLINE"},
			{ C_JOIN_NOT_AVAILABLE, "C_JOIN_NOT_AVAILABLE"},
			{ C_JOIN_WITHDRAW, "C_JOIN_WITHDRAW"},
			{ C_REPLACE_ROBOT, "C_REPLACE_ROBOT"},
			{ C_STOP_JOIN, "C_STOP_JOIN"},
			{ C_JOIN, "C_JOIN"},
			{ C_MOVE, "C_MOVE"},
			{ C_JOIN_PAID, "C_JOIN_PAID"},
			{ C_REQ_BANK_BALANCE, "C_REQ_BANK_BALANCE"},
			{ C_SET_PLAY_BALANCE, "C_SET_PLAY_BALANCE"},
			{ C_PERSONAL_STATUS, "C_PERSONAL_STATUS"},
			{ C_REMOVE_ALL_BUDDIES, "C_REMOVE_ALL_BUDDIES"},
			{ C_SET_USER_VALUE, "C_SET_USER_VALUE"},
			{ C_GAME_SETTINGS, "C_GAME_SETTINGS"},
			{ C_UNREADY, "C_UNREADY"},
			{ C_GUEST_REGISTER, "C_GUEST_REGISTER"},
			{ C_ADD_SUSPECT, "C_ADD_SUSPECT"},
			{ C_REMOVE_SUSPECT, "C_REMOVE_SUSPECT"},
			{ C_SUSPECT_ALIASES, "C_SUSPECT_ALIASES"},
			{ C_REQ_SUSPECT_DATA, "C_REQ_SUSPECT_DATA"},
			{ C_SHOW_CHAT_SELECTOR, "C_SHOW_CHAT_SELECTOR"},
			{ C_INGAME_LOGIN, "C_INGAME_LOGIN"},
			{ C_PERSONAL_STATUS_MSG, "C_PERSONAL_STATUS_MSG"},
			{ C_REQ_ACHIEVS, "C_REQ_ACHIEVS"},
			{ C_PUBLISH_BUTTON_PRESSED, "C_PUBLISH_BUTTON_PRESSED"},
			{ C_REQ_JAVACONSOLE, "C_REQ_JAVACONSOLE"},
			{ C_SET_SHOWCASE, "C_SET_SHOWCASE"},
			{ C_BUY_MARKET_ITEM, "C_BUY_MARKET_ITEM"}, 
			{ C_REQ_ABUSE_REPORT_INFO, "C_REQ_ABUSE_REPORT_INFO"},
			{ C_LOGIN, "C_LOGIN"},
			{ C_SHARE_PURCHASE, "C_SHARE_PURCHASE"},
			{ C_ACK_ADD_BUDDY, "C_ACK_ADD_BUDDY"},
			{ C_REQ_SERVER_INFO, "C_REQ_SERVER_INFO"},
			{ C_IMPORT_BUDDIES, "C_IMPORT_BUDDIES"},
			{ C_CLAIM_GIFT, "C_CLAIM_GIFT"},
			{ C_MARK_IMAIL_AS_READ, "C_MARK_IMAIL_AS_READ"},
			{ C_CANCEL_AUTHORIZATION_REQUEST, "C_CANCEL_AUTHORIZATION_REQUEST"},
			{ C_LOGOUT, "C_LOGOUT"},
			{ C_UI_STATISTICS, "C_UI_STATISTICS"},
			{ C_SUSPEND_PLAYER, "C_SUSPEND_PLAYER"},
			{ C_RESUME_PLAYER, "C_RESUME_PLAYER"},
			{ C_SWITCH_POS, "C_SWITCH_POS"},
			{ C_PING, "C_PING"},
			{ C_GRATS, "C_GRATS"},
			{ C_KICK_VOTE, "C_KICK_VOTE"},
			{ C_CONTINUE_LOADING, "C_CONTINUE_LOADING"},
			{ C_REQ_WALLET_DATA, "C_REQ_WALLET_DATA"},
			{ C_APPLE_IN_APP_PURCHASE, "C_APPLE_IN_APP_PURCHASE"},
			{ C_BUY_PERKS, "C_BUY_PERKS"},
			{ C_PERK_MASK, "C_PERK_MASK"},
			{ C_FACEBOOK_LOGIN, "C_FACEBOOK_LOGIN"},
			{ C_FACEBOOK_REGISTER, "C_FACEBOOK_REGISTER"},
			{ C_REQUEST_CREDENTIALS, "C_REQUEST_CREDENTIALS"},
			{ C_GET_USER_DATA, "C_GET_USER_DATA"},
			{ C_SET_USER_DATA, "C_SET_USER_DATA"},
			{ C_SPEED_TEST_LOGIN, "C_SPEED_TEST_LOGIN"},
			{ C_SPEED_TEST_REQUEST, "C_SPEED_TEST_REQUEST"},
			{ C_SPEED_TEST_NEXT, "C_SPEED_TEST_NEXT"},
			{ C_FORCE_LOGOUT, "C_FORCE_LOGOUT"},
			{ C_IOS_CHECK_VERSION, "C_IOS_CHECK_VERSION"},
			{ C_CHANGE_NAME, "C_CHANGE_NAME"},
			{ C_CREATE_GUEST, "C_CREATE_GUEST"}, 
			{ C_REGISTER_FINISH, "C_REGISTER_FINISH"},
			{ C_FB_GIFT_REQUEST, "C_FB_GIFT_REQUEST"},
			{ C_FB_ACCEPT_GIFT_REQUEST, "C_FB_ACCEPT_GIFT_REQUEST"},
			{ C_BUY_ENERGY, "C_BUY_ENERGY"},
			{ C_BUY_GEMS, "C_BUY_GEMS"},
			{ C_BUY_TOKENS, "C_BUY_TOKENS"},
			{ C_BUY_COLLECTABLE_COMPONENT, "C_BUY_COLLECTABLE_COMPONENT"},
			{ C_BUY_GAME_ITEM, "C_BUY_GAME_ITEM"},
			{ C_CLAIM_COLLECTION, "C_CLAIM_COLLECTION"},
			{ C_SET_THEME, "C_SET_THEME"},
			{ C_ACTIVATE_GAME_ITEM, "C_ACTIVATE_GAME_ITEM"},
			{ C_GET_SHOP_DATA, "C_GET_SHOP_DATA"},
			{ C_ENQUEUE, "C_ENQUEUE"},
			{ C_UNQUEUE, "C_UNQUEUE"},
			{ C_ANDROID_IN_APP_PURCHASE, "C_ANDROID_IN_APP_PURCHASE"},
			{ C_SAMSUNG_IN_APP_PURCHASE, "C_SAMSUNG_IN_APP_PURCHASE"},
			{ C_SET_IP_ADDRESS, "C_SET_IP_ADDRESS"},
			{ C_SET_MAX_PLAYERS_IN_GAME, "C_SET_MAX_PLAYERS_IN_GAME"},
			{ C_HOME, "C_HOME"},
			{ C_GET_SUGGESTED_ROOM, "C_GET_SUGGESTED_ROOM"},
			{ C_FB_SHARE, "C_FB_SHARE"},
			{ C_UPDATE_PARSE_INSTALLATION, "C_UPDATE_PARSE_INSTALLATION"},
			{ C_GET_PUSH_ACTIONS, "C_GET_PUSH_ACTIONS"},
			{ C_MOBILE_PAYMENT_DEBUG_DATA, "C_MOBILE_PAYMENT_DEBUG_DATA"},
			{ C_APPLINK_DATA, "C_APPLINK_DATA"},
			{C_PAUSE_AWSMA_SESSION, "C_PAUSE_AWSMA_SESSION"},
			{C_UPDATE_AWSMA_SESSION, "C_UPDATE_AWSMA_SESSION"},

			{ UI_INVITE,"UI_INVITE" },
			{ UI_LEAVE_GAME,"UI_LEAVE_GAME" },
			{ UI_CONTINUE,"UI_CONTINUE" },
			{ UI_CHAT_ACTIVITY, "UI_CHAT_ACTIVITY"},
			{ UI_CANCEL_PARTNER, "UI_CANCEL_PARTNER"},
			{ UI_WAIT_PLAYERS, "UI_WAIT_PLAYERS"},
			{ UI_CHANGE_GAME,"UI_CHANGE_GAME" },
			{ UI_SHOW_3ROBOT_WARNING, "UI_SHOW_3ROBOT_WARNING"},
			{ UI_PRACTICE, "UI_PRACTICE"},
			{ UI_START_TUTORIAL, "UI_START_TUTORIAL"},
			{ UI_TUTORIAL_CONFIRM, "UI_TUTORIAL_CONFIRM"},
			{ UI_TUTORIAL_HINT, "UI_TUTORIAL_HINT"},
			{ UI_TUTORIAL_HIDE_HINT, "UI_TUTORIAL_HIDE_HINT"},
			{ UI_TUTORIAL_PAUSE, "UI_TUTORIAL_PAUSE"},
			{ UI_LOGOUT, "UI_LOGOUT"},
			{ UI_CLOSE_APP, "UI_CLOSE_APP"},
			{ UI_JOIN, "UI_JOIN"},

			{ ERR_DISCONNECTED, "ERR_DISCONNECTED"},
			{ ERR_APPLET_DESTROYED, "ERR_APPLET_DESTROYED"}
		};

		/// <summary>
		/// Runs once, before Protocol is first used, and after every static field initializer
		/// above, including the Msg objects and the consts table. The consts need no initializing.
		/// If anything here throws, the runtime reports TypeInitializationException, and every
		/// later use of Protocol fails the same way.
		/// </summary>
		static Protocol()
		{
			// GAME_VERSION has 26 characters, so the call is Substring(26 − 5, 4) = Substring(21,
			// 4), which takes "5967" and leaves out the trailing "a". TryParse succeeds, and
			// BUILD_NUMBER becomes 5967.
			if (!int.TryParse(GAME_VERSION.Substring(GAME_VERSION.Length - 5, 4), out BUILD_NUMBER))
			{
				// TryParse puts 0 into its out argument when it fails; this line overwrites that
				// 0, so a failed parse shows as -1 instead of 0.
				BUILD_NUMBER = -1;
			}
		}
	}
}
