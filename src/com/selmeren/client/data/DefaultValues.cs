using System;
using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.client.data
{
    public partial class DefaultValues
    {
        /// <summary>
        /// This is a static field rather than a const, so it can be switched at runtime and affects
        /// every reader.
        /// </summary>
        public static bool debug = false;
        /// <summary>
        /// These are const, so their values are copied into every calling assembly at compile time;
        /// changing them needs those assemblies rebuilt too.
        /// </summary>
        public const int APPLET_WIDTH_BASE = 1024;
        public const int APPLET_HEIGHT_BASE = 768;
        // lock for %INITIAL_LOCKING_LEAVE_GAME_SEC% seconds before allowing to leave the game
        public const int INITIAL_LOCKING_LEAVE_GAME_SEC = 1;

        /// <summary>
        /// The iPad surface is 2 px narrower and 16 px shorter than this game screen (617x666
        /// versus 615x650).
        /// </summary>
        public const int GAME_SCREEN_WIDTH_IPAD = 617;
        public const int GAME_SCREEN_HEIGHT_IPAD = 666;
        public const int SURFACE_WIDTH_IPAD = 615;
        public const int SURFACE_HEIGHT_IPAD = 650;

        /// <summary>
        /// Old size.
        /// </summary>
        [Obsolete]
        public const int APPLET_WIDTH = 1014;
        /// <summary>
        /// Old size.
        /// </summary>
        [Obsolete]
        public const int APPLET_HEIGHT = 620;

        /// <summary>
        /// Facebook version size in browser.
        /// </summary>
        [Obsolete]
        public const int APPLET_WIDTH_FACEBOOK = 745;
        /// <summary>
        /// Facebook version size in browser.
        /// </summary>
        [Obsolete]
        public const int APPLET_HEIGHT_FACEBOOK = 820;

        /// <summary>
        /// Width of game part of window with chat.
        /// </summary>
        [Obsolete]
        public const int GAME_SCREEN_WIDTH = 550;
        /// <summary>
        /// Height of game part of window with chat.
        /// </summary>
        [Obsolete]
        public const int GAME_SCREEN_HEIGHT = 607;

        /// <summary>
        /// This equals the iPad game screen size (617x666), not the iPad surface size.
        /// </summary>
        [Obsolete]
        public const int SURFACE_WIDTH = 617;
        [Obsolete]
        public const int SURFACE_HEIGHT = 666;

        [Obsolete]
        public const int SURFACE_WIDTH_OLD = 550;
        [Obsolete]
        public const int SURFACE_HEIGHT_OLD = 614;

        [Obsolete]
        public const int SURFACE_WIDTH_OLD2 = 550;
        [Obsolete]
        public const int SURFACE_HEIGHT_OLD2 = 607;

        /// <summary>
        /// This is a static field that is not readonly, so one shared instance is used and it can
        /// be replaced.
        /// </summary>
        public static Color CONTENT_PANE_BACKGROUND = new Color(0x863923);

        public static Color LOADING_TEXT_FOREGROUND = new Color(199, 80, 38);

        // constants for layers
        public const int LAYER_DND = 350;
        /// <summary>
        /// Only the relative order of layer values matters; the gaps leave room to insert new
        /// layers in between.
        /// </summary>
        public const int LAYER_NOTIFY = 400;
        public const int LAYER_SYSTEM = 450;
        public const int LAYER_INTERNAL_FRAME = 500;
        public const int LAYER_POPUP = 600;
        public const int LAYER_GLASS_PANEL = 900;

        // PHONE

        public const int LAYER_GAME_PANEL_PHONE = 0;
        public const int LAYER_TOP_BAR_PHONE = 1000;
        public const int LAYER_CHAT_PHONE = 1100;
        public const int LAYER_GIFT_POPUP_PHONE = 1200;
        public const int LAYER_TOAST_PHONE = 1300;
        public const int LAYER_LANDING_SCREEN_PHONE = 2000;

        /// <summary>
        /// This sits above the phone landing screen (2000) and below the phone preload panel
        /// (2900).
        /// </summary>
        public const int LAYER_TOAST_TABLEТ = 2100;

        public const int LAYER_PRELOAD_PANEL_PHONE = 2900;
        public const int LAYER_GLASS_PANEL_PHONE = 3000;
        public const int LAYER_KEYBOARD_PHONE = 4000;
        public const int LAYER_NETWORK_DIALOG_PHONE = 5000;
        /// <summary>
        /// This is the highest layer value and sits above every phone layer, including network
        /// dialogs.
        /// </summary>
        public const int LAYER_FAKE_LOADER = 10000;
        // ---- end LAYERS ----

        /// <summary>
        /// A time window value in seconds indicating that one click outside of window or one click on the close component should produce one hiding event regardless the click handlers invocation.
        /// </summary>
        public const float MULTICLICK_INTERVAL = 0.5f;

        /// <summary>
        /// This is static and not readonly, so any code can rename the robot for all readers.
        /// </summary>
        public static string ROBOT_NAME = "ROBOT";

        /// <summary>
        /// Game ids have gaps (3, 7-9, 11-13 are absent), so look names up with TryGetValue; the
        /// indexer throws KeyNotFoundException for an unlisted id. The field is readonly but the
        /// dictionary is not, so any code can still add or change entries.
        /// </summary>
        public static readonly Dictionary<int, string> GAME_NAMES = new Dictionary<int, string>() {
            { 1, "CHESS" },
            { 2, "OTHELLO" },
            { 4, "CLASSIC_CLUBS" },
            { 5, "HEARTS" },
            { 6, "DARTS" },
            { 10, "BACKGAMMON" },
            { 14, "POOL" },
            { 15, "TOEPEN" },
            { 16, "PICTIONARY" },
            { 17, "RUMMY" },
            { 18, "THIRTYONE" },
            { 19, "BATTLEPATIENCE" },
            { 20, "BINGO" },
            { 21, "SUDOKU" },
            { 22, "CLASSIC_HEARTS" },
            { 23, "MAHJONGG" },
            { 24, "WORD_TORNADO" },
            { 25, "DOMINO" },
            { 26, "BRIDGE" },
            { 27, "KLAVERJASSEN" },
            { 28, "POKER" },
            { 29, "BLOKKENDOOS" },
            { 30, "ROYAL_BINGO" },
            { 31, "DRAAI_BINGO" },
            { 32, "SKAT" },
            { 33, "YATHZEE" },
            { 34, "CARD_PARTY" },
            { 35, "SCRATCH_BINGO" },
            { 36, "TEASERS" },
            { 37, "OKEY" },
            { 38, "RUMMY_CLUB" },
            { 39, "MEXEN" },
            { 40, "KENO_CLUB" },
            { 41, "SLOTS" },
            { 42, "BINGO_TOURNAMENT" },
        };
    }
}
