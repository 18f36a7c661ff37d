/*
 * Registers fallback values on a Defaults object for the bingo-tournament keys of BTKeySet:
 * English label texts, display times in milliseconds, and boolean feature switches. The shared
 * client defaults are applied first. DefaultValues.loadAppletParams runs last, once every entry of
 * this method is in place.
 */
using System;

using com.selmeren.client;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.sound;

namespace com.selmeren.bingotournament.client.data
{
	public sealed class BTDefaultValues
	{
		public static void setDefaultValues(Client applet, Defaults defaults)
		{
			// Runs before the tournament entries, which are then added to the same Defaults
			// object.
			DefaultValues.setDefaultValues(applet, defaults);

			#region #Bingo
			defaults.putDefault(BTKeySet.LB_STAGE, "Stage");
			defaults.putDefault(BTKeySet.LB_STAGES , "Stages");
			defaults.putDefault(BTKeySet.LB_NTH_STAGE , "<stage>th stage");
			defaults.putDefault(BTKeySet.LB_WINNER , "Winner");
			defaults.putDefault(BTKeySet.LB_UNLOCK_IN , "Unlock in");
			defaults.putDefault(BTKeySet.LB_SECONDS , "Seconds");
			defaults.putDefault(BTKeySet.LB_GAME_STARTS_IN , "Game starts in");
			defaults.putDefault(BTKeySet.LB_START , "START!");
			// Texts like this keep their <winType>, <stage> or <amount> tokens and newline escapes
			// as written; nothing in this method fills them in.
			defaults.putDefault(BTKeySet.LB_START_INFO_MESSAGE , "First player to claim \n <winType> \n WINS");
			defaults.putDefault(BTKeySet.LB_OUT_OF_TOURNAMENT , "You are out of tournament");
			defaults.putDefault(BTKeySet.LB_YOU_WON_TOURNAMENT , "You won the tournament");
			defaults.putDefault(BTKeySet.LB_ENTER_TOURNAMENT , "Enter Tournament");
			defaults.putDefault(BTKeySet.LB_BALL_SPEED_INCREASED , "Speed increased");

			defaults.putDefault(BTKeySet.LB_NO_TOURNAMENTS_STARTED , "You have no started tournaments");
			defaults.putDefault(BTKeySet.LB_ABANDON_TOURNAMENT_CONFIRMATION , "Do you really want to leave tournament?");
			// Unknown settings, invalid settings and unknown tournament share one message. All six
			// failure keys are also listed in BTKeySet.START_TOURNAMENT_FAILED_RESONS.
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_UNKNOWN_SETTINGS , "This tournament no longer exist, please go back and chose another one");
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_INVALID_SETTINGS , "This tournament no longer exist, please go back and chose another one");
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_NOT_ENOUGH_MONEY , "You do not have enough coins to participate in this tournament");
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_NO_EMPTY_SAVE_SLOT , "You reached the max amount of tournaments. Please finish one if you Running tournaments first");
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_SERVER_ERROR , "something went wrong, please try again in a few minutes");
			defaults.putDefault(BTKeySet.LB_START_TOURNAMENT_FAILED_UNKNOWN_TOURNAMENT , "This tournament no longer exist, please go back and chose another one");

			// Of these labels, only the generic LB_DIAGONAL is left out of both the prize-type and
			// win-type name arrays of BTKeySet.
			defaults.putDefault(BTKeySet.LB_BINGO , "Bingo");
			defaults.putDefault(BTKeySet.LB_PATTERN , "Pattern");
			defaults.putDefault(BTKeySet.LB_VERTICAL , "Vertical");
			defaults.putDefault(BTKeySet.LB_HORIZONTAL , "Horizontal");
			defaults.putDefault(BTKeySet.LB_DIAGONAL_TB , "Diagonal TB");
			defaults.putDefault(BTKeySet.LB_DIAGONAL_BT , "Diagonal BT");
			defaults.putDefault(BTKeySet.LB_DIAGONAL , "Diagonal");
			defaults.putDefault(BTKeySet.LB_ONE_PRIZE , "1 prize");
			defaults.putDefault(BTKeySet.LB_TWO_PRIZES , "2 prizes");
			defaults.putDefault(BTKeySet.LB_THREE_PRIZES , "3 prizes");

			defaults.putDefault(BTKeySet.LB_RESULT_DRAW , "DRAW");
			defaults.putDefault(BTKeySet.LB_CLAIMED , "Claimed");

			defaults.putDefault(BTKeySet.LB_FALSE_CLAIM , "FALSE CLAIM");
			// FalseClaim.TypeStr maps Type.none to this key, so that case gets no text.
			defaults.putDefault(BTKeySet.LB_FALSE_CLAIM_NONE , string.Empty);
			defaults.putDefault(BTKeySet.LB_FALSE_CLAIM_NOTHING_TO_CLAIM , "Nothing to claim");
			defaults.putDefault(BTKeySet.LB_FALSE_CLAIM_WRONG_NUMBER_MARKED , "Wrong numer marked");
			defaults.putDefault(BTKeySet.LB_FALSE_CLAIM_CLAIMED_NUMBER_UNMARKED , "claimed number unmarked");

			// The number counts back from the final. The dialog ladder reads these through
			// STAGE_NAMES, so in a 10-stage tournament stage index 0 is shown as 1/512th and index
			// 9 as Final.
			defaults.putDefault(BTKeySet.LB_1_STAGE , "Final");
			defaults.putDefault(BTKeySet.LB_2_STAGE , "Half Final");
			defaults.putDefault(BTKeySet.LB_3_STAGE , "Quarter");
			defaults.putDefault(BTKeySet.LB_4_STAGE , "1/8th");
			defaults.putDefault(BTKeySet.LB_5_STAGE , "1/16th");
			defaults.putDefault(BTKeySet.LB_6_STAGE , "1/32nd");
			defaults.putDefault(BTKeySet.LB_7_STAGE , "1/64th");
			defaults.putDefault(BTKeySet.LB_8_STAGE , "1/128th");
			defaults.putDefault(BTKeySet.LB_9_STAGE , "1/256th");
			defaults.putDefault(BTKeySet.LB_10_STAGE , "1/512th");

			defaults.putDefault(BTKeySet.LB_2ND_PLACE , "2nd place");
			defaults.putDefault(BTKeySet.LB_3RD_PLACE , "3rd place");

			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_EXTRATIME , "Extra time! Added <amount> seconds");
			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_OVERTIME , "Overtime! Added <amount> seconds");
			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_YOU_CLAIMED , "You claimed a prize");
			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_OPP_CLAIMED , "Your opponent claimed a prize");
			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_PRIZES_LEFT , ". <amount> Prizes to go!");
			defaults.putDefault(BTKeySet.LB_GAME_MESSAGE_LAST_PRIZE , "Next prize claimed wins the game");

			// Here the <amount> token stands for a count of balls.
			defaults.putDefault(BTKeySet.LB_BALLS_LEFT , "<amount> balls left");

			// Integer times in milliseconds, as the key names state: 2000 is two seconds, 1500 one
			// and a half, and 3000 three.
			defaults.putDefault(BTKeySet.GAMESCREEN_MESSAGE_DISPLAY_TIME_MS , 2000);
			defaults.putDefault(BTKeySet.CLAIMED_MESSAGE_DISPLAY_TIME_MS , 1500);
			defaults.putDefault(BTKeySet.PHASE_TIME_RUNNING_OUT_MS , 3000);
			#endregion

			// Boolean switches rather than text; all three default to on.
			defaults.putDefault(BTKeySet.SHOW_GAMECARD_HINTS , true);

			defaults.putDefault(BTKeySet.SHOW_CAN_CLAIM_ANIMATION , true);
			defaults.putDefault(BTKeySet.SHOW_CAN_CLAIM_ANIMATION_ONLY_ONCE , true);


			// Called after every default above is registered.
			DefaultValues.loadAppletParams (applet, defaults);
		}
    }
}
