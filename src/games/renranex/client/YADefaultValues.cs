/*
 * Fills a caller-supplied Defaults table with this game's client settings in three steps. The
 * parent DefaultValues.setDefaultValues writes its shared entries first. A long run of putDefault
 * calls then adds game-specific entries, keyed by string literals or DefaultKeySet constants.
 * Finally DefaultValues.loadAppletParams is handed the same applet and table. The values mix
 * several types: ints, one double, booleans, Color objects and strings, some of which hold numbers
 * or flags as text. Whoever reads a key must therefore fetch it with the type written here.
 */
using com.selmeren.client;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.util.support;

namespace games.renranex.client
{
    /// <summary>
    /// Has no fields or instance members and is sealed, so it is used only through its static
    /// method, which keeps no state of its own between calls.
    /// </summary>
    public sealed class YADefaultValues
    {
        /// <summary>
        /// Reads nothing back and returns nothing; every effect is a putDefault on the passed-in
        /// table, which stays owned by the caller. Both parent calls receive the same applet and
        /// defaults references, so all three steps work on one shared table. Nothing here checks
        /// either argument for null before the parent call uses them.
        /// </summary>
        public static void setDefaultValues(Client applet, Defaults defaults)
        {
            // call parent
            DefaultValues.setDefaultValues(applet, defaults);

            // Stored as an int, 230. Nothing in this method converts it or checks its unit beyond
            // the key's spelling.
            defaults.putDefault("ROUND_STARTED_WARNING_THRESHOLD_SEC", 230);
            // The warning text is a separate key from the threshold above. Nothing here links the
            // two, so changing one leaves the other as it is.
            defaults.putDefault("LB_ROUND_STARTED_WARNING", "The round has already started! Are you sure you still want to join?");
            // Both rate-prompt counters are plain ints, 3 and 4, so readers must fetch them as
            // ints, not strings.
            defaults.putDefault("APP_LAUNCH_COUNT_NEEDED_TO_RATE_APP", 3);
            defaults.putDefault("PLAYED_GAMES_IN_A_ROW_NEEDED_TO_RATE_APP", 4);
            // Four dropdown labels, each a separate string key; the ALL, TURNBASED, REALTIME and
            // RUNNING keys are independent of the mode flags further down.
            defaults.putDefault("LB_DROPDOWN_ALL", "All");
            defaults.putDefault("LB_DROPDOWN_TURNBASED", "Turnbased");
            defaults.putDefault("LB_DROPDOWN_REALTIME", "Realtime");
            defaults.putDefault("LB_DROPDOWN_RUNNING", "Running");
            // Both hurry-up values are ints, and the triple value, 60, is twice the normal one,
            // 30.
            defaults.putDefault("HURRY_UP_REALTIME_NORMAL_TIME", 30);
            defaults.putDefault("HURRY_UP_REALTIME_TRIPLE_TIME", 60);
            // The quick-lobby player default is an int, 2, and is kept apart from
            // MINIMUM_PLAYERS_TO_START_GAME, which is put further down as 1.
            defaults.putDefault("QUICK_LOBBY_PLAYERS_DEFAULT", 2);
            defaults.putDefault("LB_HURRY_UP", "Hurrry up!");
            // The delay is an int (1) while the duration is a double (2.5), so the two
            // neighbouring keys hold different numeric types and must be read accordingly.
            defaults.putDefault("COUNT_UP_ANIM_DELAY_SEC", 1);
            defaults.putDefault("COUNT_UP_ANIM_DURATION_SEC", 2.5);
            // These chat colours are Color objects built from packed hex integers. The
            // QUICK_CHAT_PLAYERNAME_COLOR entries below hold the same hex digits as strings
            // prefixed with '#'. For example, 0x377AE2 here matches "#377ae2" there, and green,
            // orange and purple pair up the same way.
            defaults.putDefault("NORMAL_CHAT_ACTIONS_COLOR", new Color(0x3e3e3e));
            defaults.putDefault("NORMAL_CHAT_ACTION_COLOR_BLUE", new Color(0x377AE2));
            defaults.putDefault("NORMAL_CHAT_ACTION_COLOR_GREEN", new Color(0x1fab5b));
            defaults.putDefault("NORMAL_CHAT_ACTION_COLOR_ORANGE", new Color(0xf39c12));
            defaults.putDefault("NORMAL_CHAT_ACTION_COLOR_PURPLE", new Color(0x9b59b6));
            // The template carries three angle-bracket tokens, <playername>, <score> and
            // <scoreitem>, and is stored as an unexpanded literal.
            defaults.putDefault("QUICK_CHAT_ACTION_PLAYER_HAS_PLAYED_COMBINATION", "<playername> has played <score> with <scoreitem>");
            // Mixes an <xpoints> token with an inline <#D4AF37>...</color> tag. Placeholders and
            // markup here share the same angle-bracket syntax, so editing either must keep both
            // intact.
            defaults.putDefault("QUICK_CHAT_ANNOUNCEMENT_POINTS_LEFT_TO_WIN_JACKPOT", "Only <xpoints> left to win the <#D4AF37>Jackpot!!</color>");
            // Holds two tokens, <jackpot> and <points>, plus the same inline colour tag as the
            // announcement above.
            defaults.putDefault("QUICK_CHAT_ANNOUNCEMENT_JACKPOT", "<#D4AF37>JACKPOT:</color> <jackpot> - Get <points> points to win the Jackpot!");
            // Held as strings beginning with '#', not as Color objects, so a reader needing a
            // Color must convert them; see the matching Color entries above.
            defaults.putDefault("QUICK_CHAT_PLAYERNAME_COLOR_BLUE", "#377ae2");
            defaults.putDefault("QUICK_CHAT_PLAYERNAME_COLOR_GREEN", "#1fab5b");
            defaults.putDefault("QUICK_CHAT_PLAYERNAME_COLOR_ORANGE", "#f39c12");
            defaults.putDefault("QUICK_CHAT_PLAYERNAME_COLOR_PURPLE", "#9b59b6");
            // Reuses the <points> token and wording of the jackpot announcement above, without its
            // colour tag or <jackpot> token.
            defaults.putDefault("LB_POINTS_TO_WIN_JACKPOT", "Get <points> points to win the Jackpot!");
            defaults.putDefault("LB_TOP_PLAYERS", "TOP PLAYERS");
            defaults.putDefault("LB_RECAP_TITLE", "Recap Title");
            defaults.putDefault("LB_RECAP_DESCRIPTION", "This happened when you were away:");
            // One string in which the \n\n escape puts a blank line after the first sentence,
            // before the longer paragraph that follows.
            defaults.putDefault("LB_YA_GAME_LIST_EMPTY_SCREEN_TEXT", "PRESS ON PLAY NOW START A GAME!!\n\nLorem ipsum dolor sit amet, consectetur adipiscing elit. Donec non iaculis lectus. Mauris a consectetur ipsum. Sed eget urna dui. Nunc vitae turpis lacinia, condimentum enim eu, venenatis nulla. Donec in rhoncus eros, egestas vehicula mauris. Nunc sit amet elit luctus, tincidunt lectus eu, gravida quam. Ut massa eros, molestie et pulvinar et, scelerisque a mauris. Sed hendrerit nisi felis, a viverra nulla viverra nec.");
            // Result labels for draw, loss and win; the three are separate keys with no shared
            // prefix.
            defaults.putDefault("LB_FINISHED_GAME_DRAW", "DRAW");
            defaults.putDefault("LB_LOST", "LOST");
            defaults.putDefault("LB_WON", "WON");
            defaults.putDefault("LB_FINISHED_GAMES_HEADER_TEXT", "Finished Games");
            // The your-turn and their-turn headers sit beside the finished-games header as three
            // independent string keys.
            defaults.putDefault("LB_YOUR_TURN_HEADER_TEXT", "Your Turn");
            defaults.putDefault("LB_THEIR_TURN_HEADER_TEXT", "Their Turn");
            // Three feature flags stored as real booleans. Entries further down, such as
            // DEBUG_LOGGING, instead hold the text "true".
            defaults.putDefault("SHOW_INTRO", true);
            defaults.putDefault("ENABLE_CUP_SHOP", true);
            defaults.putDefault("ENABLE_DICE_SHOP", true);
            defaults.putDefault("LB_INTRO_READY", "Ready");
            defaults.putDefault("LB_INTRO_START", "Start");
            // The cup and dice customisation labels relate to the ENABLE_CUP_SHOP and
            // ENABLE_DICE_SHOP flags above only by naming; nothing here ties them.
            defaults.putDefault("LB_CUSTOMIZABLES", "Cups");
            defaults.putDefault("LB_CUSTOMIZABLES_DICE", "Dice");
            // Keyed through a DefaultKeySet constant rather than a literal. The value is one
            // string of four semicolon-terminated entries. Splitting it on ';' yields 500000, "
            // d750000", " 1000000", " 2500000" and an empty trailing piece. Only the second entry
            // carries the leading d.
            defaults.putDefault(DefaultKeySet.SIMPLE_POINT_RATE_SERIES, "500000; d750000; 1000000; 2500000;");
            // HTML-wrapped so that the <br> breaks the label into two lines wherever it is
            // rendered as HTML. The triple and party lock texts differ only in the level digit, 2
            // versus 3.
            defaults.putDefault("LB_TRIPLE_GAME_LOCKED", "<html>Unlocks<br>at level 2</html>");
            defaults.putDefault("LB_PARTY_GAME_LOCKED", "<html>Unlocks<br>at level 3</html>");
            // Mode, bet and party labels are plain strings without HTML wrapping, unlike the lock
            // and rules texts beside them.
            defaults.putDefault("LB_GAME_MODE", "Mode");
            defaults.putDefault("LB_BET", "Bet");
            defaults.putDefault("LB_PARTY_MODE", "Party");
            // The three rules descriptions hold identical text, so as set here the normal, triple
            // and party modes show the same description.
            defaults.putDefault("LB_DEFAULT_RULES_DESC", "<html>Description of the<br>game mode</html>");
            defaults.putDefault("LB_DEFAULT_RULES_TRIPPLE_DESC", "<html>Description of the<br>game mode</html>");
            defaults.putDefault("LB_DEFAULT_RULES_PARTY_DESC", "<html>Description of the<br>game mode</html>");
            // Bottom and top score labels are separate keys from the LB_UPPER and LB_LOWER labels
            // further down.
            defaults.putDefault("LB_TOTAL_BOTTOM_SCORE", "Bottom points");
            defaults.putDefault("LB_TOTAL_TOP_SCORE", "Top points");
            defaults.putDefault("LB_ROOM_FILTER", "Room filter");
            defaults.putDefault("LB_NEW_ROUND", "New round");
            defaults.putDefault("LB_ROUND_ENDS", "Round ends");
            defaults.putDefault("LB_MESSAGE_PANEL_TITLE", "Message");
            defaults.putDefault("LB_COSTS", "Costs");
            defaults.putDefault("LB_PRICE_TO_JOIN", "Price to join");
            // A DefaultKeySet-keyed string holding a single <amount> token.
            defaults.putDefault(DefaultKeySet.LB_GAME_TILE_PRICE, "Price: <amount>");
            // Uses a literal key, unlike SIMPLE_POINT_RATE_SERIES above, but the same
            // semicolon-terminated format. It holds ten ascending entries from 500 to 10000000.
            // Only the sixth, d1000000, has the d prefix.
            defaults.putDefault("POINT_RATE_SERIES", "500; 1000; 250000; 500000; 750000; d1000000; 2500000; 5000000; 7500000; 10000000;");
            defaults.putDefault("LB_VIP_POINT_RATE", "Cost per point");
            defaults.putDefault(DefaultKeySet.LB_BACK, "Tebug");
            // Contains a single bare %, unlike the %s and %d specifiers in the LB_TW_GAME_POT
            // entries further down.
            defaults.putDefault("LB_TURN_PLAYER", "Turn: %");
            // ARROW_TIME is the string "4", not an int, so a reader wanting a number must parse
            // it.
            defaults.putDefault("ARROW_TIME", "4");
            // LB_ROUND and LB_ROUND_NUM further down are put with the same text.
            defaults.putDefault("LB_ROUND", "Ronde nr:");
            // The two '|' characters split this message into three segments. The second-offence
            // text below also has two '|' and so three segments.
            defaults.putDefault("LB_LOST_TURN", "Unfortunately, you ran out of time. |To keep the game progressing at a friendly speed, please make your moves in time. |Failure to do so the next time, will result in a loss.");
            defaults.putDefault("LB_LOST_TURN_2", "Unfortunately, for the second time, you did not respond in time. |To let the other players enjoy the game at a friendly speed, |you have been removed from the game.");
            // The caption is a separate key from the two lost-turn messages it accompanies.
            defaults.putDefault("LB_LOST_TURN_CAPTION", "You have lost your turn");
            // Holds a single <points> token.
            defaults.putDefault("LB_AT_MONEY_POINTS", "At <points> points");
            // The single-player and multi-player jackpot texts share the <player> and <jackpot>
            // tokens. The personal variant below has only <jackpot>.
            defaults.putDefault("LB_PLAYER_WON_JACKPOT", "Player <player> has won the jackpot of <jackpot>");
            defaults.putDefault("LB_PLAYERS_WON_JACKPOT", "Players <player> have won the jackpot of <jackpot>");
            defaults.putDefault("LB__WON_JACKPOT", "You won the jackpot of <jackpot>");
            defaults.putDefault("LB_JACKPOT", "Jackpot");
            // Jackpot point targets are ints, and the triple target is six times the normal one:
            // 600 × 6 = 3600.
            defaults.putDefault("JACKPOT_NORMAL_POINTS", 600);
            defaults.putDefault("JACKPOT_TRIPPLE_POINTS", 3600);
            // The jackpot feature flag is a boolean defaulting to false. The fee beside it is the
            // text "-5%", sign and percent included, not a number.
            defaults.putDefault("JACKPOT_ENABLE", false);
            defaults.putDefault("JACKPOT_FEE", "-5%");
            // Titles for the two round-end outcomes where play cannot finish normally, with the
            // refund text as a separate key.
            defaults.putDefault("LB_NOT_ENOUGH_PLAYERS_TITLE", "There aren't enough players to start the game");
            defaults.putDefault("LB_NO_WINNERS_TITLE", "There were no winners this round");
            defaults.putDefault("LB_NO_WINNERS_TEXT", "Your credits will be refunded");
            defaults.putDefault("LB_DEFAULT", "Default");
            // Rating and streak labels; WINSTREAK, WINS and TOTAL are in capitals, while the ON
            // and OFF labels after them are separate keys.
            defaults.putDefault("LB_GOT_RAITING", "Got");
            defaults.putDefault("LB_LOST_RAITING", "Lost");
            defaults.putDefault("LB_WINSTREAK", "WINSTREAK");
            defaults.putDefault("LB_WINS", "WINS");
            defaults.putDefault("LB_TOTAL", "TOTAL");
            defaults.putDefault("LB_ON", "ON");
            defaults.putDefault("LB_OFF", "OFF");
            // Keyed through a DefaultKeySet constant. Its value "time" is the same text as the
            // literal-keyed SF_TIME further down.
            defaults.putDefault(DefaultKeySet.LB_TIME, "time");
            // Game-flow labels for leaving, the next round, join price, points and new items, each
            // a plain string.
            defaults.putDefault("LB_LEAVE_GAME", "Leave game");
            defaults.putDefault("LB_NEXT_ROUND", "Next round");
            defaults.putDefault("LB_JOIN_PRICE", "Join price");
            defaults.putDefault("LB_POINTS", "Points");
            defaults.putDefault("LB_NEW", "New");
            // Place labels run from 1 through 10, with place 1 worded as Winner instead of an
            // ordinal. The LB_WIN_*_CHAT templates further down cover the same ten places.
            defaults.putDefault("LB_PLACE_1", "Winner");
            defaults.putDefault("LB_PLACE_2", "2nd place");
            defaults.putDefault("LB_PLACE_3", "3rd place");
            defaults.putDefault("LB_PLACE_4", "4th place");
            defaults.putDefault("LB_PLACE_5", "5th place");
            defaults.putDefault("LB_PLACE_6", "6th place");
            defaults.putDefault("LB_PLACE_7", "7th place");
            defaults.putDefault("LB_PLACE_8", "8th place");
            defaults.putDefault("LB_PLACE_9", "9th place");
            defaults.putDefault("LB_PLACE_10", "10th place");
            // Statistic labels share the LB_STAT_RENRANEX prefix; the suffix names the mode,
            // NORMAL or TRIPPLE, and the count.
            defaults.putDefault("LB_STAT_RENRANEX_RENRANEX", "Renranex");
            // The normal-mode count labels cover 1 through 5. The triple set below covers 1
            // through 6 and then 9, 11 and 13, nine keys in all.
            defaults.putDefault("LB_STAT_RENRANEX_1_RENRANEX_NORMAL", "# Renranex per game : 1");
            defaults.putDefault("LB_STAT_RENRANEX_2_RENRANEX_NORMAL", "# Renranex per game : 2");
            defaults.putDefault("LB_STAT_RENRANEX_3_RENRANEX_NORMAL", "# Renranex per game : 3");
            defaults.putDefault("LB_STAT_RENRANEX_4_RENRANEX_NORMAL", "# Renranex per game : 4");
            defaults.putDefault("LB_STAT_RENRANEX_5_RENRANEX_NORMAL", "# Renranex per game : 5");
            defaults.putDefault("LB_STAT_RENRANEX_1_RENRANEX_TRIPPLE", "# Renranex per Y3 : 1");
            defaults.putDefault("LB_STAT_RENRANEX_2_RENRANEX_TRIPPLE", "# Renranex per Y3 : 2");
            defaults.putDefault("LB_STAT_RENRANEX_3_RENRANEX_TRIPPLE", "# Renranex per Y3 : 3");
            defaults.putDefault("LB_STAT_RENRANEX_4_RENRANEX_TRIPPLE", "# Renranex per Y3 : 4");
            defaults.putDefault("LB_STAT_RENRANEX_5_RENRANEX_TRIPPLE", "# Renranex per Y3 : 5");
            defaults.putDefault("LB_STAT_RENRANEX_6_RENRANEX_TRIPPLE", "# Renranex per Y3 : 6");
            defaults.putDefault("LB_STAT_RENRANEX_9_RENRANEX_TRIPPLE", "# Renranex per Y3 : 9");
            defaults.putDefault("LB_STAT_RENRANEX_11_RENRANEX_TRIPPLE", "# Renranex per Y3 : 11");
            defaults.putDefault("LB_STAT_RENRANEX_13_RENRANEX_TRIPPLE", "# Renranex per Y3 : 13");
            // Count and score statistics for bonus claims, strikes and score thresholds; the
            // thresholds 300 and 800 appear only inside the key names and text.
            defaults.putDefault("LB_STAT_RENRANEX_UPPER_BONUS_CLAIMED_COUNT", "# Upper bonus claimed");
            defaults.putDefault("LB_STAT_RENRANEX_STRIKES_COUNT", "# Strike throughs");
            defaults.putDefault("LB_STAT_RENRANEX_SCORES_300_NORMAL", "Classic SYAScoreMsg 300");
            defaults.putDefault("LB_STAT_RENRANEX_SCORES_800_TRIPPLE", "Tripple SYAScoreMsg 800");
            defaults.putDefault("LB_STAT_RENRANEX_HIGHEST_CHANCE_COUNT", "Highest chance ever");
            // The maximum-score and completion statistics come in pairs keyed by mode, RENRANEX
            // and TRIPLE, except the bottom and top maximum-score labels.
            defaults.putDefault("LB_STAT_RENRANEX_MAX_SCORE_RENRANEX", "Max score");
            defaults.putDefault("LB_STAT_RENRANEX_MAX_SCORE_TRIPLE", "Max score in Y3");
            defaults.putDefault("LB_STAT_RENRANEX_MAX_SCORE_BOTTOM", "Max score bottom");
            defaults.putDefault("LB_STAT_RENRANEX_MAX_SCORE_TOP", "Max score top");
            defaults.putDefault("LB_STAT_RENRANEX_BOTTOM_COMPLETE_RENRANEX", "Bottom complete");
            defaults.putDefault("LB_STAT_RENRANEX_BOTTOM_COMPLETE_TRIPLE", "Bottom complete in Y3");
            defaults.putDefault("LB_STAT_RENRANEX_CARD_COMPLETE_RENRANEX", "Card complete");
            defaults.putDefault("LB_STAT_RENRANEX_CARD_COMPLETE_TRIPLE", "Card complete in Y3");
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_PLAYED_RENRANEX", "Played Renranex");
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_PLAYED_TRIPLE", "Played Triple");
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_WON_RENRANEX", "Won Renranex");
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_WON_TRIPLE", "Won Triple");
            // The two maximum-count labels cover the Y1 and Y3 wordings used across these
            // statistics.
            defaults.putDefault("LB_STAT_MAX_NUMBER_RENRANEX_IN_RENRANEX", "Max # of renranex per Y1");
            defaults.putDefault("LB_STAT_MAX_NUMBER_RENRANEX_IN_TRIPLE", "Max # of renranex per Y3");
            defaults.putDefault("LB_STAT_RENRANEX_JACKPOT", "Won jackpot");
            // Five party-mode statistics: played, won, top-3, top-3 in the last 10 seconds, and
            // played time.
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_PLAYED_PARTYMODE", "Played Partymode");
            defaults.putDefault("LB_STAT_RENRANEX_GAMES_WON_PARTYMODE", "Won Partymode");
            defaults.putDefault("LB_STAT_RENRANEX_TOP_3_PARTYMODE", "Top-3 in Partymode");
            defaults.putDefault("LB_STAT_RENRANEX_TOP_3_LAST_10_SEC_PARTYMODE", "Top-3 (last 10 sec) in Partymode");
            defaults.putDefault("LB_STAT_RENRANEX_PLAYED_TIME_PARTYMODE", "Played time in Partymode");
            // Labels for the normal and triple modes, separate from LB_PARTY_MODE above.
            defaults.putDefault("LB_NORMAL_MODE", "Normal");
            defaults.putDefault("LB_TRIPLE_MODE", "Triple");
            // DEBUG_LOGGING is the string "true", not a boolean, unlike SHOW_INTRO and the other
            // flags put with true. A reader expecting a bool must convert it.
            defaults.putDefault("DEBUG_LOGGING", "true");
            // Labels for the six upper-section faces, put in face order from one through six.
            defaults.putDefault("LB_ACES", "Aces");
            defaults.putDefault("LB_TWOS", "Twos");
            defaults.putDefault("LB_THREES", "Threes");
            defaults.putDefault("LB_FOURS", "Fours");
            defaults.putDefault("LB_FIVES", "Fives");
            defaults.putDefault("LB_SIXES", "Sizes");
            // Score-card totals and bonus labels; LB_TOTAL is put here with the same text as in
            // the statistics block above.
            defaults.putDefault("LB_TOTAL_SCORE", "Total score");
            defaults.putDefault("LB_TOTAL", "TOTAL");
            defaults.putDefault("LB_BONUS", "BONUS");
            defaults.putDefault("LB_TOTAL_BONUS", "Total bonus");
            defaults.putDefault("LB_ROYAL_BONUS", "Royal bonus");
            // Lower-section category labels, one key per scoring category, followed by chance and
            // the upper and lower section names.
            defaults.putDefault("LB_3_OF_KIND", "3 of kind");
            defaults.putDefault("LB_4_OF_KIND", "4 of kind");
            defaults.putDefault("LB_SMALL_STRAIGHT", "Sm. straight");
            defaults.putDefault("LB_LARGE_STRAIGHT", "Lg. straight");
            defaults.putDefault("LB_FULL_HOUSE", "Full House");
            defaults.putDefault("LB_ROYAL_DICE", "Royal Dice");
            defaults.putDefault("LB_YATHZEE", "YATHZEE");
            defaults.putDefault("LB_CHANCE", "Chance");
            defaults.putDefault("LB_UPPER", "upper");
            defaults.putDefault("LB_LOWER", "lower");
            defaults.putDefault("LB_END_SCORE", "END SCORE");
            // This threshold label is fixed text, and no numeric key in this method holds 63.
            defaults.putDefault("LB_63_OR_MORE", "63 or more");
            // A format string with %s then %d, so a printf-style formatter filling it needs a
            // string argument followed by an integer, in that order.
            defaults.putDefault(DefaultKeySet.LB_TW_GAME_POT_2, "%s (%d speler(s))");
            // Four sound keys whose values mix plain and underscore spellings; each value is
            // stored exactly as written.
            defaults.putDefault("SD_SHAKE", "shake");
            defaults.putDefault("SD_SELECT_DICE", "selectdice");
            defaults.putDefault("SD_THROW_DICE", "throw_dice");
            defaults.putDefault("SD_WRITE_SCORE", "write_score");
            defaults.putDefault("SF_TIME", "time");
            // The GSID label colour is a '#'-prefixed string, not a Color object.
            defaults.putDefault("GSID_LABEL_COLOR", "#AA2222");
            // Both the publish-button key and its value are booleans keyed through a DefaultKeySet
            // constant.
            defaults.putDefault(DefaultKeySet.ENABLE_PUBLISH_BUTTON, true);
            // Three %s slots, so with a printf-style formatter the arguments "10", "5" and "15"
            // give "10 + 5 = 15".
            defaults.putDefault(DefaultKeySet.LB_TW_GAME_POT, "%s + %s = %s");
            // These two flags are the string "true", not booleans, as is
            // BUY_WARNING_DIALOG_ENABLED below.
            defaults.putDefault("ENABLE_TO_PLAY_OR_NOT_TO_PLAY_DIALOG", "true");
            defaults.putDefault("INGAME_ANIM_ENABLED", "true");
            defaults.putDefault("LB_DISABLE_INGAME_ANIM", "Disable in-game animation");
            defaults.putDefault("LB_ROUND_NUM", "Ronde nr:");
            // ROUND_PRICE is the string "5000" rather than an int, so it must be parsed where a
            // number is needed.
            defaults.putDefault("ROUND_PRICE", "5000");
            defaults.putDefault("BUY_WARNING_DIALOG_ENABLED", "true");
            // A real boolean, unlike the string-valued BUY_WARNING_DIALOG_ENABLED just above it.
            defaults.putDefault("USER_CFG_PERSONAL_RESULT_DIALOG_VISIBLE", true);
            // An int, 1, separate from QUICK_LOBBY_PLAYERS_DEFAULT above, which is 2.
            defaults.putDefault("MINIMUM_PLAYERS_TO_START_GAME", 1);
            // The game port is an int, 4461, under a DefaultKeySet constant.
            defaults.putDefault(DefaultKeySet.GAME_PORT, 4461);
            // These two GSID entries start as '#'-prefixed strings. The CL_* entries after them
            // hold Color objects, including the predefined Color.white and Color.lightGray.
            defaults.putDefault("CL_FOREGROUND_GSID", "#003250");
            defaults.putDefault("CL_NO_SPINS_GSID", "#9f0307");
            // The packed value 0x9f0307 is shared by the balls-left, first-balance and balance
            // entries, and matches the digits of the CL_NO_SPINS_GSID string. The value 0x514626
            // is likewise shared by the no-spins screen and the default foreground.
            defaults.putDefault("CL_FOREGROUND_NUM_OF_BALLS_LEFT", new Color(0x9f0307));
            defaults.putDefault("CL_FOREGROUND_NO_SPINS_LEFT_SCREEN", new Color(0x514626));
            defaults.putDefault("CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_SUB", new Color(0x9f8b4f));
            defaults.putDefault("CL_FOREGROUND_NO_SPINS_LEFT_SCREEN_2", Color.white);
            defaults.putDefault("CL_FOREGROUND_BUY_CARDS_DIALOG_1", new Color(0x716b48));
            defaults.putDefault("CL_FOREGROUND_REEL", new Color(0x610000));
            defaults.putDefault("CL_FOREGROUND_REEL_DISABLED", Color.lightGray);
            defaults.putDefault("CL_FOREGROUND_BALANCE_1ST", new Color(0x9f0307));
            defaults.putDefault("CL_FOREGROUND_BALANCE", new Color(0x9f0307));
            defaults.putDefault("CL_FOREGROUND_DEFAULT", new Color(0x514626));
            defaults.putDefault("CL_FOREGROUND_GSID", Color.white);
            // The card and result-dialog colours are all built from packed hex integers with new
            // Color.
            defaults.putDefault("CL_BACKGROUND_CARD_PATTERN", new Color(0xd1ac9b));
            defaults.putDefault("CL_FOREGROUND_CARD_NUMBER", new Color(0x594e33));
            defaults.putDefault("CL_FOREGROUND_RESULT_DIALOG_MONEY", new Color(0x670000));
            defaults.putDefault("CL_FOREGROUND_RESULT_DIALOG_LABEL", new Color(0xff9400));
            defaults.putDefault("CL_BORDER_RESULT_DIALOG_LABEL", new Color(0xffba00));
            defaults.putDefault("CL_BORDER_2_RESULT_DIALOG_LABEL", new Color(0xefefde));
            defaults.putDefault("CL_BACKGROUND_RESULT_DIALOG_LABEL", new Color(0xf0f0f0));
            defaults.putDefault("CL_BACKGROUND_2_RESULT_DIALOG_LABEL", new Color(0xfdfdfd));
            defaults.putDefault("LB_BUY_CARDS_DIALOG_TEXT", "Je gaat nu 4 kaarten kopen.");
            defaults.putDefault("LB_BUY_CARDS_DIALOG_TEXT", "Je gaat nu 4 kaarten kopen.");
            defaults.putDefault("LB_BUY_WARNING_DIALOG_TITLE", "Warning");
            // HTML with a centred paragraph and a <br>, so its layout depends on the text being
            // rendered as HTML.
            defaults.putDefault("LB_BUY_WARNING_DIALOG_TEXT", "<html><p align=center>The card you will buy,<br> will be bought for the current round</p></html>");
            // Wraps its text in a font size tag inside HTML, separate from the title and text keys
            // above.
            defaults.putDefault("LB_BUY_WARNING_DIALOG_CHECKBOX", "<html><font size=2>Do not ask me again</font></html>");
            // Ten chat templates, 1st through 10th, each with <name>, <points> and <amount>
            // tokens; only the ordinal differs between them.
            defaults.putDefault("LB_WIN_1ST_CHAT", "<name> has taken 1st place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_2ND_CHAT", "<name> has taken 2nd place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_3RD_CHAT", "<name> has taken 3rd place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_4TH_CHAT", "<name> has taken 4th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_5TH_CHAT", "<name> has taken 5th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_6TH_CHAT", "<name> has taken 6th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_7TH_CHAT", "<name> has taken 7th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_8TH_CHAT", "<name> has taken 8th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_9TH_CHAT", "<name> has taken 9th place with <points> and won <amount>");
            defaults.putDefault("LB_WIN_10TH_CHAT", "<name> has taken 10th place with <points> and won <amount>");
            // The jackpot chat template uses <name> and <amount> but no <points> token, unlike the
            // place templates above.
            defaults.putDefault("LB_WIN_JACKPOT_CHAT", "<name> has won jackpot <amount>");
            defaults.putDefault("LB_JACKPOT", "Jackpot");
            // Place labels for the first three places only, distinct from the LB_PLACE_1 to
            // LB_PLACE_10 keys above.
            defaults.putDefault("LB_1ST_PLACE", "1st place");
            defaults.putDefault("LB_2ND_PLACE", "2nd place");
            defaults.putDefault("LB_3RD_PLACE", "3rd place");
            // Result-dialog labels keyed by DefaultKeySet constants rather than literals.
            defaults.putDefault(DefaultKeySet.LB_RESULT_DIALOG_TOTAL_SCORED, "TOTAL SCORED");
            defaults.putDefault(DefaultKeySet.LB_RESULT_DIALOG_BONUS_VIP, "VIP bonus");
            defaults.putDefault(DefaultKeySet.LB_RESULT_DIALOG_BONUS_SVIP, "SVIP bonus");
            // A boolean that defaults to false. The SuperParty and RenraNex round texts below sit
            // beside it.
            defaults.putDefault("PARTYMODE", false);
            // Holds a single <rooms-comma-separated-list> token inside HTML with a <br> on each
            // side.
            defaults.putDefault("LB_WAIT_FOR_SUPER_PARTY_ROUND_2", "<html>Just a moment, we're waiting for room(s)<br><rooms-comma-separated-list><br>to become ready for the SuperBingo round<html>");
            // Result summary labels for XP, money, throws and game time.
            defaults.putDefault("LB_XP_SCORED", "XP scored");
            defaults.putDefault("LB_MONEY_WON", "Money won");
            defaults.putDefault("LB_RENRANEXS_THROWN", "RenraNexs thrown");
            defaults.putDefault("LB_GAME_TIME", "Game time");
            // The last-player overlay question and its title are separate keys.
            defaults.putDefault("LB_LAST_PLAYER_OVERLAY_QUESTION", "Your opponent has left the game. Do you want to continue play and try to gather enough points for the jackpot? ");
            defaults.putDefault("LB_LAST_PLAYER_OVERLAY_TITTE", "Question");
            defaults.putDefault("LB_SUPER_POT_ROUND_BEGINS_IN", "Super pot round begins in");
            defaults.putDefault("LB_WAITING_FOR_OTHER_ROOMS_TO_FINISH", "Waiting for other rooms to finish");
            defaults.putDefault("LB_CHANGE_ROOM_CONFIRMATION", "Do your really want go to home?");
            // The round-status texts come in two groups, SB and PPP, each with a get-ready and a
            // currently-played text; SB alone has a next-round text.
            defaults.putDefault("LB_NEXT_ROUND_WILL_BE_SB_ROUND", "The next round we will play for the SuperParty");
            defaults.putDefault("LB_ITS_SB_ROUND", "The SuperParty round is currently being played!");
            defaults.putDefault("LB_SB_ROUND_GET_READY", "Get ready, the SuperParty round is beginning!");
            defaults.putDefault("LB_PPP_ROUND_GET_READY", "Get ready, the round is beginning!");
            defaults.putDefault("LB_ITS_PPP_ROUND", "The RenraNex round is currently being played!");
            // The label used for a robot opponent, a plain string.
            defaults.putDefault("LB_ROBOT", "Robot");
            // A DefaultKeySet-keyed boolean set to true.
            defaults.putDefault(DefaultKeySet.ENABLE_TUTORIAL_BUTTON, true);
            // Tutorial texts are wrapped in <html> tags so that inline <br> and similar markup
            // apply when rendered.
            defaults.putDefault("LB_TUTORIAL_OBJECTIVE", "<html>The objective of the game is to end with more points than your opponent.</html>");
            defaults.putDefault("LB_TUTORIAL_CARD_EXPLANE", "<html>We marked off a few points on your card already to speed up the tutorial. Each normal game starts with a blank score card.</html>");
            // This text lists One = 4, Two = 6, Tree = 12, Five = 10 and Six = 18, which sums to
            // 50. The LB_TUTORIAL_MSG_2_2 text below lists Five = 15, which sums to 55.
            defaults.putDefault("LB_TUTORIAL_UPPER_SECTION", "<html>Upper section is marked with the exception of fours. One = 4 Two = 6 Tree = 12 Five = 10 Six = 18.</html>");
            defaults.putDefault("LB_TUTORIAL_LOWER_SECTION", "<html>Lower section has 3 and 4 of a kind marked.</html>");
            // This set is keyed by step n from 1 to 16. Steps 1, 4, 6, 9, 12 and 15 have both a
            // BEFORE_YOUR_THROW and an AFTER_YOUR_THROW text. The other steps have only
            // AFTER_YOUR_THROW.
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_1", "<html>You have 3 throws each turn. Throw the dice.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_1", "<html>Select the numbers you want to keep. Since you have two Fives already. Select the fives and throw again with the left over dices.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_2", "<html>Select the 5 and throw again with the remaining dices.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_3", "<html>You have 3 fives and 2 ones. This is a full house. Mark the full house on your score card for 25 points.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_4", "<html>Your turn again. Throw the dice.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_4", "<html>You threw a small straight. Select 3, 4, 5, & 6. Continue to throw to see if you can make a large street.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_5", "<html>You threw a large straight. Mark the large Straight on your score card.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_6", "<html>Your turn, Throw the dice!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_6", "<html>You have 3 fives, let's try if you can get all 5. Select the fives and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_7", "<html>Select the fourth 5 and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_8", "<html>What a shame. Since you can't place this score anywhere, mark it as chance which will make you score the total of this throw.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_9", "<html>Your turn again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_9", "<html>Select the 2 fours and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_10", "<html>Select the four and throw again.</html>");
            // Uses a <br> between its two sentences. The 63 and 35 in it are prose only; no
            // numeric key in this method holds either.
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_11", "<html>Mark the fours in the upper section behind fours.<br>Since your total for the upper section is more than 63 points. You get 35 bonus points!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_12", "<html>Your turn! Fire away!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_12", "<html>Only two places to mark left. Let's try to get a royaldice. Keep the 2 sixes and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_13", "<html>Keep the six and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_14", "<html>What a pitty. This turn will give us you no points. Mark the small straight for 0 points.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_15", "<html>Your last turn. Make it count!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_15", "<html>Save the 1's and throw again</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_16", "<html>ROYALDICE!! Congratulations. Mark the royal dice on your score card. You get bonus points for each royaldice!</html>");
            // The closing congratulation is keyed through a DefaultKeySet constant, unlike the
            // literal-keyed step texts around it.
            defaults.putDefault(DefaultKeySet.LB_TUTORIAL_MSG_CONGRATULATION, "<html>You won! You are now ready to play an actual game. Start with a normal game and work your way up to Triple or partymode!</html>");
            // Starts a second tutorial sequence keyed LB_TUTORIAL_MSG_n, with some n split into
            // _1, _2 or _3 parts. Several texts repeat the step-keyed ones above word for word;
            // for example, MSG_5 matches AFTER_YOUR_THROW_1.
            defaults.putDefault("LB_TUTORIAL_MSG_1", "<html>Please read the instructions carefully! The objective of the game is to score as most points as possible.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_2_1", "<html>Mark scoreboard with an arrow. We marked off a few points on your cards already to speed up the tutorial. Each normal game starts with a blank score card.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_2_2", "<html>Upper section is marked with the exception of fours. One = 4 Two = 6 Tree = 12 Five = 15 Six = 18.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_2_3", "<html>Lower section has 3 and 4 of a kind  marked</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_4", "<html>You have 3 throws each turn. Throw the dice!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_5", "<html>Select the numbers you want to keep. Since you have two Fives already. Select the fives and throw again with the left over dices.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_7", "<html>Select the 5 and throw again with the remaining dices.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_9", "<html>You have 3 fives and 2 ones. This is a full house. Mark the full house on your score card for 25 points.</html>");
            // Texts about ranking, the round timer and winnings appear only in this second
            // sequence, not in the step-keyed one.
            defaults.putDefault("LB_TUTORIAL_MSG_10", "<html>God job, you currently ranked on the first place, go on.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_11", "<html>This is the leaderboard.  In Partymode you play with more players than in the normal mode. The ranking always shows the currently leading player with the highest score. Right now you are ranked 2.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_12", "<html>This is the round timer. It will show you how much time is left in the current round. If the timer counts to 0, the round will end. So don�t dally too much!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_13", "<html>Here you can see the winnings you can claim, based on your ranking at the end of the game.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_14", "<html>Next turn, throw the dices again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_15_1", "<html>You threw a small straight. Select 3, 4, 5, & 6. Continue to throw to see if you can make a large street.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_15_2", "<html>You threw a large straight. Mark the large Straight on your score card.</html>");
            // The pot explanation is a single HTML-wrapped string with no placeholder tokens.
            defaults.putDefault("LB_TUTORIAL_MSG_16", "<html>This is the Uber PartyPot. It will kick in if it reaches a certain amount of credits. You can check the amount, before buying into a new round.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_17_1", "<html>Your turn, Throw the dice!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_17_2", "<html>You have 3 fives; let's try if you can get all 5. Select the fives and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_18", "<html>Select the fourth 5 and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_19", "<html>What a shame. Since you can't place this score anywhere, mark it as chance which will make you score the total of this throw.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_20", "<html>Her you can see you current rank and the number of turns you have left.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_21_1", "<html>Next try, go on.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_21_2", "<html>Select the 2 fours and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_21_3", "<html>Select the four and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_22", "<html>Mark the fours in the upper section behind fours.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_23", "<html>Since your total for the upper section is more than 63 points. You get 35 bonus points!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_24", "<html>Your turn! Fire away!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_25", "<html>Only two places to mark left. Let's try to get a royaldice. Keep the 2 sixes and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_26", "<html>Keep the six and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_27", "<html>What a pity. This turn will give you no points. Mark the small straight for 0 points.</html>");
            // The two MSG_28 parts are separate keys holding consecutive sentences.
            defaults.putDefault("LB_TUTORIAL_MSG_28_1", "<html>You are no longer placed rank 1!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_28_2", "<html>You have to make it with your last turn!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_30", "<html>Save the 1's and throw again.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_32", "<html>ROYALDICE!! Congratulations. Mark the royal dice on your score card. You get bonus points for each following royaldice!</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_33", "<html>Look, you are ranked number 1. What a shame it was only a tutorial! You can now play against real opponents.</html>");
            defaults.putDefault("LB_TUTORIAL_MSG_34", "<html>By the way, you should always watch at the round time when buying into a round. It's not advisable buying into a round, which only has 30 seconds left!</html>");
            // Both key and value come from DefaultKeySet, so the stored value is whatever that
            // constant holds, not a literal set here.
            defaults.putDefault(DefaultKeySet.ENABLE_PERKS, DefaultKeySet.ENABLE_PERKS_DEFAULT);
            // The three perk labels pair by name with the _INFO texts and _PRICE ints that follow.
            defaults.putDefault("LB_SCORE_HELPER", "Score helper");
            defaults.putDefault("LB_BONUS_HELPER", "Bonus helper");
            defaults.putDefault("LB_DICE_HELPER", "Dice helper");
            // Each perk description is a centred HTML paragraph.
            defaults.putDefault("LB_SCORE_HELPER_INFO", "<html><p align=center>This perk will help you to fill in the correct score after you have made 3 throws.</p></html>");
            defaults.putDefault("LB_BONUS_HELPER_INFO", "<html><p align=center>This perk will show show how much points you need to make to get the bonus.</p></html>");
            defaults.putDefault("LB_DICE_HELPER_INFO", "<html><p align=center>This perk will help you to identify your throw dices.</p></html>");
            // Perk prices are ints: the score helper costs 0, and the bonus and dice helpers cost
            // 50000 each.
            defaults.putDefault("SCORE_HELPER_PRICE", 0);
            defaults.putDefault("BONUS_HELPER_PRICE", 50000);
            defaults.putDefault("DICE_HELPER_PRICE", 50000);
            // Labels for watching, place and the two play modes; "real time" and "Realtime" are
            // held under different keys.
            defaults.putDefault("LB_WATCH", "Watch");
            defaults.putDefault("LB_PLACE", "place");
            defaults.putDefault("LB_REAL_TIME", "real time");
            defaults.putDefault("LB_SHOW_RUNNING_GAMES", "Show running games");
            defaults.putDefault("LB_REAL_TIME_MODE", "Realtime");
            defaults.putDefault("LB_TURN_BASED", "turn based");
            // The waiting text ends with an ellipsis written as three dots; LB_WAITING_PLAYERS
            // further down is a separate, shorter key.
            defaults.putDefault("LB_WAITING_FOR_OTHER_PLAYERS", "Waiting for other players...");
            // The result-screen tooltip is a plain string without HTML wrapping.
            defaults.putDefault("LB_RESULTSCREEN_TOOLTIP_TEXT", "This game will be saved in the lobby. You can go back at any time.");
            // Two booleans with opposite values: ENABLE_REAL_TIME_MODE is false while
            // REAL_TIME_ON_DEFAULT is true.
            defaults.putDefault("ENABLE_REAL_TIME_MODE", false);
            defaults.putDefault("REAL_TIME_ON_DEFAULT", true);
            defaults.putDefault("LB_SCORES", "SCORES");
            // A real boolean, true, like the shop flags above.
            defaults.putDefault("ENABLE_ROYALDICE_SHARE", true);
            // LB_ROLL holds the text "Throw", so the key and its value use different words.
            defaults.putDefault("LB_ROLL", "Throw");
            defaults.putDefault("LB_WAITING_PLAYERS", "Waiting...");
            // Runs after every default above is in place and receives the same applet and table,
            // so it works on the complete set. Moving it earlier would let later putDefault calls
            // run after it.
            DefaultValues.loadAppletParams(applet, defaults);
        }
    }
}
