/*
 * Collects the string keys the bingo-tournament client uses for lookups: label keys whose value
 * equals the field name, integer timing and boolean switch keys, sound asset names, and a
 * user-preference key. Arrays group keys by position for failure reasons, prize types, win types
 * and stage names, so each array's order is part of its meaning. BTDefaultValues registers a
 * fallback for every label, timing and switch key declared here.
 */
using System;

using com.selmeren.client;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client.data
{
	/// <summary>
	/// This class contains constants for all keys used in bundles
	/// </summary>
	public sealed class BTKeySet
    {
        /// <summary>Bingo</summary>
        public static readonly String LB_STAGES = "LB_STAGES";

        /// <summary>Bingo</summary>
        public static readonly String LB_STAGE = "LB_STAGE";

        /// <summary>Bingo</summary>
        public static readonly String LB_NTH_STAGE = "LB_NTH_STAGE";

        /// <summary>Bingo</summary>
        public static readonly String LB_WINNER = "LB_WINNER";

        /// <summary>Bingo</summary>
        public static readonly String LB_UNLOCK_IN = "LB_UNLOCK_IN";

        /// <summary>Bingo</summary>
        public static readonly String LB_SECONDS = "LB_SECONDS";

        /// <summary>Bingo</summary>
        public static readonly String LB_GAME_STARTS_IN = "LB_GAME_STARTS_IN";

        /// <summary>Bingo</summary>
        public static readonly String LB_START = "LB_START";

        /// <summary>
        /// Its default text carries a &lt;winType&gt; token to be filled in before display.
        /// </summary>
        public static readonly String LB_START_INFO_MESSAGE = "LB_START_INFO_MESSAGE";
        
        /// <summary>Bingo</summary>
        public static readonly String LB_OUT_OF_TOURNAMENT = "LB_OUT_OF_TOURNAMENT";

        /// <summary>Bingo</summary>
        public static readonly String LB_YOU_WON_TOURNAMENT = "LB_YOU_WON_TOURNAMENT";
        
        /// <summary>Bingo</summary>
        public static readonly String LB_ENTER_TOURNAMENT = "LB_ENTER_TOURNAMENT";
        
        public static readonly String LB_BALL_SPEED_INCREASED = "LB_BALL_SPEED_INCREASED";


        public static readonly String LB_NO_TOURNAMENTS_STARTED = "LB_NO_TOURNAMENTS_STARTED";
        
        public static readonly String LB_ABANDON_TOURNAMENT_CONFIRMATION = "LB_ABANDON_TOURNAMENT_CONFIRMATION";

		/// <summary>
		/// Six failure-reason keys; each has its own default text, though three of the texts are
		/// the same.
		/// </summary>
		public static readonly String LB_START_TOURNAMENT_FAILED_UNKNOWN_SETTINGS = "LB_START_TOURNAMENT_FAILED_UNKNOWN_SETTINGS";
		public static readonly String LB_START_TOURNAMENT_FAILED_INVALID_SETTINGS = "LB_START_TOURNAMENT_FAILED_INVALID_SETTINGS";
		public static readonly String LB_START_TOURNAMENT_FAILED_NOT_ENOUGH_MONEY = "LB_START_TOURNAMENT_FAILED_NOT_ENOUGH_MONEY";
		public static readonly String LB_START_TOURNAMENT_FAILED_NO_EMPTY_SAVE_SLOT = "LB_START_TOURNAMENT_FAILED_NO_EMPTY_SAVE_SLOT";
		public static readonly String LB_START_TOURNAMENT_FAILED_SERVER_ERROR = "LB_START_TOURNAMENT_FAILED_SERVER_ERROR";
		public static readonly String LB_START_TOURNAMENT_FAILED_UNKNOWN_TOURNAMENT = "LB_START_TOURNAMENT_FAILED_UNKNOWN_TOURNAMENT";

		/// <summary>
		/// Array order fixes each reason's index, so inserting or reordering entries changes which
		/// text an index selects.
		/// </summary>
		public static readonly String[] START_TOURNAMENT_FAILED_RESONS = new String[] { LB_START_TOURNAMENT_FAILED_UNKNOWN_SETTINGS ,
			LB_START_TOURNAMENT_FAILED_INVALID_SETTINGS ,
			LB_START_TOURNAMENT_FAILED_NOT_ENOUGH_MONEY ,
			LB_START_TOURNAMENT_FAILED_NO_EMPTY_SAVE_SLOT ,
			LB_START_TOURNAMENT_FAILED_SERVER_ERROR , 
			LB_START_TOURNAMENT_FAILED_UNKNOWN_TOURNAMENT };

		/// <summary>Bingo</summary>
		public static readonly String LB_BINGO = "LB_BINGO";

		/// <summary>Pattern</summary>
		public static readonly String LB_PATTERN = "LB_PATTERN";
		
		/// <summary>LB_VERTICAL</summary>
		public static readonly String LB_VERTICAL = "LB_VERTICAL";
		/// <summary>LB_HORIZONTAL</summary>
		public static readonly String LB_HORIZONTAL = "LB_HORIZONTAL";
		/// <summary>Diagonal</summary>
		public static readonly String LB_DIAGONAL = "LB_DIAGONAL";
		
		/// <summary>
		/// PRIZE_TYPE_NAMES ends with these two, placed after horizontal and vertical in that order
		/// rather than declaration order; LB_DIAGONAL itself is in neither name array.
		/// </summary>
		public static readonly String LB_DIAGONAL_TB = "LB_DIAGONAL_TB";
		public static readonly String LB_DIAGONAL_BT = "LB_DIAGONAL_BT";

		/// <summary>LB_ONE_PRIZE</summary>
		public static readonly String LB_ONE_PRIZE = "LB_ONE_PRIZE";
		/// <summary>LB_TWO_PRIZES</summary>
		public static readonly String LB_TWO_PRIZES = "LB_TWO_PRIZES";
		/// <summary>LB_THREE_PRIZES</summary>
		public static readonly String LB_THREE_PRIZES = "LB_THREE_PRIZES";

		/// <summary>Bingo</summary>
		public static readonly String[] PRIZE_TYPE_NAMES = new String[] { LB_BINGO , LB_PATTERN , LB_HORIZONTAL , LB_VERTICAL , LB_DIAGONAL_TB , LB_DIAGONAL_BT };
		/// <summary>Bingo</summary>
		public static readonly String[] WIN_TYPE_NAMES = new String[] { LB_BINGO , LB_PATTERN , LB_ONE_PRIZE , LB_TWO_PRIZES , LB_THREE_PRIZES };

		/// <summary>DRAW</summary>
		public static readonly String LB_RESULT_DRAW = "LB_RESULT_DRAW";
		
		/// <summary>Claimed</summary>
		public static readonly String LB_CLAIMED = "LB_CLAIMED";

		/// <summary>False Claim</summary>
		public static readonly String LB_FALSE_CLAIM = "LB_FALSE_CLAIM";
		/// <summary>
		/// FalseClaim.TypeStr lists these in the order of the FalseClaim.Type values none,
		/// nothingToClaim, wrongNumberMarked and claimedNumberUnmarked; a new type needs its key at
		/// the same position.
		/// </summary>
		public static readonly String LB_FALSE_CLAIM_NONE = "LB_FALSE_CLAIM_NONE";
		public static readonly String LB_FALSE_CLAIM_NOTHING_TO_CLAIM = "LB_FALSE_CLAIM_NOTHING_TO_CLAIM";
		public static readonly String LB_FALSE_CLAIM_WRONG_NUMBER_MARKED = "LB_FALSE_CLAIM_WRONG_NUMBER_MARKED";
		public static readonly String LB_FALSE_CLAIM_CLAIMED_NUMBER_UNMARKED = "LB_FALSE_CLAIM_CLAIMED_NUMBER_UNMARKED";

		/// <summary>
		/// The number counts stages back from the final, which is LB_1_STAGE.
		/// </summary>
		public static readonly String LB_1_STAGE = "LB_1_STAGE";
		public static readonly String LB_2_STAGE = "LB_2_STAGE";
		public static readonly String LB_3_STAGE = "LB_3_STAGE";
		public static readonly String LB_4_STAGE = "LB_4_STAGE";
		public static readonly String LB_5_STAGE = "LB_5_STAGE";
		public static readonly String LB_6_STAGE = "LB_6_STAGE";
		public static readonly String LB_7_STAGE = "LB_7_STAGE";
		public static readonly String LB_8_STAGE = "LB_8_STAGE";
		public static readonly String LB_9_STAGE = "LB_9_STAGE";
		public static readonly String LB_10_STAGE = "LB_10_STAGE";

		/// <summary>
		/// Index 0 is the final. TournamentInfoDialogView reads index stages-1-i for stage i, so
		/// with 2 stages, stage 1 is Final and stage 0 is Half Final. A tournament with more than
		/// these 10 stages shows no names at all.
		/// </summary>
		public static readonly String[] STAGE_NAMES = new String[] { LB_1_STAGE , LB_2_STAGE , LB_3_STAGE , LB_4_STAGE , LB_5_STAGE , LB_6_STAGE , LB_7_STAGE , LB_8_STAGE , LB_9_STAGE , LB_10_STAGE };

		public static readonly String LB_2ND_PLACE = "LB_2ND_PLACE";
		public static readonly String LB_3RD_PLACE = "LB_3RD_PLACE";

		/// <summary>
		/// The EXTRATIME, OVERTIME and PRIZES_LEFT defaults each contain an &lt;amount&gt; token.
		/// </summary>
		public static readonly String LB_GAME_MESSAGE_EXTRATIME = "LB_GAME_MESSAGE_EXTRATIME";
		public static readonly String LB_GAME_MESSAGE_OVERTIME = "LB_GAME_MESSAGE_OVERTIME";
		public static readonly String LB_GAME_MESSAGE_YOU_CLAIMED = "LB_GAME_MESSAGE_YOU_CLAIMED";
		public static readonly String LB_GAME_MESSAGE_OPP_CLAIMED = "LB_GAME_MESSAGE_OPP_CLAIMED";
		public static readonly String LB_GAME_MESSAGE_PRIZES_LEFT = "LB_GAME_MESSAGE_PRIZES_LEFT";
		public static readonly String LB_GAME_MESSAGE_LAST_PRIZE = "LB_GAME_MESSAGE_LAST_PRIZE";

		/// <summary>
		/// Its default also carries an &lt;amount&gt; token.
		/// </summary>
		public static readonly String LB_BALLS_LEFT = "LB_BALLS_LEFT";

		/// <summary>
		/// These three keys hold integer millisecond durations rather than text.
		/// </summary>
		public static readonly String GAMESCREEN_MESSAGE_DISPLAY_TIME_MS = "GAMESCREEN_MESSAGE_DISPLAY_TIME_MS";
		public static readonly String CLAIMED_MESSAGE_DISPLAY_TIME_MS = "CLAIMED_MESSAGE_DISPLAY_TIME_MS";
		public static readonly String PHASE_TIME_RUNNING_OUT_MS = "PHASE_TIME_RUNNING_OUT_MS";

		/// <summary>
		/// Boolean switch keys; this one and the two below all default to true in BTDefaultValues.
		/// </summary>
		public static readonly String SHOW_GAMECARD_HINTS = "SHOW_GAMECARD_HINTS";

		public static readonly String SHOW_CAN_CLAIM_ANIMATION = "SHOW_CAN_CLAIM_ANIMATION";
		public static readonly String SHOW_CAN_CLAIM_ANIMATION_ONLY_ONCE = "SHOW_CAN_CLAIM_ANIMATION_ONLY_ONCE";

        /// <summary>
        /// Sound keys hold asset names that differ from the field names, unlike the label keys.
        /// </summary>
        public static readonly String SFX_BUTTON_PRESS_DEFAULT = "sfx_button_press";
        public static readonly String SFX_MUS_LOBBY = "mus_lobby";
        public static readonly String SFX_FILL_SCORE = "sfx_fill_score";
        public static readonly String SFX_SWISH2 = "sfx_swish2";
        public static readonly String SFX_DOUBED = "sfx_item_daubed_complete";

        ////////////////////USER PREFS//////////////////
		public static readonly String USER_CFG_DONT_SHOW_FEEDBACK = "USER_CFG_DONT_SHOW_FEEDBACK";
        
    }
}
