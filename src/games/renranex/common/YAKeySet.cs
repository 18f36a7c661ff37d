/*
 * Holds the fixed string keys, a few ready default values and three index numbers that the rest of
 * the game uses to look up labels, fonts, colors, sounds, timings and configuration switches.
 * Every member is a public const on one sealed class, so nothing here holds state or changes at
 * run time, and callers read each member through the type name. Most string constants carry their
 * own name as their value, so whatever table the key is matched against must hold exactly that
 * text. A few members are values rather than keys: the space-separated payout splits, the sound
 * file names and the int and bool party-mode defaults.
 */
namespace games.renranex.common {
/// <summary>
/// Because every member is const, the C# compiler copies each value into the code that reads it, so
/// a changed value reaches another assembly only after that assembly is rebuilt too. The class
/// declares no constructor, so C# supplies a public parameterless one, but an instance has no
/// members of its own to use.
/// </summary>
public sealed class YAKeySet {


	/// <summary>
	/// The string value, not the C# name, is what a lookup sees: renaming a constant leaves its key
	/// unchanged, while editing the quoted text changes the key for every caller.
	/// </summary>
	public const string LB_NEW_ROUND           = "LB_NEW_ROUND";
	public const string LB_ROUND_ENDS          = "LB_ROUND_ENDS";
	public const string LB_MESSAGE_PANEL_TITLE = "LB_MESSAGE_PANEL_TITLE";
	public const string LB_RATING              = "LB_RATING";
	public const string LB_SCORE               = "LB_SCORE";
	/// <summary>
	/// LB_SCORE and LB_SCORES are two separate keys that differ only by the final S, so choosing
	/// one for the other gives a different entry, not an error.
	/// </summary>
	public const string LB_SCORES              = "LB_SCORES";
	public const string LB_STATISTIC           = "LB_STATISTIC";
	public const string LB_LEAVE_GAME          = "LB_LEAVE_GAME";
	public const string LB_NEXT_ROUND          = "LB_NEXT_ROUND";
	public const string LB_POINTS              = "LB_POINTS";
	

	/// <summary>
	/// LB_PLACE_ ends in an underscore and is the common start of the ten keys below. Appending a
	/// number gives one of them, for example LB_PLACE_ plus 3 gives "LB_PLACE_3". Only 1 to 10
	/// match a declared constant, so 0 or 11 would give a string with no constant here.
	/// </summary>
	public const string LB_PLACE_      				= "LB_PLACE_";
	/// <summary>
	/// The numbered place keys run from 1 to 10 with no gaps. The ten chat keys for 1st to 10th and
	/// the ten-entry payout split further down give the same count of places.
	/// </summary>
	public const string LB_PLACE_1 				    = "LB_PLACE_1";
	public const string LB_PLACE_2 					= "LB_PLACE_2";
	public const string LB_PLACE_3 					= "LB_PLACE_3";
	public const string LB_PLACE_4 					= "LB_PLACE_4";
	public const string LB_PLACE_5					= "LB_PLACE_5";
	public const string LB_PLACE_6					= "LB_PLACE_6";
	public const string LB_PLACE_7					= "LB_PLACE_7";
	public const string LB_PLACE_8					= "LB_PLACE_8";
	public const string LB_PLACE_9					= "LB_PLACE_9";
	public const string LB_PLACE_10					= "LB_PLACE_10";

	// Statistics labels
	
	public const string LB_JOIN_PRICE 										= "LB_JOIN_PRICE";
	/// <summary>
	/// Keys for the statistics labels. Where a number follows RENRANEX, it is part of the key
	/// text, and only the numbers listed here have keys.
	/// </summary>
	public const string LB_STAT_RENRANEX_RENRANEX 						= "LB_STAT_RENRANEX_RENRANEX";
	/// <summary>
	/// Each of these five keys differs from the others only by the digit between the two RENRANEX
	/// parts, which runs from 1 to 5.
	/// </summary>
	public const string LB_STAT_RENRANEX_1_RENRANEX_NORMAL 				= "LB_STAT_RENRANEX_1_RENRANEX_NORMAL";
	public const string LB_STAT_RENRANEX_2_RENRANEX_NORMAL 				= "LB_STAT_RENRANEX_2_RENRANEX_NORMAL";
	public const string LB_STAT_RENRANEX_3_RENRANEX_NORMAL 				= "LB_STAT_RENRANEX_3_RENRANEX_NORMAL";
	public const string LB_STAT_RENRANEX_4_RENRANEX_NORMAL 				= "LB_STAT_RENRANEX_4_RENRANEX_NORMAL";
	public const string LB_STAT_RENRANEX_5_RENRANEX_NORMAL 				= "LB_STAT_RENRANEX_5_RENRANEX_NORMAL";

	/// <summary>
	/// These nine keys spell the mode suffix TRIPPLE, while the MAX_SCORE, BOTTOM_COMPLETE,
	/// CARD_COMPLETE, GAMES_PLAYED, GAMES_WON and MAX_NUMBER keys below spell it TRIPLE. A key put
	/// together from parts has to use the exact spelling of the constant it is meant to match. The
	/// digits here are 1 to 6, then 9, 11 and 13.
	/// </summary>
	public const string LB_STAT_RENRANEX_1_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_1_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_2_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_2_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_3_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_3_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_4_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_4_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_5_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_5_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_6_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_6_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_9_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_9_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_11_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_11_RENRANEX_TRIPPLE";
	public const string LB_STAT_RENRANEX_13_RENRANEX_TRIPPLE 				= "LB_STAT_RENRANEX_13_RENRANEX_TRIPPLE";
	/// <summary>
	/// Unlike the numbered keys above, these statistic keys carry no mode suffix. Each one is a
	/// single fixed key.
	/// </summary>
	public const string LB_STAT_RENRANEX_UPPER_BONUS_CLAIMED_COUNT 		= "LB_STAT_RENRANEX_UPPER_BONUS_CLAIMED_COUNT";
	public const string LB_STAT_RENRANEX_STRIKES_COUNT 					= "LB_STAT_RENRANEX_STRIKES_COUNT";
	public const string LB_STAT_RENRANEX_SCORES_300_NORMAL 				= "LB_STAT_RENRANEX_SCORES_300_NORMAL";
	public const string LB_STAT_RENRANEX_SCORES_800_TRIPPLE 				= "LB_STAT_RENRANEX_SCORES_800_TRIPPLE";
	public const string LB_STAT_RENRANEX_HIGHEST_CHANCE_COUNT 				= "LB_STAT_RENRANEX_HIGHEST_CHANCE_COUNT";
	/// <summary>
	/// The MAX_SCORE keys come as a RENRANEX and TRIPLE pair followed by BOTTOM and TOP, which
	/// carry no mode suffix.
	/// </summary>
	public const string LB_STAT_RENRANEX_MAX_SCORE_RENRANEX 				= "LB_STAT_RENRANEX_MAX_SCORE_RENRANEX";
	public const string LB_STAT_RENRANEX_MAX_SCORE_TRIPLE 					= "LB_STAT_RENRANEX_MAX_SCORE_TRIPLE";
	public const string LB_STAT_RENRANEX_MAX_SCORE_BOTTOM 					= "LB_STAT_RENRANEX_MAX_SCORE_BOTTOM";
	public const string LB_STAT_RENRANEX_MAX_SCORE_TOP 					= "LB_STAT_RENRANEX_MAX_SCORE_TOP";
	/// <summary>
	/// The BOTTOM_COMPLETE, CARD_COMPLETE, GAMES_PLAYED and GAMES_WON keys each come as a pair that
	/// ends either in RENRANEX or in TRIPLE.
	/// </summary>
	public const string LB_STAT_RENRANEX_BOTTOM_COMPLETE_RENRANEX 		= "LB_STAT_RENRANEX_BOTTOM_COMPLETE_RENRANEX";
	public const string LB_STAT_RENRANEX_BOTTOM_COMPLETE_TRIPLE 			= "LB_STAT_RENRANEX_BOTTOM_COMPLETE_TRIPLE";		
	public const string LB_STAT_RENRANEX_CARD_COMPLETE_RENRANEX 			= "LB_STAT_RENRANEX_CARD_COMPLETE_RENRANEX";		
	public const string LB_STAT_RENRANEX_CARD_COMPLETE_TRIPLE 				= "LB_STAT_RENRANEX_CARD_COMPLETE_TRIPLE";
	public const string LB_STAT_RENRANEX_GAMES_PLAYED_RENRANEX 			= "LB_STAT_RENRANEX_GAMES_PLAYED_RENRANEX";
	public const string LB_STAT_RENRANEX_GAMES_PLAYED_TRIPLE 				= "LB_STAT_RENRANEX_GAMES_PLAYED_TRIPLE";
	public const string LB_STAT_RENRANEX_GAMES_WON_RENRANEX 				= "LB_STAT_RENRANEX_GAMES_WON_RENRANEX";				
	public const string LB_STAT_RENRANEX_GAMES_WON_TRIPLE 					= "LB_STAT_RENRANEX_GAMES_WON_TRIPLE";				
	/// <summary>
	/// These two keys start with LB_STAT_MAX_NUMBER rather than LB_STAT_RENRANEX_, so a match on
	/// the LB_STAT_RENRANEX_ prefix would not include them.
	/// </summary>
	public const string LB_STAT_MAX_NUMBER_RENRANEX_IN_RENRANEX			= "LB_STAT_MAX_NUMBER_RENRANEX_IN_RENRANEX";		
	public const string LB_STAT_MAX_NUMBER_RENRANEX_IN_TRIPLE  			= "LB_STAT_MAX_NUMBER_RENRANEX_IN_TRIPLE";
	public const string LB_STAT_RENRANEX_JACKPOT			                = "LB_STAT_RENRANEX_JACKPOT";
	/// <summary>
	/// Party-mode statistic keys all end in PARTYMODE, in place of the RENRANEX or TRIPLE ending
	/// used by the pairs above.
	/// </summary>
	public const string LB_STAT_RENRANEX_GAMES_PLAYED_PARTYMODE 			= "LB_STAT_RENRANEX_GAMES_PLAYED_PARTYMODE";
	public const string LB_STAT_RENRANEX_GAMES_WON_PARTYMODE  				= "LB_STAT_RENRANEX_GAMES_WON_PARTYMODE";
	public const string LB_STAT_RENRANEX_TOP_3_PARTYMODE					= "LB_STAT_RENRANEX_TOP_3_PARTYMODE";
	/// <summary>
	/// A separate key from the plain TOP_3 key above. The digits 3 and 10 are part of the key text.
	/// </summary>
	public const string LB_STAT_RENRANEX_TOP_3_LAST_10_SEC_PARTYMODE		= "LB_STAT_RENRANEX_TOP_3_LAST_10_SEC_PARTYMODE";
	public const string LB_STAT_RENRANEX_PLAYED_TIME_PARTYMODE				= "LB_STAT_RENRANEX_PLAYED_TIME_PARTYMODE";	
	
	// Rating panel texts
	public const string LB_NEW 					= "LB_NEW";
	/// <summary>
	/// LB_GOT_RAITING and LB_LOST_RAITING keep that spelling in their values, and a matching entry
	/// has to use it too.
	/// </summary>
	public const string LB_GOT_RAITING 			= "LB_GOT_RAITING";
	public const string LB_LOST_RAITING 		= "LB_LOST_RAITING";
	public const string LB_WINS 				= "LB_WINS";
	public const string LB_WINSTREAK 			= "LB_WINSTREAK";
	public const string LB_DEFAULT				= "LB_DEFAULT";
	/// <summary>
	/// One mode label key for each of the three modes named in this class: normal, triple and
	/// party.
	/// </summary>
	public const string LB_NORMAL_MODE 			= "LB_NORMAL_MODE";
	public const string LB_TRIPLE_MODE 			= "LB_TRIPLE_MODE";
	public const string LB_PARTY_MODE 			= "LB_PARTY_MODE";

	// Debug labels
	public const string DEBUG_LOGGING = "DEBUG_LOGGING";

	/// <summary>
	/// One rule-description key per mode. The triple one is spelled TRIPPLE in both its name and
	/// its value.
	/// </summary>
	public const string LB_DEFAULT_RULES_DESC 			= "LB_DEFAULT_RULES_DESC";
	public const string LB_DEFAULT_RULES_TRIPPLE_DESC 	= "LB_DEFAULT_RULES_TRIPPLE_DESC";
	public const string LB_DEFAULT_RULES_PARTY_DESC 	= "LB_DEFAULT_RULES_PARTY_DESC";
	public const string LB_GAME_MODE 					= "LB_GAME_MODE";
	/// <summary>
	/// Lock keys exist only for the triple and party modes. The normal mode has no LOCKED key in
	/// this class.
	/// </summary>
	public const string LB_TRIPLE_GAME_LOCKED 			= "LB_TRIPLE_GAME_LOCKED";
	public const string LB_PARTY_GAME_LOCKED 			= "LB_PARTY_GAME_LOCKED";
	public const string LB_BET 							= "LB_BET";
	/// <summary>
	/// LB_ON and LB_OFF are two label keys, not boolean values.
	/// </summary>
	public const string LB_ON 							= "LB_ON";
	public const string LB_OFF 							= "LB_OFF";

	
	/// <summary>
	/// Six upper-section label keys, one for each face value from aces to sixes, in that order.
	/// </summary>
	public const string LB_ACES 				= "LB_ACES";
	public const string LB_TWOS 				= "LB_TWOS";
	public const string LB_THREES 				= "LB_THREES";
	public const string LB_FOURS 				= "LB_FOURS";
	public const string LB_FIVES 				= "LB_FIVES";
	public const string LB_SIXES				= "LB_SIXES";
	/// <summary>
	/// LB_TOTAL_SCORE, LB_TOTAL and LB_TOTAL_BONUS are three distinct keys, and so are LB_BONUS and
	/// LB_ROYAL_BONUS.
	/// </summary>
	public const string LB_TOTAL_SCORE 			= "LB_TOTAL_SCORE";
	public const string LB_TOTAL 				= "LB_TOTAL";
	public const string LB_BONUS 				= "LB_BONUS";
	public const string LB_ROYAL_BONUS			= "LB_ROYAL_BONUS";
	public const string LB_TOTAL_BONUS 			= "LB_TOTAL_BONUS";
	public const string LB_UPPER 				= "LB_UPPER";
	/// <summary>
	/// Lower-section label keys. The leading digit in LB_3_OF_KIND and LB_4_OF_KIND is part of the
	/// key text.
	/// </summary>
	public const string LB_3_OF_KIND 			= "LB_3_OF_KIND";
	public const string LB_4_OF_KIND 			= "LB_4_OF_KIND";
	public const string LB_SMALL_STRAIGHT 		= "LB_SMALL_STRAIGHT";
	public const string LB_LARGE_STRAIGHT		= "LB_LARGE_STRAIGHT";
	public const string LB_FULL_HOUSE			= "LB_FULL_HOUSE";
	public const string LB_ROYAL_DICE 			= "LB_ROYAL_DICE";
	/// <summary>
	/// LB_TURNS_LEFT and LB_TURNS are separate keys, and one does not fall back to the other.
	/// </summary>
	public const string LB_TURNS_LEFT 			= "LB_TURNS_LEFT";
	public const string LB_TURNS 				= "LB_TURNS";	
	public const string LB_FINISHED 			= "LB_FINISHED";
	public const string LB_YATHZEE 				= "LB_YATHZEE";
	public const string LB_CHANCE 				= "LB_CHANCE";
	public const string LB_LOWER 				= "LB_LOWER";
	public const string LB_END_SCORE 			= "LB_END_SCORE";	
	/// <summary>
	/// The digits 63 belong to this key's text. No number is read from it here.
	/// </summary>
	public const string LB_63_OR_MORE			= "LB_63_OR_MORE";
	public const string LB_COSTS				= "LB_COSTS";
		
	/// <summary>
	/// A different key from LB_JOIN_PRICE in the statistics group. Both exist, and each matches
	/// only its own text.
	/// </summary>
	public const string LB_PRICE_TO_JOIN 		= "LB_PRICE_TO_JOIN";	
	
	/// <summary>
	/// Like LB_VIP_POINT_RATE, this is a plain key string. It holds no rate value itself.
	/// </summary>
	public const string POINT_RATE_SERIES 		= "POINT_RATE_SERIES";
	public const string LB_VIP_POINT_RATE 		= "LB_VIP_POINT_RATE";
	
	
	// In game visual hint stuff
	public const string LB_TURN_PLAYER 		= "LB_TURN_PLAYER";
	/// <summary>
	/// Turn and round hint keys. ARROW_TIME is kept among them, but it has no LB_ prefix.
	/// </summary>
	public const string LB_ROUND	 		= "LB_ROUND";
	public const string ARROW_TIME 			= "ARROW_TIME";
	public const string LB_LOST_TURN_CAPTION = "LB_LOST_TURN_CAPTION";
	/// <summary>
	/// LB_LOST_TURN and LB_LOST_TURN_2 are two separate text keys. The caption key above is a
	/// third.
	/// </summary>
	public const string LB_LOST_TURN = "LB_LOST_TURN";
	public const string LB_LOST_TURN_2 = "LB_LOST_TURN_2";
	
	// Points 
	public const string LB_AT_MONEY_POINTS = "LB_AT_MONEY_POINTS";

// Pot
	public const string LB_PLAYER_WON_JACKPOT 		= "LB_PLAYER_WON_JACKPOT";
	/// <summary>
	/// The player and players keys form a singular and plural pair.
	/// </summary>
	public const string LB_PLAYERS_WON_JACKPOT 		= "LB_PLAYERS_WON_JACKPOT";
	public const string LB_YOU_WON_JACKPOT 			= "LB__WON_JACKPOT";
	public const string LB_CUPS 					= "LB_CUPS";
	public const string LB_DICE 					= "LB_DICE";

	// Result
	public const string LB_NOT_ENOUGH_PLAYERS_TITLE = "LB_NOT_ENOUGH_PLAYERS_TITLE";
	/// <summary>
	/// The no-winners title and text are separate keys, while the not-enough-players case has only
	/// a title key.
	/// </summary>
	public const string LB_NO_WINNERS_TITLE = "LB_NO_WINNERS_TITLE";
	public const string LB_NO_WINNERS_TEXT 	= "LB_NO_WINNERS_TEXT";

	// Fonts
	public const string FONT_BONUS 					= "FONT_BONUS";
   	/// <summary>
   	/// Font keys use the FONT_ prefix, and each value equals its name.
   	/// </summary>
   	public const string FONT_SCORE_SMALL 			= "FONT_SCORE_SMALL";
	public const string FONT_ROLL_BUTTON			= "FONT_ROLL_BUTTON";
	public const string FONT_POT					= "FONT_POT";
	public const string FONT_JACKPOT				= "FONT_JACKPOT";
	public const string FONT_PARTY_POT				= "FONT_PARTY_POT";
	public const string FONT_SMALL_THROW_LEFT 		= "FONT_SMALL_THROW_LEFT";
	public const string FONT_BIG_THROW_LEFT 		= "FONT_BIG_THROW_LEFT";
	/// <summary>
	/// FONT_POT, FONT_POT_BIG, FONT_PARTY_POT and FONT_SUPER_POT are four independent keys.
	/// </summary>
	public const string FONT_POT_BIG 				= "FONT_POT_BIG";
	public const string FONT_SUPER_POT				= "FONT_SUPER_POT";
	public const string FONT_COUNTER 				= "FONT_COUNTER";
	
	
	/// <summary>
	/// These SD_ sound keys hold their own names as values. That differs from the SF_ sound file
	/// constants further down, whose values are lowercase file names.
	/// </summary>
	public const string SD_SELECT_DICE	 		= "SD_SELECT_DICE";
	public const string SD_SHAKE	 			= "SD_SHAKE";
	public const string SD_THROW_DICE 			= "SD_THROW_DICE";
	public const string SD_WRITE_SCORE 			= "SD_WRITE_SCORE";

	/// <summary>
	/// SF_TIME shares the SF_ prefix with the sound file names below, but its value is its own
	/// uppercase name, as with the other keys.
	/// </summary>
	public const string SF_TIME 				= "SF_TIME";
	
	/// <summary>
	/// Three unrelated setting keys. LAG_WARNING_TIME only names a setting and carries no time
	/// value.
	/// </summary>
	public const string GSID_LABEL_COLOR 		= "GSID_LABEL_COLOR";
	public const string SAVE_SCORES_INFO 		= "SAVE_SCORES_INFO";
	public const string LAG_WARNING_TIME 		= "LAG_WARNING_TIME";
	
	// Jackpot
	public const string JACKPOT_NORMAL_POINTS 		= "JACKPOT_NORMAL_POINTS";
	/// <summary>
	/// Jackpot setting keys. The points key for the triple mode is spelled TRIPPLE.
	/// </summary>
	public const string JACKPOT_TRIPPLE_POINTS 		= "JACKPOT_TRIPPLE_POINTS";
	public const string JACKPOT_ENABLE				= "JACKPOT_ENABLE";
	public const string JACKPOT_FEE 				= "JACKPOT_FEE";
	public const string JACKPOT_UPDATE_TIME 		= "JACKPOT_UPDATE_TIME";

	/// <summary>
	/// The three PERCENTAGE_n_WINNERS keys pair by number with the three _DEF strings below. Each
	/// default holds exactly n numbers.
	/// </summary>
	public const string PERCENTAGE_1ST_PLACE 		= "PERCENTAGE_1ST_PLACE";
	public const string PERCENTAGE_2ND_PLACE 		= "PERCENTAGE_2ND_PLACE";
	public const string PERCENTAGE_3_WINNERS 		= "PERCENTAGE_3_WINNERS";
	public const string PERCENTAGE_5_WINNERS 		= "PERCENTAGE_5_WINNERS";
	public const string PERCENTAGE_10_WINNERS 		= "PERCENTAGE_10_WINNERS";

	/// <summary>
	/// A default value, not a key: three space-separated integers that add up to 50 + 30 + 20 =
	/// 100, given in descending order.
	/// </summary>
	public const string PERCENTAGE_3_WINNERS_DEF	= "50 30 20";
	/// <summary>
	/// Five space-separated integers in descending order. Worked through, 55 + 25 + 10 + 7 + 3 =
	/// 100.
	/// </summary>
	public const string PERCENTAGE_5_WINNERS_DEF 	= "55 25 10 7 3";
	/// <summary>
	/// Ten space-separated integers in descending order. Adding them gives 30, 49, 62, 72, 80, 86,
	/// 91, 95, 98 and finally 100. Changing any entry here changes that total.
	/// </summary>
	public const string PERCENTAGE_10_WINNERS_DEF 	= "30 19 13 10 8 6 5 4 3 2";
	
	/// <summary>
	/// Experience bonus keys exist for a jackpot, a full card and the first three places. No key is
	/// given for a fourth place or lower.
	/// </summary>
	public const string EXP_BONUS_JACKPOT 			= "EXP_BONUS_JACKPOT";
	public const string EXP_BONUS_FULL_CARD 		= "EXP_BONUS_FULL_CARD";
	public const string EXP_BONUS_1ST_PLACE 		= "EXP_BONUS_1ST_PLACE";
	public const string EXP_BONUS_2ND_PLACE 		= "EXP_BONUS_2ND_PLACE";
	public const string EXP_BONUS_3RD_PLACE 		= "EXP_BONUS_3RD_PLACE";

	// Results labels
	public const string FONT_MY_PLACE 				= "FONT_MY_PLACE";
	/// <summary>
	/// Font keys kept under the results heading. They use the same FONT_ prefix as the font group
	/// above.
	/// </summary>
	public const string FONT_MONEY 					= "FONT_MONEY";


	// Party mode info
	public const string PARTYMODE						= "PARTYMODE";
	/// <summary>
	/// Party-mode setting keys. USER_CFG_PERSONAL_RESULT_DIALOG_VISIBLE is one of six keys in this
	/// class that begin with USER_CFG_.
	/// </summary>
	public const string INGAME_ANIM_ENABLED 			= "INGAME_ANIM_ENABLED";
	public const string ROUND_PRICE 					= "ROUND_PRICE";
	public const string BUY_WARNING_DIALOG_ENABLED 		= "BUY_WARNING_DIALOG_ENABLED";
	public const string USER_CFG_PERSONAL_RESULT_DIALOG_VISIBLE = "USER_CFG_PERSONAL_RESULT_DIALOG_VISIBLE";
	
	/// <summary>
	/// MINIMUM_PLAYERS_TO_START_GAME is only the name of a setting. The class holds no minimum
	/// count.
	/// </summary>
	public const string MINIMUM_PLAYERS_TO_START_GAME	= "MINIMUM_PLAYERS_TO_START_GAME";
	public const string EXPERT_MODE_ENABLED 			= "EXPERT_MODE_ENABLED";
	public const string BUY_ROUND_DELAY 				= "BUY_ROUND_DELAY";
	/// <summary>
	/// There are two countdown keys, NEXT_ROUND_COUNTDOWN and BUY_ROUND_COUNTDOWN, plus a separate
	/// BUY_ROUND_DELAY.
	/// </summary>
	public const string NEXT_ROUND_COUNTDOWN 			= "NEXT_ROUND_COUNTDOWN";
	public const string BUY_ROUND_COUNTDOWN 			= "BUY_ROUND_COUNTDOWN";
	/// <summary>
	/// ROUND_TIME has a triple-mode partner, ROUND_TIME_TRIPLE, spelled with one P.
	/// </summary>
	public const string ROUND_TIME 						= "ROUND_TIME";
	public const string ROUND_TIME_TRIPLE 				= "ROUND_TIME_TRIPLE";
	
	// Party mode labels
	public const string LB_DISABLE_INGAME_ANIM 		= "LB_DISABLE_INGAME_ANIM";
	/// <summary>
	/// Party-mode label keys for the in-game animation switch, the buy-cards dialog and the round
	/// number.
	/// </summary>
	public const string LB_BUY_CARDS_DIALOG_TEXT 	= "LB_BUY_CARDS_DIALOG_TEXT";
	public const string LB_ROUND_NUM 				= "LB_ROUND_NUM";

	/// <summary>
	/// Title, text and checkbox keys for the same buy warning dialog. BUY_WARNING_DIALOG_ENABLED
	/// above is the matching setting key.
	/// </summary>
	public const string LB_BUY_WARNING_DIALOG_TITLE = "LB_BUY_WARNING_DIALOG_TITLE";
	public const string LB_BUY_WARNING_DIALOG_TEXT 	= "LB_BUY_WARNING_DIALOG_TEXT";
	public const string LB_BUY_WARNING_DIALOG_CHECKBOX 	= "LB_BUY_WARNING_DIALOG_CHECKBOX";

	// Party mode stats labels
	public const string LB_WIN_1ST_CHAT 			= "LB_WIN_1ST_CHAT";
	/// <summary>
	/// The chat keys cover places 1st to 10th without a gap, plus one jackpot chat key.
	/// </summary>
	public const string LB_WIN_2ND_CHAT 			= "LB_WIN_2ND_CHAT";
	public const string LB_WIN_3RD_CHAT 			= "LB_WIN_3RD_CHAT";
	public const string LB_WIN_4TH_CHAT 			= "LB_WIN_4TH_CHAT";
	public const string LB_WIN_5TH_CHAT 			= "LB_WIN_5TH_CHAT";
	public const string LB_WIN_6TH_CHAT 			= "LB_WIN_6TH_CHAT";
	public const string LB_WIN_7TH_CHAT 			= "LB_WIN_7TH_CHAT";
	public const string LB_WIN_8TH_CHAT 			= "LB_WIN_8TH_CHAT";
	public const string LB_WIN_9TH_CHAT 			= "LB_WIN_9TH_CHAT";
	public const string LB_WIN_10TH_CHAT 			= "LB_WIN_10TH_CHAT";
	public const string LB_WIN_JACKPOT_CHAT 		= "LB_WIN_JACKPOT_CHAT";
	/// <summary>
	/// LB_JACKPOT and the three place keys are separate from LB_PLACE_1 to LB_PLACE_3 and from the
	/// chat keys above.
	/// </summary>
	public const string LB_JACKPOT 					= "LB_JACKPOT";
	public const string LB_1ST_PLACE 				= "LB_1ST_PLACE";
	public const string LB_2ND_PLACE 				= "LB_2ND_PLACE";
	public const string LB_3RD_PLACE 				= "LB_3RD_PLACE";
	/// <summary>
	/// Party-mode result figure keys for experience, money, throws, the bottom and top totals, and
	/// game time.
	/// </summary>
	public const string LB_XP_SCORED 				= "LB_XP_SCORED";
	public const string LB_MONEY_WON 				= "LB_MONEY_WON";
	public const string LB_RENRANEXS_THROWN 		= "LB_RENRANEXS_THROWN";
	public const string LB_TOTAL_BOTTOM_SCORE 		= "LB_TOTAL_BOTTOM_SCORE";
	public const string LB_TOTAL_TOP_SCORE 			= "LB_TOTAL_TOP_SCORE";
	public const string LB_GAME_TIME 				= "LB_GAME_TIME";

	// Party mode texts
	public const string LB_WAIT_FOR_SUPER_PARTY_ROUND_2 = "LB_WAIT_FOR_SUPER_PARTY_ROUND_2";
	/// <summary>
	/// Party-mode notice keys. LB_LAST_PLAYER_OVERLAY_TITTE keeps that spelling in its value.
	/// </summary>
	public const string LB_CHANGE_ROOM_CONFIRMATION = "LB_CHANGE_ROOM_CONFIRMATION";
	public const string LB_LAST_PLAYER_OVERLAY_TITTE = "LB_LAST_PLAYER_OVERLAY_TITTE";
	public const string LB_LAST_PLAYER_OVERLAY_QUESTION = "LB_LAST_PLAYER_OVERLAY_QUESTION";
	public const string LB_SUPER_POT_ROUND_BEGINS_IN = "LB_SUPER_POT_ROUND_BEGINS_IN";
	public const string LB_WAITING_FOR_OTHER_ROOMS_TO_FINISH = "LB_WAITING_FOR_OTHER_ROOMS_TO_FINISH";
	/// <summary>
	/// SB and PPP are part of the key text and have no other meaning in this class. Each has its
	/// own round and get-ready keys.
	/// </summary>
	public const string LB_NEXT_ROUND_WILL_BE_SB_ROUND = "LB_NEXT_ROUND_WILL_BE_SB_ROUND";
	public const string LB_ITS_SB_ROUND = "LB_ITS_SB_ROUND";
	public const string LB_SB_ROUND_GET_READY = "LB_SB_ROUND_GET_READY";
	public const string LB_PPP_ROUND_GET_READY 	= "LB_PPP_ROUND_GET_READY";
	public const string LB_ITS_PPP_ROUND 		= "LB_ITS_PPP_ROUND";
	/// <summary>
	/// LB_ROOM_FILTER and LB_RENRANEX_ROOMS keep the LB_ prefix in their values.
	/// </summary>
	public const string LB_ROOM_FILTER 			= "LB_ROOM_FILTER";
	public const string LB_RENRANEX_ROOMS		= "LB_RENRANEX_ROOMS";
	public const string LB_PATYMODE_ROOMS		= "PATYMODE_ROOMS";

	// Party mode colors
	public const string CL_FOREGROUND_BALANCE_1ST = "CL_FOREGROUND_BALANCE_1ST";
	/// <summary>
	/// Party-mode color keys, all with the CL_ prefix. The FOREGROUND, BACKGROUND and BORDER parts
	/// name separate keys.
	/// </summary>
	public const string CL_FOREGROUND_BALANCE = "CL_FOREGROUND_BALANCE";
	public const string CL_FOREGROUND_DEFAULT = "CL_FOREGROUND_DEFAULT";
	public const string CL_FOREGROUND_REEL = "CL_FOREGROUND_REEL";
	public const string CL_FOREGROUND_REEL_DISABLED = "CL_FOREGROUND_REEL_DISABLED";
	public const string CL_FOREGROUND_GSID = "CL_FOREGROUND_GSID";
	/// <summary>
	/// CL_NO_SPINS_GSID lacks the FOREGROUND part that its neighbour CL_FOREGROUND_GSID has.
	/// </summary>
	public const string CL_NO_SPINS_GSID = "CL_NO_SPINS_GSID";
	public const string CL_FOREGROUND_BUY_CARDS_DIALOG_1 = "CL_FOREGROUND_BUY_CARDS_DIALOG_1";
	public const string CL_FOREGROUND_NO_SPINS_LEFT_SCREEN = "CL_FOREGROUND_NO_SPINS_LEFT_SCREEN";
	public const string CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_SUB = "CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_SUB";
	public const string CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_2 = "CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_2";
	/// <summary>
	/// The result-dialog label colors come in numbered pairs: a border and BORDER_2, and a
	/// background and BACKGROUND_2.
	/// </summary>
	public const string CL_BACKGROUND_CARD_PATTERN = "CL_BACKGROUND_CARD_PATTERN";
	public const string CL_FOREGROUND_CARD_NUMBER = "CL_FOREGROUND_CARD_NUMBER";
	public const string CL_FOREGROUND_RESULT_DIALOG_MONEY = "CL_FOREGROUND_RESULT_DIALOG_MONEY";
	public const string CL_FOREGROUND_RESULT_DIALOG_LABEL 	= "CL_FOREGROUND_RESULT_DIALOG_LABEL";
	public const string CL_BORDER_RESULT_DIALOG_LABEL 		= "CL_BORDER_RESULT_DIALOG_LABEL";
	public const string CL_BORDER_2_RESULT_DIALOG_LABEL 		= "CL_BORDER_2_RESULT_DIALOG_LABEL";
	public const string CL_BACKGROUND_RESULT_DIALOG_LABEL 	= "CL_BACKGROUND_RESULT_DIALOG_LABEL";
	public const string CL_BACKGROUND_2_RESULT_DIALOG_LABEL 	= "CL_BACKGROUND_2_RESULT_DIALOG_LABEL";

	// num_of_balls_left_label color
	public const string CL_FOREGROUND_NUM_OF_BALLS_LEFT = "CL_FOREGROUND_NUM_OF_BALLS_LEFT";


	// Sound file names
	public const string SF_BUY_ROUND_TIMER_WARNING = "buy_round_timer_warning";
	/// <summary>
	/// The values in this sound group are file names, not their constant names. They are used
	/// exactly as written, including the lowercase text, the run-together buyroundbegins and the
	/// mixed-case roundEnded.
	/// </summary>
	public const string SF_ROUND_TIMER_WARNING = "round_timer_warning";
	public const string SF_BUY_CARDS = "buy_cards";
	public const string SF_PAYOUT = "payout";
	public const string SF_BUY_ROUND_BEGINS = "buyroundbegins";
	public const string SF_SUPER_POT_WAITING = "super_pot_waiting";
	public const string SF_SUPER_POT_ROUND = "super_pot_round";
	/// <summary>
	/// The place sounds stop at 3rd, while the chat keys above go up to 10th.
	/// </summary>
	public const string SF_YOU_WON_1ST = "you_won_1st";
	public const string SF_YOU_WON_2ND = "you_won_2nd";
	public const string SF_YOU_WON_3RD = "you_won_3rd";
	public const string SF_YOU_WON_JACKPOT = "you_won_jackpot";
	public const string SF_ROUND_ENDED = "roundEnded";
	public const string SF_NOTIFY_ROUND = "notify_round";

	// Super party
	public const string SUPER_POT_SERVER_ADDRESS = "SUPER_POT_SERVER_ADDRESS";
	/// <summary>
	/// SUPER_POT_SERVER_ADDRESS and SUPER_POT_SERVER_PORT are only key names. No address or port
	/// value is stored here.
	/// </summary>
	public const string SUPER_POT_SERVER_PORT = "SUPER_POT_SERVER_PORT";
	public const string SUPER_PARTY_CONDITION_MONEY = "SUPER_PARTY_CONDITION_MONEY";
	public const string SUPER_POT_FEE = "SUPER_POT_FEE";
	/// <summary>
	/// PARTYMODE_WINNERS is a key. Its default, PARTYMODE_WINNERS_DEF, is 5, the same as the count
	/// of numbers in PERCENTAGE_5_WINNERS_DEF.
	/// </summary>
	public const string PARTYMODE_WINNERS	= "PARTYMODE_WINNERS";
	public const int PARTYMODE_WINNERS_DEF	= 5;
	/// <summary>
	/// PARTYMODE_DEF is a bool constant set to false. It sits next to the PARTYMODE key in the
	/// party-mode info group.
	/// </summary>
	public const bool PARTYMODE_DEF = false;
	public const int SP_DEF = 1;

	// Share stuff
	public const string ENABLE_SHARE_THAT_I_WON_RENRANEX = "ENABLE_SHARE_THAT_I_WON_RENRANEX";
	/// <summary>
	/// The two share switch keys differ only in their last word, RENRANEX or JACKPOT.
	/// </summary>
	public const string ENABLE_SHARE_THAT_I_WON_JACKPOT = "ENABLE_SHARE_THAT_I_WON_JACKPOT";

	// Tutorial labels
	public const string LB_ROBOT = "LB_ROBOT";
	/// <summary>
	/// In these throw message keys, AFTER keys exist for every throw from 1 to 16. BEFORE keys
	/// exist only for throws 1, 2, 4, 6, 9, 12 and 15, so for example throw 3 has no BEFORE key.
	/// </summary>
	public const string LB_TUTORIAL_MSG_FIRST_DEAL = "LB_TUTORIAL_MSG_FIRST_DEAL";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_1 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_1";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_1 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_1";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_2 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_2";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_2 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_2";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_3 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_3";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_4 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_4";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_4 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_4";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_5 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_5";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_6 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_6";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_6 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_6";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_7 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_7";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_8 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_8";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_9 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_9";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_9 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_9";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_10 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_10";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_11 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_11";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_12 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_12";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_12 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_12";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_13 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_13";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_14 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_14";
	public const string LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_15 = "LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_15";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_15 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_15";
	public const string LB_TUTORIAL_MSG_AFTER_YOUR_THROW_16 = "LB_TUTORIAL_MSG_AFTER_YOUR_THROW_16";
	/// <summary>
	/// The numbered tutorial messages run from 1 to 35. Steps 2 and 21 are split into _1 to _3, and
	/// steps 15, 17 and 28 into _1 and _2. Those split steps have no plain key: there is no
	/// LB_TUTORIAL_MSG_2, for example.
	/// </summary>
	public const string LB_TUTORIAL_MSG_1 = "LB_TUTORIAL_MSG_1";
	public const string LB_TUTORIAL_MSG_2_1 = "LB_TUTORIAL_MSG_2_1";
	public const string LB_TUTORIAL_MSG_2_2 = "LB_TUTORIAL_MSG_2_2";
	public const string LB_TUTORIAL_MSG_2_3 = "LB_TUTORIAL_MSG_2_3";
	public const string LB_TUTORIAL_MSG_3 = "LB_TUTORIAL_MSG_3";
	public const string LB_TUTORIAL_MSG_4 = "LB_TUTORIAL_MSG_4";
	public const string LB_TUTORIAL_MSG_5 = "LB_TUTORIAL_MSG_5";
	public const string LB_TUTORIAL_MSG_6 = "LB_TUTORIAL_MSG_6";
	public const string LB_TUTORIAL_MSG_7 = "LB_TUTORIAL_MSG_7";
	public const string LB_TUTORIAL_MSG_8 = "LB_TUTORIAL_MSG_8";
	public const string LB_TUTORIAL_MSG_9 = "LB_TUTORIAL_MSG_9";
	public const string LB_TUTORIAL_MSG_10 = "LB_TUTORIAL_MSG_10";
	public const string LB_TUTORIAL_MSG_11 = "LB_TUTORIAL_MSG_11";
	public const string LB_TUTORIAL_MSG_12 = "LB_TUTORIAL_MSG_12";
	public const string LB_TUTORIAL_MSG_13 = "LB_TUTORIAL_MSG_13";
	public const string LB_TUTORIAL_MSG_14 = "LB_TUTORIAL_MSG_14";
	public const string LB_TUTORIAL_MSG_15_1 = "LB_TUTORIAL_MSG_15_1";
	public const string LB_TUTORIAL_MSG_15_2 = "LB_TUTORIAL_MSG_15_2";
	public const string LB_TUTORIAL_MSG_16 = "LB_TUTORIAL_MSG_16";
	public const string LB_TUTORIAL_MSG_17_1 = "LB_TUTORIAL_MSG_17_1";
	public const string LB_TUTORIAL_MSG_17_2 = "LB_TUTORIAL_MSG_17_2";
	public const string LB_TUTORIAL_MSG_18 = "LB_TUTORIAL_MSG_18";
	public const string LB_TUTORIAL_MSG_19 = "LB_TUTORIAL_MSG_19";
	public const string LB_TUTORIAL_MSG_20 = "LB_TUTORIAL_MSG_20";
	public const string LB_TUTORIAL_MSG_21_1 = "LB_TUTORIAL_MSG_21_1";
	public const string LB_TUTORIAL_MSG_21_2 = "LB_TUTORIAL_MSG_21_2";
	public const string LB_TUTORIAL_MSG_21_3 = "LB_TUTORIAL_MSG_21_3";
	public const string LB_TUTORIAL_MSG_22 = "LB_TUTORIAL_MSG_22";
	public const string LB_TUTORIAL_MSG_23 = "LB_TUTORIAL_MSG_23";
	public const string LB_TUTORIAL_MSG_24 = "LB_TUTORIAL_MSG_24";
	public const string LB_TUTORIAL_MSG_25 = "LB_TUTORIAL_MSG_25";
	public const string LB_TUTORIAL_MSG_26 = "LB_TUTORIAL_MSG_26";
	public const string LB_TUTORIAL_MSG_27 = "LB_TUTORIAL_MSG_27";
	public const string LB_TUTORIAL_MSG_28_1 = "LB_TUTORIAL_MSG_28_1";
	public const string LB_TUTORIAL_MSG_28_2 = "LB_TUTORIAL_MSG_28_2";
	public const string LB_TUTORIAL_MSG_29 = "LB_TUTORIAL_MSG_29";
	public const string LB_TUTORIAL_MSG_30 = "LB_TUTORIAL_MSG_30";
	public const string LB_TUTORIAL_MSG_31 = "LB_TUTORIAL_MSG_31";
	public const string LB_TUTORIAL_MSG_32 = "LB_TUTORIAL_MSG_32";
	public const string LB_TUTORIAL_MSG_33 = "LB_TUTORIAL_MSG_33";
	public const string LB_TUTORIAL_MSG_34 = "LB_TUTORIAL_MSG_34";
	public const string LB_TUTORIAL_MSG_35 = "LB_TUTORIAL_MSG_35";
	/// <summary>
	/// Tutorial keys without numbers. LB_TUTORIAL_CARD_EXPLANE keeps that spelling in its value.
	/// </summary>
	public const string LB_TUTORIAL_MSG_GOAL = "LB_TUTORIAL_MSG_GOAL";
	public const string LB_TUTORIAL_OBJECTIVE = "LB_TUTORIAL_OBJECTIVE";
	public const string LB_TUTORIAL_CARD_EXPLANE = "LB_TUTORIAL_CARD_EXPLANE";
	public const string LB_TUTORIAL_UPPER_SECTION = "LB_TUTORIAL_UPPER_SECTION";
	public const string LB_TUTORIAL_LOWER_SECTION = "LB_TUTORIAL_LOWER_SECTION";

	// Helpers
	public const string SCORE_HELPER_PRICE = "SCORE_HELPER_PRICE";
	/// <summary>
	/// Helper price keys, listed in the order score, bonus and dice, which is also the order of the
	/// label keys, the info keys and the index numbers below.
	/// </summary>
	public const string BONUS_HELPER_PRICE = "BONUS_HELPER_PRICE";
	public const string DICE_HELPER_PRICE = "DICE_HELPER_PRICE";

	public const string LB_SCORE_HELPER = "LB_SCORE_HELPER";
	public const string LB_BONUS_HELPER = "LB_BONUS_HELPER";
	public const string LB_DICE_HELPER = "LB_DICE_HELPER";
	/// <summary>
	/// LB_EXTENSION_ is the common start of the four keys that follow it. For example, appending 2
	/// gives "LB_EXTENSION_2" and appending TH gives "LB_EXTENSION_TH". Any other ending has no
	/// constant here.
	/// </summary>
	public const string LB_EXTENSION_ = "LB_EXTENSION_";
	public const string LB_EXTENSION_1 = "LB_EXTENSION_1";
	public const string LB_EXTENSION_2 = "LB_EXTENSION_2";
	public const string LB_EXTENSION_3 = "LB_EXTENSION_3";
	public const string LB_EXTENSION_TH = "LB_EXTENSION_TH";
	public const string LB_SCORE_HELPER_INFO = "LB_SCORE_HELPER_INFO";
	public const string LB_BONUS_HELPER_INFO = "LB_BONUS_HELPER_INFO";
	public const string LB_DICE_HELPER_INFO = "LB_DICE_HELPER_INFO";
	/// <summary>
	/// Three int constants, 0, 1 and 2, following the score, bonus and dice order of the helper
	/// keys above. Being distinct and starting at zero, they fit as positions in a three-element
	/// sequence.
	/// </summary>
	public const int SCORE_HELPER_INDEX = 0;
	public const int BONUS_HELPER_INDEX = 1;
	public const int DICE_HELPER_INDEX = 2;

	/// <summary>
	/// Title and subtitle keys for the perks dialog.
	/// </summary>
	public const string LB_PERKS_DIALOG_TITLE = "LB_PERKS_DIALOG_TITLE";
	public const string LB_PERKS_DIALOG_SUBTITLE = "LB_PERKS_DIALOG_SUBTITLE";

	// Intro
	public const string LB_INTRO_START = "LB_INTRO_START";
	/// <summary>
	/// SHOW_INTRO has no LB_ prefix, unlike the two intro label keys above it.
	/// </summary>
	public const string LB_INTRO_READY = "LB_INTRO_READY";
	public const string SHOW_INTRO = "SHOW_INTRO";

	// Cups
	public const string CUP1_ID = "CUP1_ID";
	/// <summary>
	/// The cup number sits between CUP and _ID, so these six keys, CUP1_ID to CUP6_ID, do not share
	/// a single prefix that a number could be appended to.
	/// </summary>
	public const string CUP2_ID = "CUP2_ID";
	public const string CUP3_ID = "CUP3_ID";
	public const string CUP4_ID = "CUP4_ID";
	public const string CUP5_ID = "CUP5_ID";
	public const string CUP6_ID = "CUP6_ID";


	/// <summary>
	/// Real-time and shop setting keys. ENABLE_REAL_TIME_MODE and REAL_TIME_ON_DEFAULT are separate
	/// keys.
	/// </summary>
	public const string DISABLE_ROYALDICE_ANIMATION = "DISABLE_ROYALDICE_ANIMATION";
	public const string ENABLE_REAL_TIME_MODE = "ENABLE_REAL_TIME_MODE";
	public const string REAL_TIME_ON_DEFAULT = "REAL_TIME_ON_DEFAULT";
	/// <summary>
	/// Another key with the USER_CFG_ prefix.
	/// </summary>
	public const string USER_CFG_LAST_LOBBY_TYPE = "USER_CFG_LAST_LOBBY_TYPE";
	public const string ENABLE_CUP_SHOP = "ENABLE_CUP_SHOP";
	public const string ENABLE_DICE_SHOP = "ENABLE_DICE_SHOP";
	/// <summary>
	/// LB_CUSTOMIZABLES and LB_CUSTOMIZABLES_DICE are separate keys. The class declares no
	/// cup-specific variant.
	/// </summary>
	public const string LB_CUSTOMIZABLES = "LB_CUSTOMIZABLES";
	public const string LB_CUSTOMIZABLES_DICE = "LB_CUSTOMIZABLES_DICE";
	public const string LB_REAL_TIME = "LB_REAL_TIME";
	public const string LB_SHOW_RUNNING_GAMES = "LB_SHOW_RUNNING_GAMES";
	/// <summary>
	/// LB_REAL_TIME_MODE and LB_TURN_BASED are label keys. ENABLE_REAL_TIME_MODE above is the
	/// matching setting key.
	/// </summary>
	public const string LB_REAL_TIME_MODE = "LB_REAL_TIME_MODE";
	public const string LB_TURN_BASED = "LB_TURN_BASED";
	public const string LB_WAITING_FOR_OTHER_PLAYERS = "LB_WAITING_FOR_OTHER_PLAYERS";
	public const string LB_RESULTSCREEN_TOOLTIP_TEXT = "LB_RESULTSCREEN_TOOLTIP_TEXT";
	public const string LB_CONFIRM = "LB_CONFIRM";
	public const string LB_WATCH = "LB_WATCH";
	public const string LB_PLACE = "LB_PLACE";
	/// <summary>
	/// Header keys for your turn, their turn and finished games.
	/// </summary>
	public const string LB_YOUR_TURN_HEADER_TEXT = "LB_YOUR_TURN_HEADER_TEXT";
	public const string LB_THEIR_TURN_HEADER_TEXT = "LB_THEIR_TURN_HEADER_TEXT";
	public const string LB_FINISHED_GAMES_HEADER_TEXT = "LB_FINISHED_GAMES_HEADER_TEXT";
	/// <summary>
	/// Game outcome label keys: lost, won and a draw.
	/// </summary>
	public const string LB_LOST = "LB_LOST";
	public const string LB_WON = "LB_WON";
	public const string LB_FINISHED_GAME_DRAW = "LB_FINISHED_GAME_DRAW";
	public const string LB_YA_GAME_LIST_EMPTY_SCREEN_TEXT = "LB_YA_GAME_LIST_EMPTY_SCREEN_TEXT";
	public const string LB_RECAP_TITLE = "LB_RECAP_TITLE";
	public const string LB_RECAP_DESCRIPTION = "LB_RECAP_DESCRIPTION";
	public const string LB_TOP_PLAYERS = "LB_TOP_PLAYERS";
	public const string LB_POINTS_TO_WIN_JACKPOT = "LB_POINTS_TO_WIN_JACKPOT";
	/// <summary>
	/// Four quick-chat name color keys: blue, green, orange and purple.
	/// </summary>
	public const string QUICK_CHAT_PLAYERNAME_COLOR_BLUE = "QUICK_CHAT_PLAYERNAME_COLOR_BLUE";
	public const string QUICK_CHAT_PLAYERNAME_COLOR_GREEN = "QUICK_CHAT_PLAYERNAME_COLOR_GREEN";
	public const string QUICK_CHAT_PLAYERNAME_COLOR_ORANGE = "QUICK_CHAT_PLAYERNAME_COLOR_ORANGE";
	public const string QUICK_CHAT_PLAYERNAME_COLOR_PURPLE = "QUICK_CHAT_PLAYERNAME_COLOR_PURPLE";
	/// <summary>
	/// Two quick-chat announcement keys and one action key.
	/// </summary>
	public const string QUICK_CHAT_ANNOUNCEMENT_JACKPOT = "QUICK_CHAT_ANNOUNCEMENT_JACKPOT";
	public const string QUICK_CHAT_ANNOUNCEMENT_POINTS_LEFT_TO_WIN_JACKPOT = "QUICK_CHAT_ANNOUNCEMENT_POINTS_LEFT_TO_WIN_JACKPOT";
	public const string QUICK_CHAT_ACTION_PLAYER_HAS_PLAYED_COMBINATION = "QUICK_CHAT_ACTION_PLAYER_HAS_PLAYED_COMBINATION";
	/// <summary>
	/// Both USER_CFG_ keys here end in an underscore. Neither has a suffixed form declared in this
	/// class.
	/// </summary>
	public const string USER_CFG_CUP_SHARED_ = "USER_CFG_CUP_SHARED_";
	public const string USER_CFG_DICE_SHARED_ = "USER_CFG_DICE_SHARED_";
	public const string LB_ROYALDICE_SHARE_TITLE = "LB_ROYALDICE_SHARE_TITLE";
	public const string LB_ROYALDICE_SHARE_SUBTITLE = "LB_ROYALDICE_SHARE_SUBTITLE";
	/// <summary>
	/// ENABLE_ROYALDICE_SHARE is the setting key that goes with the two share label keys above it.
	/// </summary>
	public const string ENABLE_ROYALDICE_SHARE = "ENABLE_ROYALDICE_SHARE";
	public const string LB_YOU_HAVE_CLAIMED_CUP = "LB_YOU_HAVE_CLAIMED_CUP";
	public const string LB_YOU_HAVE_CLAIMED_DICE = "LB_YOU_HAVE_CLAIMED_DICE";
	/// <summary>
	/// NORMAL_CHAT_ACTIONS_COLOR has an S on ACTIONS, while the four colour keys after it use
	/// ACTION. They cover the same four colours as the quick-chat keys.
	/// </summary>
	public const string NORMAL_CHAT_ACTIONS_COLOR = "NORMAL_CHAT_ACTIONS_COLOR";
	public const string NORMAL_CHAT_ACTION_COLOR_BLUE = "NORMAL_CHAT_ACTION_COLOR_BLUE";
	public const string NORMAL_CHAT_ACTION_COLOR_GREEN = "NORMAL_CHAT_ACTION_COLOR_GREEN";
	public const string NORMAL_CHAT_ACTION_COLOR_ORANGE = "NORMAL_CHAT_ACTION_COLOR_ORANGE";
	public const string NORMAL_CHAT_ACTION_COLOR_PURPLE = "NORMAL_CHAT_ACTION_COLOR_PURPLE";
	/// <summary>
	/// The SEC suffix is part of both key names. The class itself holds no delay or duration
	/// values.
	/// </summary>
	public const string COUNT_UP_ANIM_DELAY_SEC = "COUNT_UP_ANIM_DELAY_SEC";
	public const string COUNT_UP_ANIM_DURATION_SEC = "COUNT_UP_ANIM_DURATION_SEC";
	/// <summary>
	/// Dropdown label keys: all, turn-based, real-time and running.
	/// </summary>
	public const string LB_DROPDOWN_ALL = "LB_DROPDOWN_ALL";
	public const string LB_DROPDOWN_TURNBASED = "LB_DROPDOWN_TURNBASED";
	public const string LB_DROPDOWN_REALTIME = "LB_DROPDOWN_REALTIME";
	public const string LB_DROPDOWN_RUNNING = "LB_DROPDOWN_RUNNING";
	public const string LB_HURRY_UP = "LB_HURRY_UP";
	/// <summary>
	/// Hurry-up time keys come as a NORMAL and TRIPLE pair, next to the LB_HURRY_UP label.
	/// </summary>
	public const string HURRY_UP_REALTIME_NORMAL_TIME = "HURRY_UP_REALTIME_NORMAL_TIME";
	public const string HURRY_UP_REALTIME_TRIPLE_TIME = "HURRY_UP_REALTIME_TRIPLE_TIME";
	public const string LB_ROUND_STARTED_WARNING = "LB_ROUND_STARTED_WARNING";
	/// <summary>
	/// ROUND_STARTED_WARNING_THRESHOLD_SEC is the setting key that sits next to the
	/// LB_ROUND_STARTED_WARNING label.
	/// </summary>
	public const string ROUND_STARTED_WARNING_THRESHOLD_SEC = "ROUND_STARTED_WARNING_THRESHOLD_SEC";
	public const string QUICK_LOBBY_PLAYERS_DEFAULT = "QUICK_LOBBY_PLAYERS_DEFAULT";
	/// <summary>
	/// These keys pair by name: USER_CFG_APP_LAUNCH_COUNT with APP_LAUNCH_COUNT_NEEDED_TO_RATE_APP,
	/// and USER_CFG_PLAYED_GAMES_IN_A_ROW with PLAYED_GAMES_IN_A_ROW_NEEDED_TO_RATE_APP.
	/// </summary>
	public const string USER_CFG_APP_LAUNCH_COUNT = "USER_CFG_APP_LAUNCH_COUNT";
	public const string APP_LAUNCH_COUNT_NEEDED_TO_RATE_APP = "APP_LAUNCH_COUNT_NEEDED_TO_RATE_APP";
	public const string USER_CFG_PLAYED_GAMES_IN_A_ROW = "USER_CFG_PLAYED_GAMES_IN_A_ROW";
	public const string PLAYED_GAMES_IN_A_ROW_NEEDED_TO_RATE_APP = "PLAYED_GAMES_IN_A_ROW_NEEDED_TO_RATE_APP";
	/// <summary>
	/// LB_ROLL and LB_WAITING_PLAYERS are plain label keys. LB_WAITING_PLAYERS is separate from
	/// LB_WAITING_FOR_OTHER_PLAYERS above.
	/// </summary>
	public const string LB_ROLL = "LB_ROLL";
	public const string LB_WAITING_PLAYERS = "LB_WAITING_PLAYERS";




}
}
