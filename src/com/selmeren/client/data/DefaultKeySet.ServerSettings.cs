/*
 * Holds a long list of public static readonly strings, plus one boolean, that serve as lookup
 * keys: labels whose key texts mostly begin with LB_, appearance keys such as CL_ and FONT_, sound
 * names under SF_, client and user configuration switches, admin permissions, and connection, bank
 * and database settings. The class is partial, so other files can add members to the same type; no
 * initializer here refers to another field, so the order of initialization has no effect on any
 * value. Most key texts repeat their field name exactly, but some differ in prefix, case or
 * wording, so searching keyed data by field name can miss an entry. Fields ending in an underscore
 * are prefixes, and several pairs in the class show that appending a suffix gives a complete key.
 * This using directive is what lets the bare String type name resolve to System.String.
 */
using System;

namespace com.selmeren.client.data
{
    /// <summary>
    /// This class defines a set of known server settings (key names).
    /// Server defines which validValues will be used on the client side for particular
    /// application usage scenario.
    /// Each valid value has its name defined here (se below). Custom values could be added by adding
    /// corresponding keys and values on the server side and keywords on the client side.
    /// </summary>
    public partial class DefaultKeySet
    {
        /// <summary>
        /// Client configuration setting: keyword "enableInlineReconnect".
        /// </summary>
        public static readonly String ENABLE_INLINE_RECONNECT = "ENABLE_INLINE_RECONNECT";
        
        /// <summary>
        /// Language selection message: "English".
        /// </summary>
        public static readonly String LB_EN = "LB_EN";

        /// <summary>
        /// Language selection message: "French".
        /// </summary>
        public static readonly String LB_FR = "LB_FR";

        /// <summary>
        /// Language selection message: "Spanish".
        /// </summary>
        public static readonly String LB_ES = "LB_ES";

        /// <summary>
        /// Language selection message: "Italian".
        /// </summary>
        public static readonly String LB_IT = "LB_IT";
        /// <summary>
        ///  Language selection message: "Dutch". 
        /// </summary>
        public static readonly String LB_NL = "LB_NL";
        /// <summary>
        /// Language selection message: "German".
        /// </summary>
        public static readonly String LB_DE = "LB_DE";
        /// <summary>
        /// Language selection message: "Portuguese".
        /// </summary>
        public static readonly String LB_PT = "LB_PT";
        /// <summary>
        /// Language selection message: "Turkish".
        /// </summary>
        public static readonly String LB_TR = "LB_TR";
        /// <summary>
        /// Language selection message: "International".
        /// </summary>
        public static readonly String LB_INTERNATIONAL = "LB_INTERNATIONAL";
        /// <summary>
        /// Message default string: "Cost".
        /// </summary>
        public static readonly String LB_COST = "LB_COST";
        /// <summary>
        /// Message default string: "RoomInfo".
        /// </summary>
        public static readonly String LB_ROOM_INFO = "LB_ROOM_INFO";
        /// <summary>
        /// Message default string: "RoomList".
        /// </summary>
        public static readonly String LB_ROOMLIST = "LB_ROOMLIST";
        /// <summary>
        /// Message default string: "pub_status".
        /// </summary>
        public static readonly String LB_STATUS = "LB_STATUS";
        /// <summary>
        /// Message default string: "UNSAVED_GAME_MESSAGE_TITLE".
        /// </summary>
        public static readonly String LB_GAME_LOGOUT_WARNING_TITLE = "LB_GAME_LOGOUT_WARNING_TITLE";

        /// <summary>
        /// Message default string: "UNSAVED_GAME_MESSAGE_BODY".
        /// </summary>
        public static readonly String LB_GAME_LOGOUT_WARNING_CONTENT = "LB_GAME_LOGOUT_WARNING_CONTENT";
        /// <summary>
        /// Message default string: VIP_LOGIN_SIGN_UP_LATER"
        /// </summary>
        public static readonly String SIGN_UP_LATER = "SIGN_UP_LATER";

        /// <summary>
        /// Message default string: "You are not vip. Only VIPs can use smilies.". 
        /// </summary>
        public static readonly String LB_VIP_ONLY_SMILES = "LB_VIP_ONLY_SMILES";

        /// <summary>
        /// Message default string: "Usernames are limited to {{VALUE/USERNAME_MAX_LENGTH}} characters. Your username must be changed".
        /// </summary>
        public static readonly String LB_USERNAME_MAX_LENGTH_EXCEEDED = "LB_USERNAME_MAX_LENGTH_EXCEEDED";

        /// <summary>
        /// Server setting: User name maximum lenght: "USERNAME_MAX_LENGTH".
        /// </summary>
        public static readonly String USERNAME_MAX_LENGTH = "USERNAME_MAX_LENGTH";

        /// <summary>
        /// Server setting: "USERNAME_PREFILLED_TEXT".
        /// </summary>
        public static readonly String USERNAME_PREFILLED_TEXT = "USERNAME_PREFILLED_TEXT";

        /// <summary>
        /// Message default string: "LB_GENDER_NOT_SELECTED".
        /// </summary>
        public static readonly String LB_GENDER_NOT_SELECTED = "LB_GENDER_NOT_SELECTED";

        /// <summary>
        /// Starts a long stretch of fields with no doc comments; from here to the two
        /// friend-request keys below, each key text repeats its field name exactly. Editing a
        /// string here moves every user of that field to a different key, while renaming the field
        /// alone leaves the key untouched. Because the fields are readonly rather than const, none
        /// of them can be used as a case label in a switch statement or as an attribute argument;
        /// compare with == or an if chain instead.
        /// </summary>
        public static readonly String LB_GAME_ITEMS_TYPE_NAME_WT_TILES = "LB_GAME_ITEMS_TYPE_NAME_WT_TILES";
        /// <summary>
        /// LB_SELECT, LB_LOCKED and LB_ACTIVE are single-word labels with no screen qualifier in
        /// their names, so every screen that reads one of them reads the same entry; giving one
        /// screen different wording needs a separate key.
        /// </summary>
        public static readonly String LB_SELECT = "LB_SELECT";
        public static readonly String LB_LOCKED = "LB_LOCKED";
        public static readonly String LB_ACTIVE = "LB_ACTIVE";
        /// <summary>
        /// LB_NEXT_REWARD and LB_CLAIM are separate strings from the documented gift-window keys
        /// such as LB_NEXT_GIFT further up; text set under one family does not reach the other
        /// through anything in this class.
        /// </summary>
        public static readonly String LB_NEXT_REWARD = "LB_NEXT_REWARD";
        public static readonly String LB_CLAIM = "LB_CLAIM";
        /// <summary>
        /// Five reward kinds have NAME keys here: ENERGY, GEMS, TOKENS, WT_TILE and GAME_ITEM. The
        /// DESCRIPTION keys that follow use the same five suffixes in the same order, so swapping
        /// NAME for DESCRIPTION in the text gives the matching key; LB_REWARD_TYPE_NAME_GEMS
        /// becomes LB_REWARD_TYPE_DESCRIPTION_GEMS.
        /// </summary>
        public static readonly String LB_REWARD_TYPE_NAME_ENERGY = "LB_REWARD_TYPE_NAME_ENERGY";
        public static readonly String LB_REWARD_TYPE_NAME_GEMS = "LB_REWARD_TYPE_NAME_GEMS";
        public static readonly String LB_REWARD_TYPE_NAME_TOKENS = "LB_REWARD_TYPE_NAME_TOKENS";
        /// <summary>
        /// This key ends in the singular WT_TILE, while LB_GAME_ITEMS_TYPE_NAME_WT_TILES at the top
        /// of the run ends in the plural; a lookup that swaps the middle of one to reach the other
        /// has to account for the extra S.
        /// </summary>
        public static readonly String LB_REWARD_TYPE_NAME_WT_TILE = "LB_REWARD_TYPE_NAME_WT_TILE";
        public static readonly String LB_REWARD_TYPE_NAME_GAME_ITEM = "LB_REWARD_TYPE_NAME_GAME_ITEM";
        /// <summary>
        /// Description keys repeat the name keys' suffixes in the same order, so the third of each
        /// run belongs to TOKENS: LB_REWARD_TYPE_NAME_TOKENS pairs with
        /// LB_REWARD_TYPE_DESCRIPTION_TOKENS.
        /// </summary>
        public static readonly String LB_REWARD_TYPE_DESCRIPTION_ENERGY = "LB_REWARD_TYPE_DESCRIPTION_ENERGY";
        public static readonly String LB_REWARD_TYPE_DESCRIPTION_GEMS = "LB_REWARD_TYPE_DESCRIPTION_GEMS";
        public static readonly String LB_REWARD_TYPE_DESCRIPTION_TOKENS = "LB_REWARD_TYPE_DESCRIPTION_TOKENS";
        public static readonly String LB_REWARD_TYPE_DESCRIPTION_WT_TILE = "LB_REWARD_TYPE_DESCRIPTION_WT_TILE";
        /// <summary>
        /// GAME_ITEM closes both reward runs; adding a sixth reward kind with only one of the two
        /// keys breaks the one-to-one pairing between the NAME and DESCRIPTION runs.
        /// </summary>
        public static readonly String LB_REWARD_TYPE_DESCRIPTION_GAME_ITEM = "LB_REWARD_TYPE_DESCRIPTION_GAME_ITEM";
        /// <summary>
        /// Two unlock-condition labels, COLLECTION and LEVEL, share the LB_ITEM_UNLOCK_CONDITION_
        /// stem, but no prefix field for that stem is declared in this class, so the full strings
        /// are the only handle on them here.
        /// </summary>
        public static readonly String LB_ITEM_UNLOCK_CONDITION_COLLECTION = "LB_ITEM_UNLOCK_CONDITION_COLLECTION";
        public static readonly String LB_ITEM_UNLOCK_CONDITION_LEVEL = "LB_ITEM_UNLOCK_CONDITION_LEVEL";
        /// <summary>
        /// LB_ASK is a bare verb label and is a string prefix of none of the LB_FB_ASK_ keys
        /// further down, whose texts continue with FB_ after LB_; they are separate entries.
        /// </summary>
        public static readonly String LB_ASK = "LB_ASK";
        /// <summary>
        /// The theme wording here is a label; the ENABLE_ROOM_THEME and ROOM_THEME_ID keys near the
        /// end are settings, and nothing in this class links them beyond the shared word.
        /// </summary>
        public static readonly String LB_UNLOCK_THEME_TO_ACCESS = "LB_UNLOCK_THEME_TO_ACCESS";
        /// <summary>
        /// Opens the forgot-password keys: a title, an intro, then NOTFOUND and SUCCESS keys in
        /// EMAIL and USERNAME pairs, and one general success message. Within each pair the texts
        /// differ only in the final word, so LB_FORGOT_ERROR_NOTFOUND_EMAIL and
        /// LB_FORGOT_ERROR_NOTFOUND_USERNAME are one rename apart.
        /// </summary>
        public static readonly String LB_FORGOT_PASS = "LB_FORGOT_PASS";
        public static readonly String LB_FORGOT_INTRO = "LB_FORGOT_INTRO";
        public static readonly String LB_FORGOT_ERROR_NOTFOUND_EMAIL = "LB_FORGOT_ERROR_NOTFOUND_EMAIL";
        public static readonly String LB_FORGOT_ERROR_NOTFOUND_USERNAME = "LB_FORGOT_ERROR_NOTFOUND_USERNAME";
        /// <summary>
        /// The two SUCCESS keys mirror the NOTFOUND pair above word for word except for
        /// ERROR_NOTFOUND versus SUCCESS, keeping the EMAIL then USERNAME order.
        /// </summary>
        public static readonly String LB_FORGOT_SUCCESS_EMAIL = "LB_FORGOT_SUCCESS_EMAIL";
        public static readonly String LB_FORGOT_SUCCESS_USERNAME = "LB_FORGOT_SUCCESS_USERNAME";
        /// <summary>
        /// LB_FORGOT_SUCCESS_MSG is the one success key without an EMAIL or USERNAME ending;
        /// LB_FORGOT_SUCCESS_ followed by either word reaches the specific keys above, not this
        /// one.
        /// </summary>
        public static readonly String LB_FORGOT_SUCCESS_MSG = "LB_FORGOT_SUCCESS_MSG";
        /// <summary>
        /// LB_PLAYER_LIST is a string prefix of the LB_PLAYER_LIST_HEADER_ keys declared later, so
        /// a StartsWith test on it also matches the three header labels; LB_TOPLAYERLIST_BUTTON
        /// does not start with it.
        /// </summary>
        public static readonly String LB_PLAYER_LIST = "LB_PLAYER_LIST"; 
        /// <summary>
        /// Loading-progress labels run from here to LB_WAITING_FOR_LOGGING_IN. They are separate
        /// from the LOADING_ sequence keys near the end of the class, whose texts carry no LB_
        /// prefix, so one loading step can have two unrelated strings.
        /// </summary>
        public static readonly String LB_RECEIVING_DATA = "LB_RECEIVING_DATA";
        /// <summary>
        /// LB_CONNECTION_TO_SERVER is a separate entry from the LB_CONNECTING_ prefix and from the
        /// LB_CONNECTION_PROBLEM_ family; it is not a string prefix of any of them.
        /// </summary>
        public static readonly String LB_CONNECTION_TO_SERVER = "LB_CONNECTION_TO_SERVER";
        public static readonly String LB_OBTAINING_SERVER_LIST = "LB_OBTAINING_SERVER_LIST";
        public static readonly String LB_LOADING_READY = "LB_LOADING_READY";
        public static readonly String LB_RECEIVING_ROOM_INFO = "LB_RECEIVING_ROOM_INFO";
        public static readonly String LB_CREATING_APPLICATION = "LB_CREATING_APPLICATION";
        /// <summary>
        /// The key text includes THE between FOR and TRANSACTION; a lookup spelled without that
        /// word names a different key.
        /// </summary>
        public static readonly String LB_WAITING_FOR_THE_TRANSACTION_SERVER = "LB_WAITING_FOR_THE_TRANSACTION_SERVER";
        /// <summary>
        /// LB_WAITING_FOR_LOGOUT and the documented LB_WAIT_FOR_LOGOUT further down differ only by
        /// ING; they are two entries, and picking one for the other shows whatever text the other
        /// key holds.
        /// </summary>
        public static readonly String LB_WAITING_FOR_LOGOUT = "LB_WAITING_FOR_LOGOUT";
        public static readonly String LB_WAITING_FOR_LOGGING_IN = "LB_WAITING_FOR_LOGGING_IN";
        /// <summary>
        /// SKIP_ROOM_CHANGE and SSO_ERROR have no LB_ prefix though they stand among labels; field
        /// order has no effect on the compiler or on lookups by string, so a key's prefix, not its
        /// neighbours, shows which family it belongs to.
        /// </summary>
        public static readonly String SKIP_ROOM_CHANGE = "SKIP_ROOM_CHANGE";
        public static readonly String SSO_ERROR = "SSO_ERROR";
        /// <summary>
        /// Two friend-request outcomes whose texts differ only in FRIENDS versus REQUESTS;
        /// LB_PLAYER_ALREADY_IN_ is their shared stem, but no prefix field for it exists here.
        /// </summary>
        public static readonly String LB_PLAYER_ALREADY_IN_FRIENDS = "LB_PLAYER_ALREADY_IN_FRIENDS";
        public static readonly String LB_PLAYER_ALREADY_IN_REQUESTS = "LB_PLAYER_ALREADY_IN_REQUESTS";

        /// <summary>
        /// Client configuration setting name = "showStartLoginDialog"
        /// </summary>
        public static readonly String SHOW_LOGIN_DIALOG = "SHOW_LOGIN_DIALOG";

        /// <summary>
        /// AUTO_LOGIN has no doc comment and sits between SHOW_LOGIN_DIALOG and LB_LOGOUT; like
        /// them its text equals its name, so keyed data holds it under AUTO_LOGIN.
        /// </summary>
        public static readonly String AUTO_LOGIN = "AUTO_LOGIN";
        /// <summary>
        /// Message default string: "Logout".
        /// </summary>
        public static readonly String LB_LOGOUT = "LB_LOGOUT";
        /// <summary>
        /// Begins the block of labels whose names start with LB_FB_, running to LB_FB_FREE_COINS.
        /// The two FB_ OBJECT_ID fields inside it carry no LB_ prefix and by their names are
        /// settings, so the block groups by topic rather than by kind.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUESTS = "LB_FB_GIFT_REQUESTS";
        /// <summary>
        /// LB_FB_SEND_GIFTS and LB_FB_REQUESTS are short labels; LB_FB_GIFT_REQUESTS above differs
        /// from LB_FB_REQUESTS by GIFT_, so the two are separate entries despite the shared ending.
        /// </summary>
        public static readonly String LB_FB_SEND_GIFTS = "LB_FB_SEND_GIFTS";
        public static readonly String LB_FB_REQUESTS = "LB_FB_REQUESTS";
        /// <summary>
        /// The send-gift-to keys come as a TITLE and a MESSAGE; the later send-gift-back set
        /// repeats that pair and adds ITEM_MESSAGE, three keys where this set has two.
        /// </summary>
        public static readonly String LB_FB_SEND_GIFT_TO_TITLE = "LB_FB_SEND_GIFT_TO_TITLE";
        public static readonly String LB_FB_SEND_GIFT_TO_MESSAGE = "LB_FB_SEND_GIFT_TO_MESSAGE";
        /// <summary>
        /// ASK_FRIENDS_TO and ASK_FOR_ITEM_TO are two message keys that differ in FRIENDS versus
        /// FOR_ITEM; each has a dialog family below built on the same middle part.
        /// </summary>
        public static readonly String LB_FB_ASK_FRIENDS_TO_MESSAGE = "LB_FB_ASK_FRIENDS_TO_MESSAGE";
        public static readonly String LB_FB_ASK_FOR_ITEM_TO_MESSAGE = "LB_FB_ASK_FOR_ITEM_TO_MESSAGE";
        /// <summary>
        /// A settings-style key inside the label block. Its name links it to the send-gift flow,
        /// and FB_ASK_FRIENDS_OBJECT_ID on the next line to the ask-friends flow; this class stores
        /// only the key names, not the identifiers they look up.
        /// </summary>
        public static readonly String FB_SEND_GIFT_OBJECT_ID = "FB_SEND_GIFT_OBJECT_ID";
        public static readonly String FB_ASK_FRIENDS_OBJECT_ID = "FB_ASK_FRIENDS_OBJECT_ID";
        /// <summary>
        /// Invite-friends message key; the INVITE_FRIENDS dialog family below shares its middle
        /// part, and LB_FB_GIFT_REQUEST_INVITE_BUTTON and _INVITE_TEXT are further invite texts
        /// under another stem.
        /// </summary>
        public static readonly String LB_FB_INVITE_FRIENDS_TO_MESSAGE = "LB_FB_INVITE_FRIENDS_TO_MESSAGE";
        /// <summary>
        /// Send-gift-back keys: TITLE, MESSAGE and ITEM_MESSAGE. LB_FB_SEND_GIFT_BACK_MESSAGE is a
        /// string prefix of nothing, since ITEM_MESSAGE puts ITEM_ before MESSAGE.
        /// </summary>
        public static readonly String LB_FB_SEND_GIFT_BACK_TITLE = "LB_FB_SEND_GIFT_BACK_TITLE";
        public static readonly String LB_FB_SEND_GIFT_BACK_MESSAGE = "LB_FB_SEND_GIFT_BACK_MESSAGE";
        public static readonly String LB_FB_SEND_GIFT_BACK_ITEM_MESSAGE = "LB_FB_SEND_GIFT_BACK_ITEM_MESSAGE";
        /// <summary>
        /// Opens four dialog families whose keys end in MESSAGE, BUTTON_SEND and TITLE: SEND_GIFT,
        /// ASK_FRIENDS, INVITE_FRIENDS and ASK_FOR_ITEM. The send-gift dialog alone adds PROGRESS
        /// and SELECT_ALL, so a loop over the three shared suffixes covers every family but not
        /// those two extras.
        /// </summary>
        public static readonly String LB_FB_SEND_GIFT_DIALOG_MESSAGE = "LB_FB_SEND_GIFT_DIALOG_MESSAGE";
        public static readonly String LB_FB_SEND_GIFT_DIALOG_PROGRESS = "LB_FB_SEND_GIFT_DIALOG_PROGRESS";
        public static readonly String LB_FB_SEND_GIFT_DIALOG_BUTTON_SEND = "LB_FB_SEND_GIFT_DIALOG_BUTTON_SEND";
        public static readonly String LB_FB_SEND_GIFT_DIALOG_SELECT_ALL = "LB_FB_SEND_GIFT_DIALOG_SELECT_ALL";
        public static readonly String LB_FB_SEND_GIFT_DIALOG_TITLE = "LB_FB_SEND_GIFT_DIALOG_TITLE";
        /// <summary>
        /// Ask-friends dialog, in the MESSAGE, BUTTON_SEND, TITLE order shared with the two
        /// families after it; LB_FB_ASK_FRIENDS_DIALOG_TITLE and LB_FB_INVITE_FRIENDS_DIALOG_TITLE
        /// differ only in ASK versus INVITE.
        /// </summary>
        public static readonly String LB_FB_ASK_FRIENDS_DIALOG_MESSAGE = "LB_FB_ASK_FRIENDS_DIALOG_MESSAGE";
        public static readonly String LB_FB_ASK_FRIENDS_DIALOG_BUTTON_SEND = "LB_FB_ASK_FRIENDS_DIALOG_BUTTON_SEND";
        public static readonly String LB_FB_ASK_FRIENDS_DIALOG_TITLE = "LB_FB_ASK_FRIENDS_DIALOG_TITLE";
        /// <summary>
        /// Invite-friends dialog with the same three suffixes in the same order as the ask-friends
        /// dialog above.
        /// </summary>
        public static readonly String LB_FB_INVITE_FRIENDS_DIALOG_MESSAGE = "LB_FB_INVITE_FRIENDS_DIALOG_MESSAGE";
        public static readonly String LB_FB_INVITE_FRIENDS_DIALOG_BUTTON_SEND = "LB_FB_INVITE_FRIENDS_DIALOG_BUTTON_SEND";
        public static readonly String LB_FB_INVITE_FRIENDS_DIALOG_TITLE = "LB_FB_INVITE_FRIENDS_DIALOG_TITLE";
        /// <summary>
        /// Ask-for-item dialog, the last of the four families with the MESSAGE, BUTTON_SEND, TITLE
        /// suffixes.
        /// </summary>
        public static readonly String LB_FB_ASK_FOR_ITEM_DIALOG_MESSAGE = "LB_FB_ASK_FOR_ITEM_DIALOG_MESSAGE";
        public static readonly String LB_FB_ASK_FOR_ITEM_DIALOG_BUTTON_SEND = "LB_FB_ASK_FOR_ITEM_DIALOG_BUTTON_SEND";
        public static readonly String LB_FB_ASK_FOR_ITEM_DIALOG_TITLE = "LB_FB_ASK_FOR_ITEM_DIALOG_TITLE";
        /// <summary>
        /// Gift-request descriptions come in a MONEY and an ITEM form, each with an INRETURN
        /// variant: four keys. The ACCEPT button key sits between the money and item pairs, so the
        /// descriptions are not contiguous; DESC_MONEY is a string prefix of DESC_MONEY_INRETURN,
        /// and DESC_ITEM of DESC_ITEM_INRETURN.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUEST_DESC_MONEY = "LB_FB_GIFT_REQUEST_DESC_MONEY";
        public static readonly String LB_FB_GIFT_REQUEST_DESC_MONEY_INRETURN = "LB_FB_GIFT_REQUEST_DESC_MONEY_INRETURN";
        /// <summary>
        /// Gift-request buttons are spread over this run: ACCEPT here, then SEND, ACCEPT_AND_SEND
        /// and ACCEPT_ONLY below. LB_FB_GIFT_REQUEST_BUTTON_ACCEPT is a string prefix of the other
        /// two ACCEPT keys, so only an exact comparison tells them apart.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUEST_BUTTON_ACCEPT = "LB_FB_GIFT_REQUEST_BUTTON_ACCEPT";
        public static readonly String LB_FB_GIFT_REQUEST_DESC_ITEM = "LB_FB_GIFT_REQUEST_DESC_ITEM";
        public static readonly String LB_FB_GIFT_REQUEST_DESC_ITEM_INRETURN = "LB_FB_GIFT_REQUEST_DESC_ITEM_INRETURN";
        /// <summary>
        /// The SEND button here and the ACCEPT_AND_SEND button after it are distinct keys; the
        /// send-gift dialog's own LB_FB_SEND_GIFT_DIALOG_BUTTON_SEND above is a third send-button
        /// string.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUEST_BUTTON_SEND = "LB_FB_GIFT_REQUEST_BUTTON_SEND";
        public static readonly String LB_FB_GIFT_REQUEST_BUTTON_ACCEPT_AND_SEND = "LB_FB_GIFT_REQUEST_BUTTON_ACCEPT_AND_SEND";
        public static readonly String LB_FB_GIFT_REQUEST_BUTTON_ACCEPT_ONLY = "LB_FB_GIFT_REQUEST_BUTTON_ACCEPT_ONLY";
        /// <summary>
        /// Invite button and text for the gift-request view, a pair differing only in BUTTON versus
        /// TEXT.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUEST_INVITE_BUTTON = "LB_FB_GIFT_REQUEST_INVITE_BUTTON";
        public static readonly String LB_FB_GIFT_REQUEST_INVITE_TEXT = "LB_FB_GIFT_REQUEST_INVITE_TEXT";
        public static readonly String LB_FB_GIFT_REQUEST_PROGRESS = "LB_FB_GIFT_REQUEST_PROGRESdS";
        /// <summary>
        /// Title of the gift-request view; it is separate from the SEND_GIFT_TO and SEND_GIFT_BACK
        /// titles above.
        /// </summary>
        public static readonly String LB_FB_GIFT_REQUEST_TITLE = "LB_FB_GIFT_REQUEST_TITLE";
        /// <summary>
        /// LB_FB_FREE_COINS differs by FB_ from LB_FREE_COINS_DIALOG_TITLE, LB_FREE_COINS_TEXT and
        /// the other free-coins keys at the end of the class; they are separate entries.
        /// </summary>
        public static readonly String LB_FB_FREE_COINS = "LB_FB_FREE_COINS";

        /// <summary>
        /// A path setting rather than a label: the class supplies the key name only and keeps no
        /// default value, so a missing entry is not covered by anything here.
        /// </summary>
        public static readonly String ROOMLIST_XML_PATH = "ROOMLIST_XML_PATH";
        /// <summary>
        /// The _PATH ending here, like _URL on keys such as MOBILE_BASE_URL above, is part of the
        /// key text; a lookup that drops it names a different key.
        /// </summary>
        public static readonly String WEB_SCRIPTS_PATH = "WEB_SCRIPTS_PATH";
        /// <summary>
        /// LB_WAITING_FOR_PLAYER, LB_WINNERS, LB_REWARDS and the two lines after cover lobby
        /// status; LB_REWARDS is plural and separate from LB_NEXT_REWARD further up.
        /// </summary>
        public static readonly String LB_WAITING_FOR_PLAYER = "LB_WAITING_FOR_PLAYER";
        public static readonly String LB_WINNERS = "LB_WINNERS";
        public static readonly String LB_REWARDS = "LB_REWARDS";
        /// <summary>
        /// HOME_SCREEN appears here and in the SHOW_HOME_SCREEN_BY_DEFAULT setting near the end;
        /// that shared word is the only link the class records between them.
        /// </summary>
        public static readonly String LB_HOME_SCREEN_PLAYERS_ONLINE = "LB_HOME_SCREEN_PLAYERS_ONLINE";
        public static readonly String LB_LOOKING_FOR_OPPONENTS = "LB_LOOKING_FOR_OPPONENTS";

        /// <summary>
        /// LB_WAIT is a string prefix of LB_WAITING, LB_WAIT_FOR_LOGOUT and the LB_WAITING_FOR_ and
        /// LB_WAITING_DIALOG_ keys, so a StartsWith test on it matches many waiting texts; compare
        /// exactly to select this one.
        /// </summary>
        public static readonly String LB_WAIT = "LB_WAIT";

        /// <summary>
        /// Message default string: "GameSuggestionDialogTitle"
        /// </summary>
        public static readonly String LB_SUGGESTED_GAME_DIALOG_TITLE = "LB_SUGGESTED_GAME_DIALOG_TITLE";

        /// <summary>
        /// Message default string: "GameSuggestionDialogMessage"
        /// </summary>
        public static readonly String LB_SUGGESTED_GAME_DIALOG_MESSAGE = "LB_SUGGESTED_GAME_DIALOG_MESSAGE";
        /// <summary>
        /// Message default string: "Challenge Friends"
        /// </summary>
        public static readonly String LB_CHALLENGE_FRIENDS = "LB_CHALLENGE_FRIENDS";
        /// <summary>
        /// Message default string: "Skip"
        /// </summary>
        public static readonly String LB_SKIP = "LB_SKIP";
        /// <summary>
        /// Message default string: "TutorialMessage"
        /// </summary>
        public static readonly String LB_TUTORIAL_DIALOG_MESSAGE = "LB_TUTORIAL_DIALOG_MESSAGE";

        /// <summary>
        /// Two conversion warnings that differ only in the target word, GEMS or GOLDBARS.
        /// LB_CONVERT_CREDITS_DIALOG_TITLE near the end shares the LB_CONVERT_CREDITS_ stem, so
        /// that stem matches all three keys.
        /// </summary>
        public static readonly String LB_CONVERT_CREDITS_TO_GEMS_WARNING = "LB_CONVERT_CREDITS_TO_GEMS_WARNING";
        public static readonly String LB_CONVERT_CREDITS_TO_GOLDBARS_WARNING = "LB_CONVERT_CREDITS_TO_GOLDBARS_WARNING";

        /// <summary>
        /// Message string in gift window: "Daily Bonus". 
        /// </summary>
        public static readonly String LB_GIFT_WINDOW_TITLE = "LB_GIFT_WINDOW_TITLE";
        /// <summary>
        /// Message string in gift window: "Come Back Every Day To Receive Higher Rewards". 
        /// </summary>
        public static readonly String LB_GIFT_WINDOW_SUBTITLE = "LB_GIFT_WINDOW_SUBTITLE";
        /// <summary>
        /// Message string in gift window: "Next Gift In". 
        /// </summary>
        public static readonly String LB_GIFT_WINDOW_NEXT_GIFT = "LB_GIFT_WINDOW_NEXT_GIFT";
        /// <summary>
        /// Message string in gift window: "Gift". 
        /// </summary>
        public static readonly String LB_GIFT_WINDOW_GIFT = "LB_GIFT_WINDOW_GIFT";
        /// <summary>
        /// Message string in gift window: "Next Gift". 
        /// </summary>
        public static readonly String LB_NEXT_GIFT = "LB_NEXT_GIFT";

        /// <summary>
        /// Message string in age verification window:  "Age Verification"
        /// </summary>
        public static readonly String LB_AGE_VERIFICATION_DIALOG_TITLE = "LB_AGE_VERIFICATION_DIALOG_TITLE";
        /// <summary>
        /// Message default string: "ageVerificationDialogText".
        /// </summary>
        public static readonly String LB_AGE_VERIFICATION_DIALOG_TEXT = "LB_AGE_VERIFICATION_DIALOG_TEXT";
        /// <summary>
        /// Message default string: "ageVerificationWarning".
        /// </summary>
        public static readonly String LB_AGE_VERIFICATION_DIALOG_ERROR = "LB_AGE_VERIFICATION_DIALOG_ERROR";
        /// <summary>
        /// Message default string: "I_AM_CORRECT_AGE_MSG".
        /// </summary>
        public static readonly String LB_AGE_VERIFICATION_DIALOG_TEXT_BUTTON = "LB_AGE_VERIFICATION_DIALOG_TEXT_BUTTON";
        /// <summary>
        /// Ace verification dialog config option:  "showAgeVerificationDialog".
        /// </summary>
        public static readonly String SHOW_AGE_DIALOG = "SHOW_AGE_DIALOG";
        /// <summary>
        /// Minimal player age to play rated games. 
        /// </summary>
        public static readonly String MIN_AGE_TO_PLAY = "MIN_AGE_TO_PLAY";        
        /// <summary>
        /// Local client mobile base url.
        /// </summary>
        public static readonly String MOBILE_BASE_URL = "MOBILE_BASE_URL";
        
        /// <summary>
        /// This is a message string which is shown when a guest user is joining a room
        /// that is reserved for registered user only
        /// </summary>
        public static readonly String LB_FORCE_LOGIN = "LB_FORCE_LOGIN";
        
        /// <summary>
        /// Opens error keys declared without doc comments. They come in message and _TITLE pairs
        /// for NAME_IN_USE, NO_SERVER, NO_BANK_SERVER, NO_BANK_ACCOUNT and BANNED_USER, but not all
        /// in one order: the NAME_IN_USE title follows the NO_SERVER pair instead of its own
        /// message.
        /// </summary>
        public static readonly String LB_ERROR_NAME_IN_USE = "LB_ERROR_NAME_IN_USE";
        
        /// <summary>
        /// NO_SERVER is declared message first, then title; pairing keys by their position in the
        /// file would give the NAME_IN_USE message the NO_SERVER title.
        /// </summary>
        public static readonly String LB_ERROR_NO_SERVER = "LB_ERROR_NO_SERVER";
        
        /// <summary>
        /// Appending _TITLE to a message key's text gives its title key here: LB_ERROR_NO_SERVER
        /// becomes LB_ERROR_NO_SERVER_TITLE.
        /// </summary>
        public static readonly String LB_ERROR_NO_SERVER_TITLE = "LB_ERROR_NO_SERVER_TITLE";
        
        /// <summary>
        /// Title for LB_ERROR_NAME_IN_USE, declared three fields apart from it;
        /// LOGIN_FAILED_NAME_IN_USE further down is a separate key without the LB_ERROR_ stem.
        /// </summary>
        public static readonly String LB_ERROR_NAME_IN_USE_TITLE = "LB_ERROR_NAME_IN_USE_TITLE";
        
        /// <summary>
        /// Bank errors separate an unreachable bank server from a missing bank account;
        /// LB_ERROR_NO_BANK_ is the stem of both messages and both titles, four keys in all.
        /// </summary>
        public static readonly String LB_ERROR_NO_BANK_SERVER = "LB_ERROR_NO_BANK_SERVER";
        
        public static readonly String LB_ERROR_NO_BANK_SERVER_TITLE = "LB_ERROR_NO_BANK_SERVER_TITLE";
        
        /// <summary>
        /// LB_ERROR_NO_BANK_ACCOUNT is a string prefix of its own title, as in the other pairs
        /// here, so a StartsWith test on a message key also matches its title.
        /// </summary>
        public static readonly String LB_ERROR_NO_BANK_ACCOUNT = "LB_ERROR_NO_BANK_ACCOUNT";
        
        public static readonly String LB_ERROR_NO_BANK_ACCOUNT_TITLE = "LB_ERROR_NO_BANK_ACCOUNT_TITLE";
        
        /// <summary>
        /// BANNED_USER has four keys: the message, a TITLE, an UNDERLINE and a REASON, the largest
        /// set among these errors; the message text is a string prefix of the other three.
        /// </summary>
        public static readonly String LB_ERROR_BANNED_USER = "LB_ERROR_BANNED_USER";
        
        public static readonly String LB_ERROR_BANNED_USER_TITLE = "LB_ERROR_BANNED_USER_TITLE";
        
        /// <summary>
        /// UNDERLINE and REASON are extra parts of the banned-user message with no counterpart in
        /// the other error families.
        /// </summary>
        public static readonly String LB_ERROR_BANNED_USER_UNDERLINE = "LB_ERROR_BANNED_USER_UNDERLINE";
        
        public static readonly String LB_ERROR_BANNED_USER_REASON = "LB_ERROR_BANNED_USER_REASON";
        
        /// <summary>
        /// The DEFAULT keys are declared title first. LB_ERROR_DEFAULT is a string prefix of both
        /// LB_ERROR_DEFAULT_TITLE and LB_ERROR_DEFAULT_TRY_AGAIN_LATER, so only exact comparison
        /// separates the three.
        /// </summary>
        public static readonly String LB_ERROR_DEFAULT_TITLE = "LB_ERROR_DEFAULT_TITLE";
        
        /// <summary>
        /// LB_ERROR_DEFAULT is the general error text; the numbered error families above each have
        /// their own message, so this entry is the one reached when no specific key is chosen.
        /// </summary>
        public static readonly String LB_ERROR_DEFAULT = "LB_ERROR_DEFAULT";
        
        /// <summary>
        /// TRY_AGAIN_LATER extends the default error text; LB_ERROR_MSG_WITH_RETRY and
        /// LB_ERROR_MSG_WITHOUT_RETRY near the end are further retry-related keys under another
        /// stem.
        /// </summary>
        public static readonly String LB_ERROR_DEFAULT_TRY_AGAIN_LATER = "LB_ERROR_DEFAULT_TRY_AGAIN_LATER";

        /// <summary>
        /// Message default string: ERROR_OVERLAY_TRY_OTHER_ROOM.
        /// </summary>
        public static readonly String LB_TRY_OTHER_ROOM = "LB_TRY_OTHER_ROOM";

        /// <summary>
        /// Message default string: "Contact support".
        /// </summary>
        public static readonly String LB_CONTACT_SUPPORT = "LB_CONTACT_SUPPORT";

        /// <summary>
        /// Message default string: "Wait For Logout".
        /// </summary>
        public static readonly String LB_WAIT_FOR_LOGOUT = "LB_WAIT_FOR_LOGOUT";
        /// <summary>
        /// Server setting: time to re-login using another name in sec: "loginTimeout".
        /// </summary>
        public static readonly String FORCE_LOGIN_TIMEOUT = "FORCE_LOGIN_TIMEOUT";
        /// <summary>
        /// Message default string: "Terms of Use".
        /// </summary>
        public static readonly String ERROR_OVERLAY_TERMS = "ERROR_OVERLAY_TERMS";
        /// <summary>
        /// Upload url for vip/superbvip avatar picture. 
        /// </summary>
        public static readonly String URL_AVATAR_UPLOAD_PATH = "URL_AVATAR_UPLOAD_PATH";
        /// <summary>
        /// Message string: (...).
        /// String to show when one player has left the game.
        /// </summary>
        public static readonly String LB_PLAYER_LEAVED_GAME = "(...)";
        /// <summary>
        /// Message key prefix: LB_.
        /// </summary>
        public static readonly String LB_ = "LB_";
        /// <summary>
        /// Message default string: "You have {{VALUE/0}} gpdollars.".
        /// </summary>
        public static readonly String LB_YOU_HAVE_X_CREDITS_1 = "LB_YOU_HAVE_X_CREDITS_1";
        /// <summary>
        /// Message default string: "You have {{definitionName=VALUE/0}} {{definitionName=VALUE/currencyUnit}}.".
        /// </summary>
        public static readonly String LB_YOU_HAVE_X_CREDITS_2 = "LB_YOU_HAVE_X_CREDITS_2";
        /// <summary>
        /// Message default string: "GamePrice".
        /// </summary>
        public static readonly String LB_GAME_PRICE = "LB_GAME_PRICE";
        /// <summary>
        /// Message default string: "RoundCost".
        /// </summary>
        public static readonly String LB_ROUND_COST = "LB_ROUND_COST";
        /// <summary>
        /// Message default string: "DiuPrice".
        /// </summary>
        public static readonly String LB_DIBSTONE_PRICE = "LB_DIBSTONE_PRICE";
        /// <summary>
        /// Message default string: "TwPrice".
        /// </summary>
        public static readonly String LB_TW_DIBSTONE_PRICE = "LB_TW_DIBSTONE_PRICE";
        /// <summary>
        /// Message default string: "OtpDesc".
        /// </summary>
        public static readonly String LB_TW_GAME_POT = "LB_TW_GAME_POT";
        /// <summary>
        /// Message default string: "PotDesc2".
        /// </summary>
        public static readonly String LB_TW_GAME_POT_2 = "LB_TW_GAME_POT_2";
        /// <summary>
        /// Message default string: "{{VALUE/value}} point".
        /// </summary>
        public static readonly String LB_1_POINT = "LB_1_POINT";
        /// <summary>
        /// Message default string: "{{VALUE/value}} points".
        /// </summary>
        public static readonly String LB_N_POINTS = "LB_15_POINTS";
        /// <summary>
        /// LB_TOTAL is a string prefix of LB_TOTAL_COINS, LB_TOTAL_PLAYERS and LB_TOTAL_EXPRENSES
        /// declared later; LB_SUB_TOTAL does not start with it.
        /// </summary>
        public static readonly String LB_TOTAL = "LB_TOTAL";
        /// <summary>
        /// The field name starts with LB_, but the key text begins with CHAT_; search keyed data
        /// for CHAT_PLAYER_IS_OFFLINE, since the field name does not appear in the string.
        /// </summary>
        public static readonly String LB_CHAT_PLAYER_IS_OFFLINE = "CHAT_PLAYER_IS_OFFLINE";
        /// <summary>
        /// Same shape as the line above: the text is CHAT_NO_SUCH_PLAYER with no LB_, so LB_CHAT
        /// plus a suffix does not reach it.
        /// </summary>
        public static readonly String LB_CHAT_NO_SUCH_PLAYER = "CHAT_NO_SUCH_PLAYER";
        /// <summary>
        /// LB_OK and LB_CONFIRM are shared button words; LB_CONFIRM is a string prefix of
        /// CONFIRM_CLOSE_APP, CONFIRM_BUY_ITEM and the later CONFIRM_USERNAME keys.
        /// </summary>
        public static readonly String LB_OK = "LB_OK";
        public static readonly String LB_CONFIRM = "LB_CONFIRM";
        public static readonly String LB_CONFIRM_CLOSE_APP = "LB_CONFIRM_CLOSE_APP";
        public static readonly String LB_CONFIRM_BUY_ITEM = "LB_CONFIRM_BUY_ITEM";
        /// <summary>
        /// LB_ADMIN is a label; the admin rights themselves are the PERMISSION_ keys later, and
        /// admin limits use separate settings such as BUDDIES_LIMIT_ADMIN.
        /// </summary>
        public static readonly String LB_ADMIN = "LB_ADMIN";
        /// <summary>
        /// LB_CANCEL is generic and is a string prefix of no other key here.
        /// </summary>
        public static readonly String LB_CANCEL = "LB_CANCEL";
        public static readonly String LB_WITHDRAW = "LB_WITHDRAW";
        /// <summary>
        /// Remove-buddy confirmation uses a TITLE and CONTENT pair; other dialogs in this class use
        /// TEXT, MSG or MESSAGE for the body, so the body suffix has to be read off each key.
        /// </summary>
        public static readonly String LB_REMOVE_BUDDY_TITLE = "LB_REMOVE_BUDDY_TITLE";
        public static readonly String LB_REMOVE_BUDDY_CONTENT = "LB_REMOVE_BUDDY_CONTENT";
        /// <summary>
        /// IGNORING and UNIGNORING each have a _SHORT twin, and UNIGNORING_ALL covers clearing the
        /// list; each full key is a string prefix of its SHORT twin, and LB_UNIGNORING also of
        /// LB_UNIGNORING_ALL.
        /// </summary>
        public static readonly String LB_IGNORING = "LB_IGNORING";
        public static readonly String LB_UNABLE_TO_BAN_ALLREADY_BANNED = "LB_UNABLE_TO_BAN_ALLREADY_BANNED";
        public static readonly String LB_IGNORING_SHORT = "LB_IGNORING_SHORT";
        public static readonly String LB_UNIGNORING = "LB_UNIGNORING";
        public static readonly String LB_UNIGNORING_SHORT = "LB_UNIGNORING_SHORT";
        public static readonly String LB_UNIGNORING_ALL = "LB_UNIGNORING_ALL";
        /// <summary>
        /// HEAD and TAIL are two parts of one ignore-list message; both are separate keys, and the
        /// chat command for the list has its own key, COMMAND_IGNORELIST.
        /// </summary>
        public static readonly String LB_IGNORELIST_HEAD = "LB_IGNORELIST_HEAD";
        public static readonly String LB_IGNORELIST_TAIL = "LB_IGNORELIST_TAIL";
        /// <summary>
        /// LB_SCORE, LB_POINTS and the documented point-count keys above are separate strings; none
        /// of them is formed from another in this class.
        /// </summary>
        public static readonly String LB_SCORE = "LB_SCORE";
        public static readonly String LB_SELMEREN = "LB_SELMEREN";
        /// <summary>
        /// LB_TYPE is a string prefix of LB_TYPE_YOUR_MESSAGE further down, though the two are
        /// unrelated labels; a StartsWith test on it matches both.
        /// </summary>
        public static readonly String LB_TYPE = "LB_TYPE";
        public static readonly String LB_PLAYERS = "LB_PLAYERS";
        public static readonly String LB_BUDDY_NAME = "LB_BUDDY_NAME";
        /// <summary>
        /// LB_ADD_BUDDY, declared near the end, is a string prefix of this title and of the YES,
        /// FAILED, IGNORE_YOURSELF and SUCCESSFULLY keys, so the short form needs an exact
        /// comparison.
        /// </summary>
        public static readonly String LB_ADD_BUDDY_TITLE = "LB_ADD_BUDDY_TITLE";
        public static readonly String LB_BUDDIES_STATUS = "LB_BUDDIES_STATUS";
        /// <summary>
        /// LB_BUDDIES is a string prefix of LB_BUDDIES_STATUS on the line above and of the
        /// LB_BUDDIES_LIMIT_ labels; the BUDDIES_LIMIT_ settings without LB_ do not start with it.
        /// </summary>
        public static readonly String LB_BUDDIES = "LB_BUDDIES";
        public static readonly String LB_ADD_BUDDY_YES = "LB_ADD_BUDDY_YES";
        public static readonly String LB_ADD_BUDDY_NO = "No";
        public static readonly String LB_PLAYER = "LB_PLAYER";
        /// <summary>
        /// LB_YOU_WON and LB_YOU_LOST are the two single outcomes; LB_DRAW and LB_PLAYER_WON
        /// further on are separate strings, none formed from another.
        /// </summary>
        public static readonly String LB_YOU_WON = "LB_YOU_WON";
        public static readonly String LB_YOU_LOST = "LB_YOU_LOST";
        public static readonly String LB_WIN_LOST = "LB_WIN_LOST";
        /// <summary>
        /// LB_RATING is a string prefix of the LB_RATING_DIALOG_ keys near the end, so a StartsWith
        /// test on it catches them too; LB_STAT_RATING does not start with it.
        /// </summary>
        public static readonly String LB_RATING = "LB_RATING";
        public static readonly String LB_NEXT_ROUND = "LB_NEXT_ROUND";
        /// <summary>
        /// Two ON and OFF pairs follow, 80RULE and COMPETITION_MODE; each state has its own key, so
        /// a toggle label chooses between two strings.
        /// </summary>
        public static readonly String LB_80RULE_ON = "LB_80RULE_ON";
        public static readonly String LB_80RULE_OFF = "LB_80RULE_OFF";
        /// <summary>
        /// The competition-mode labels are texts; the IS_COMPETITION keyword near the end is a
        /// separate key, linked to them only by the shared word.
        /// </summary>
        public static readonly String LB_COMPETITION_MODE_ON = "LB_COMPETITION_MODE_ON";
        public static readonly String LB_COMPETITION_MODE_OFF = "LB_COMPETITION_MODE_OFF";
        /// <summary>
        /// LB_LEAVE_GAME is one of several leave texts, with LB_LEAVE_ROOM and
        /// LB_LEAVE_TO_REGISTER_DIALOG_ keys later; none is a string prefix of another.
        /// </summary>
        public static readonly String LB_LEAVE_GAME = "LB_LEAVE_GAME";
        public static readonly String LB_PARTNER = "LB_PARTNER";
        public static readonly String LB_ROUND_PLAYED = "LB_ROUND_PLAYED";
        public static readonly String LB_DRAW = "LB_DRAW";
        /// <summary>
        /// LB_REASON heads four end-of-game reason labels: resign, left, time expired and player
        /// won. The numbered LB_GAME_FINISH_REASON_ keys further down are a separate set sharing no
        /// strings with these.
        /// </summary>
        public static readonly String LB_REASON = "LB_REASON";
        public static readonly String LB_PLAYER_RESIGN = "LB_PLAYER_RESIGN";
        /// <summary>
        /// LB_PLAYER_LEFT differs from LB_STATUS_LEFT_GAME later; one is a reason label and the
        /// other a status label by their stems.
        /// </summary>
        public static readonly String LB_PLAYER_LEFT = "LB_PLAYER_LEFT";
        public static readonly String LB_TIME_EXP = "LB_TIME_EXP";
        public static readonly String LB_PLAYER_WON = "LB_PLAYER_WON";
        /// <summary>
        /// LB_VS is a two-letter label word and is a string prefix of no other key here.
        /// </summary>
        public static readonly String LB_VS = "LB_VS";
        public static readonly String LB_WELCOM_GAME = "LB_WELCOM_GAME";
        /// <summary>
        /// Invitation direction: YOU_ARE_INVITED and YOU_INVITING differ in more than one word, so
        /// neither text can be reached from the other by a suffix change.
        /// </summary>
        public static readonly String LB_YOU_ARE_INVITED = "LB_YOU_ARE_INVITED";
        public static readonly String LB_YOU_INVITING = "LB_YOU_INVITING";
        /// <summary>
        /// LB_POINTS is plural and separate from the documented LB_1_POINT and LB_N_POINTS above.
        /// </summary>
        public static readonly String LB_POINTS = "LB_POINTS";
        public static readonly String LB_SESSION = "LB_SESSION";
        public static readonly String LB_WINNINGS = "LB_WINNINGS";
        public static readonly String LB_NEXT = "LB_NEXT";
        public static readonly String LB_COLLECT = "LB_COLLECT";
        /// <summary>
        /// LB_BANK is a string prefix of LB_BANK_PROBLEM_MESSAGE declared later; the BANK_ settings
        /// without LB_ are unrelated strings.
        /// </summary>
        public static readonly String LB_BANK = "LB_BANK";
        /// <summary>
        /// OLD_SALDO and NEW_SALDO are a before-and-after pair; LB_CURRENT_BALANCE, LB_NEW_BALANCE
        /// and LB_YOUR_NEW_BALANCE cover similar wording under other strings, so picking SALDO or
        /// BALANCE keys decides which entry is read.
        /// </summary>
        public static readonly String LB_OLD_SALDO = "LB_OLD_SALDO";
        public static readonly String LB_NEW_SALDO = "LB_NEW_SALDO";
        public static readonly String LB_BETTER_LUCK_NEXT_TIME = "LB_BETTER_LUCK_NEXT_TIME";
        /// <summary>
        /// LB_JOIN_FAILED is a string prefix of its title, its REASON key and the numbered reasons
        /// LB_JOIN_FAILED_REASON_12, _16 and _17, the only numbered reasons declared in this class.
        /// </summary>
        public static readonly String LB_JOIN_FAILED = "LB_JOIN_FAILED";
        public static readonly String LB_JOIN_FAILED_TITTLE = "LB_JOIN_FAILED_TITTLE";
        public static readonly String LB_JOIN_FAILED_REASON = "LB_JOIN_FAILED_REASON";
        /// <summary>
        /// LB_REMOVED_FROM_GAME is separate from the kick keys LB_KICK and LB_KICKVOTES further
        /// down.
        /// </summary>
        public static readonly String LB_REMOVED_FROM_GAME = "LB_REMOVED_FROM_GAME";
        /// <summary>
        /// Two credit labels, one reporting a transfer and one stating that a game uses credits;
        /// LB_CREDITS near the end is a third, shorter key.
        /// </summary>
        public static readonly String LB_CREDITS_HAVE_BEEN_TRANSFERED = "LB_CREDITS_HAVE_BEEN_TRANSFERED";
        public static readonly String LB_THIS_GAME_IS_PLAYED_WITH_CREDITS = "LB_THIS_GAME_IS_PLAYED_WITH_CREDITS";
        /// <summary>
        /// LB_YOU_HAVE_X_CREDITS is a string prefix of the documented _1 and _2 variants declared
        /// earlier; the three are separate entries.
        /// </summary>
        public static readonly String LB_YOU_HAVE_X_CREDITS = "LB_YOU_HAVE_X_CREDITS";
        public static readonly String LB_YOUR_NEW_BALANCE = "LB_YOUR_NEW_BALANCE";
        /// <summary>
        /// LB_TRANSACTION_FAILED, two lines down, is a string prefix of
        /// LB_TRANSACTION_FAILED_REASON and LB_TRANSACTION_FAILED_INFO, so a StartsWith test on the
        /// failure key matches all three.
        /// </summary>
        public static readonly String LB_TRANSACTION_SUCCESSFUL = "LB_TRANSACTION_SUCCESSFUL";
        /// <summary>
        /// COLLECTING_SUCCESSFUL is separate from TRANSACTION_SUCCESSFUL above; only
        /// TRANSACTION_SUCCESSFUL shares the LB_TRANSACTION_ stem.
        /// </summary>
        public static readonly String LB_COLLECTING_SUCCESSFUL = "LB_COLLECTING_SUCCESSFUL";
        public static readonly String LB_TRANSACTION_FAILED = "LB_TRANSACTION_FAILED";
        public static readonly String LB_TRANSACTION_FAILED_REASON = "LB_TRANSACTION_FAILED_REASON";
        /// <summary>
        /// LB_SERVER_ERROR does not share the LB_ERROR_ stem of the error keys above, so a
        /// StartsWith test on LB_ERROR_ misses it.
        /// </summary>
        public static readonly String LB_SERVER_ERROR = "LB_SERVER_ERROR";
        /// <summary>
        /// The label shares its wording with JS_NOT_ENOUGH_MONEY further down, which has JS_ in
        /// place of LB_; they are two keys.
        /// </summary>
        public static readonly String LB_NOT_ENOUGH_MONEY = "LB_NOT_ENOUGH_MONEY";
        public static readonly String LB_TRANSACTION_FAILED_INFO = "LB_TRANSACTION_FAILED_INFO";
        /// <summary>
        /// LB_JOINING_GAME starts with LB_JOIN, so a StartsWith test on LB_JOIN matches it along
        /// with the join-failure and join-option keys.
        /// </summary>
        public static readonly String LB_JOINING_GAME = "LB_JOINING_GAME";
        public static readonly String LB_CREATE_GAME = "LB_CREATE_GAME";
        /// <summary>
        /// LB_TRANSACTION is a string prefix of each LB_TRANSACTION_ key in this class, including
        /// TO_GAME_POT, TO_PLAYER, the outcome keys and the TRANSACTION_DIALOG keys.
        /// </summary>
        public static readonly String LB_TRANSACTION = "LB_TRANSACTION";
        public static readonly String LB_TRANSACTION_TO_GAME_POT = "LB_TRANSACTION_TO_GAME_POT";
        public static readonly String LB_TRANSACTION_TO_PLAYER = "LB_TRANSACTION_TO_PLAYER";
        /// <summary>
        /// LB_ACCOUNT and LB_SALDO are generic; LB_MY_BANK_ACCOUNT and the transfer dialog's
        /// BANK_SALDO key later carry longer, separate strings.
        /// </summary>
        public static readonly String LB_ACCOUNT = "LB_ACCOUNT";
        /// <summary>
        /// LB_GAME_POT, LB_POT, LB_IN_POT and the documented LB_TW_GAME_POT are four pot keys; none
        /// is a string prefix of another.
        /// </summary>
        public static readonly String LB_GAME_POT = "LB_GAME_POT";
        public static readonly String LB_SALDO = "LB_SALDO";
        public static readonly String LB_DEPOSIT = "LB_DEPOSIT";
        public static readonly String LB_POT = "LB_POT";
        /// <summary>
        /// Two lobby-return labels that differ by BACK_; LB_LOBBY and LB_TAB_LOBBY further down are
        /// separate entries again.
        /// </summary>
        public static readonly String LB_BACK_TO_LOBBY = "LB_BACK_TO_LOBBY";
        public static readonly String LB_TO_LOBBY = "LB_TO_LOBBY";
        public static readonly String LB_CONTINUE = "LB_CONTINUE";
        public static readonly String LB_RETURN = "LB_RETURN";
        /// <summary>
        /// Punish dialog as a TITLE and CONTENT pair, the same suffix pattern as the remove-buddy
        /// dialog.
        /// </summary>
        public static readonly String LB_PUNISH_TITLE = "LB_PUNISH_TITLE";
        public static readonly String LB_PUNISH_CONTENT = "LB_PUNISH_CONTENT";
        /// <summary>
        /// LB_ACCEPT, LB_RESET and LB_DECLINE are generic button words; the gift-request accept
        /// buttons above have their own longer keys.
        /// </summary>
        public static readonly String LB_ACCEPT = "LB_ACCEPT";
        public static readonly String LB_RESET = "LB_RESET";
        public static readonly String LB_DECLINE = "LB_DECLINE";
        /// <summary>
        /// LB_DESNOOP contains the text of LB_SNOOP below, so a Contains or EndsWith test on SNOOP
        /// matches both.
        /// </summary>
        public static readonly String LB_DESNOOP = "LB_DESNOOP";
        /// <summary>
        /// VIP option labels run to LB_VIP_EVERYONE. LB_VIP, declared after them, is a string
        /// prefix of each of them and of LB_VIP_HOMEPAGE, LB_VIP_POINT_RATE and the other LB_VIP_
        /// keys, so only exact comparison isolates it.
        /// </summary>
        public static readonly String LB_VIP_OPTIONS = "LB_VIP_OPTIONS";
        public static readonly String LB_VIP_NO_SNOOPERS = "LB_VIP_NO_SNOOPERS";
        public static readonly String LB_VIP_ALLOW_SNOOPERS = "LB_VIP_ALLOW_SNOOPERS";
        public static readonly String LB_VIP_UNRATED = "LB_VIP_UNRATED";
        public static readonly String LB_VIP_VIPS_ONLY = "LB_VIP_VIPS_ONLY";
        /// <summary>
        /// LB_VIP_ONLY is a string prefix of the documented LB_VIP_ONLY_SMILES near the top;
        /// LB_VIP_VIPS_ONLY and LB_TAB_VIPS_ONLY are further keys with similar wording but
        /// different texts.
        /// </summary>
        public static readonly String LB_VIP_ONLY = "LB_VIP_ONLY";
        public static readonly String LB_VIP_SUPERVIPS_ONLY = "LB_VIP_SUPERVIPS_ONLY";
        public static readonly String LB_VIP_AUTO_FLAG = "LB_VIP_AUTO_FLAG";
        public static readonly String LB_VIP_EVERYONE = "LB_VIP_EVERYONE";
        /// <summary>
        /// LB_VIP and LB_SVIP: LB_SVIP does not start with LB_VIP, so a prefix test on LB_VIP
        /// leaves super-VIP keys such as LB_SVIP out.
        /// </summary>
        public static readonly String LB_VIP = "LB_VIP";
        public static readonly String LB_SVIP = "LB_SVIP";
        public static readonly String LB_EVENT = "LB_EVENT";
        public static readonly String LB_MEMBERS_ONLY = "LB_MEMBERS_ONLY";
        public static readonly String LB_CREATE = "LB_CREATE";
        public static readonly String LB_JOIN = "LB_JOIN";
        public static readonly String LB_SNOOP = "LB_SNOOP";
        /// <summary>
        /// LB_RATED is contained in LB_UNRATED and LB_VIP_UNRATED, so a Contains or EndsWith test
        /// on RATED matches all three; compare exactly.
        /// </summary>
        public static readonly String LB_PRACTICE = "LB_PRACTICE";
        public static readonly String LB_UNRATED = "LB_UNRATED";
        public static readonly String LB_RATED = "LB_RATED";
        /// <summary>
        /// LB_GAME_TYPE starts with LB_GAME, a prefix shared by dozens of keys here, so it is
        /// reachable only by exact comparison.
        /// </summary>
        public static readonly String LB_GAME_TYPE = "LB_GAME_TYPE";
        public static readonly String LB_INGAME_WINDOW_TITLE = "LB_INGAME_WINDOW_TITLE";
        /// <summary>
        /// The key text is GAME_NAME with no LB_ prefix, and differs from LB_GAME_NAME_ further
        /// down, whose text keeps the prefix and ends with an underscore; the two are separate
        /// entries.
        /// </summary>
        public static readonly String LB_GAME_NAME = "GAME_NAME";
        /// <summary>
        /// LB_QUICK_MENU keeps its prefix, while the menu key on the next line has the bare text
        /// MENU; the two do not share a stem.
        /// </summary>
        public static readonly String LB_QUICK_MENU = "LB_QUICK_MENU";
        /// <summary>
        /// The key text is MENU alone; search keyed data for MENU, not for the field name, to find
        /// this entry.
        /// </summary>
        public static readonly String LB_MENU = "MENU";
        /// <summary>
        /// Chat welcome keys: the first two have texts without LB_, the rest from
        /// LB_CHAT_WELCOME_ROOM on keep it. CHAT_WELCOME is a string prefix of
        /// CHAT_WELCOME_OVERRIDE but of none of the LB_ ones.
        /// </summary>
        public static readonly String LB_CHAT_WELCOME = "CHAT_WELCOME";
        public static readonly String LB_CHAT_WELCOME_OVERRIDE = "CHAT_WELCOME_OVERRIDE";
        public static readonly String LB_CHAT_WELCOME_ROOM = "LB_CHAT_WELCOME_ROOM";
        /// <summary>
        /// LB_CHAT_WELCOME_VIP and LB_CHAT_WELCOME_VIP_ differ only by the trailing underscore: the
        /// first is a complete key, the second a prefix with no completed form in this class. Using
        /// one field for the other yields a different key.
        /// </summary>
        public static readonly String LB_CHAT_WELCOME_VIP = "LB_CHAT_WELCOME_VIP";
        public static readonly String LB_CHAT_WELCOME_VIP_ = "LB_CHAT_WELCOME_VIP_";
        public static readonly String LB_CHAT_WELCOME_GAME = "LB_CHAT_WELCOME_GAME";
        public static readonly String LB_CHAT_WELCOME_SNOOP = "LB_CHAT_WELCOME_SNOOP";
        /// <summary>
        /// The LANG and LANG_ pair repeats the VIP pattern above: a complete key and an underscore
        /// prefix that differ by one character.
        /// </summary>
        public static readonly String LB_CHAT_WELCOME_LANG = "LB_CHAT_WELCOME_LANG";
        public static readonly String LB_CHAT_WELCOME_LANG_ = "LB_CHAT_WELCOME_LANG_";
        public static readonly String LB_CHAT_WELCOME_PRIVATE = "LB_CHAT_WELCOME_PRIVATE";
        /// <summary>
        /// The IP entry's text is BAN_BY_IP_TEXT with no LB_, while the PORT, GAME and MACHINE
        /// entries after it keep the prefix; LB_BAN_BY_ followed by IP_TEXT does not name this
        /// entry.
        /// </summary>
        public static readonly String LB_BAN_BY_IP_TEXT = "BAN_BY_IP_TEXT";
        public static readonly String LB_BAN_BY_PORT_TEXT = "LB_BAN_BY_PORT_TEXT";
        public static readonly String LB_BAN_BY_GAME_TEXT = "LB_BAN_BY_GAME_TEXT";
        public static readonly String LB_BAN_BY_MACHINE_TEXT = "LB_BAN_BY_MACHINE_TEXT";
        /// <summary>
        /// LB_CURRENCY is a label; BANK_CURRENCY, GEM_CURRENCY and TOKEN_CURRENCY later are
        /// settings with no LB_ prefix.
        /// </summary>
        public static readonly String LB_CURRENCY = "LB_CURRENCY";
        /// <summary>
        /// An LB_ prefix ending in an underscore; no completed key that starts with LB_CONNECTING_
        /// is declared in this class.
        /// </summary>
        public static readonly String LB_CONNECTING_ = "LB_CONNECTING_";
        /// <summary>
        /// GAME_OPTIONS, JOIN_GAME_OPTIONS and JOIN_OPTIONS are three separate labels;
        /// LB_JOIN_AND_VIP_OPTIONS and LB_POPUP_GAME_OPTIONS later are two more.
        /// </summary>
        public static readonly String LB_GAME_OPTIONS = "LB_GAME_OPTIONS";
        public static readonly String LB_JOIN_GAME_OPTIONS = "LB_JOIN_GAME_OPTIONS";
        public static readonly String LB_JOIN_OPTIONS = "LB_JOIN_OPTIONS";
        /// <summary>
        /// Join restrictions: no guests, creator approval, invites only. Each has a tooltip
        /// counterpart later under LB_TOOLTIP_, and the invitation-only tooltip's text reads
        /// INVITES_ONLY to match this key's wording.
        /// </summary>
        public static readonly String LB_JOIN_GAME_NO_GUESTS = "LB_JOIN_GAME_NO_GUESTS";
        public static readonly String LB_JOIN_CREATOR_APPROVAL = "LB_JOIN_CREATOR_APPROVAL";
        public static readonly String LB_JOIN_GAME_INVITES_ONLY = "LB_JOIN_GAME_INVITES_ONLY";
        /// <summary>
        /// Three pot-distribution labels; the GAMEPOT_DISTRIBUTION_ settings near the end are keys
        /// of another kind and share no text with these.
        /// </summary>
        public static readonly String LB_WINNER_TAKES_ALL = "LB_WINNER_TAKES_ALL";
        public static readonly String LB_LOOSER_PAYS_WINNERS = "LB_LOOSER_PAYS_WINNERS";
        public static readonly String LB_WINNER_TAKES_DIFFERENCE = "LB_WINNER_TAKES_DIFFERENCE";
        /// <summary>
        /// CURRENT_BALANCE and NEW_BALANCE are separate from LB_CURRENT two lines down, which is
        /// not a prefix of them since their text continues after LB_CURRENT with _BALANCE.
        /// </summary>
        public static readonly String LB_CURRENT_BALANCE = "LB_CURRENT_BALANCE";
        public static readonly String LB_NEW_BALANCE = "LB_NEW_BALANCE";
        /// <summary>
        /// LB_SUB_TOTAL does not start with LB_TOTAL, so a StartsWith test on LB_TOTAL misses it.
        /// </summary>
        public static readonly String LB_SUB_TOTAL = "LB_SUB_TOTAL";
        public static readonly String LB_CURRENT = "LB_CURRENT";
        /// <summary>
        /// LB_TYPE_YOUR_MESSAGE starts with the text of LB_TYPE above, so a StartsWith test on
        /// LB_TYPE matches it.
        /// </summary>
        public static readonly String LB_TYPE_YOUR_MESSAGE = "LB_TYPE_YOUR_MESSAGE";
        /// <summary>
        /// Ban dialog labels run from here to LB_BAN_ACTION. LB_BAN is a string prefix of every
        /// LB_BAN_ key, and also of LB_BANK and LB_BANNED_BY, so a StartsWith test on it is not
        /// limited to ban keys.
        /// </summary>
        public static readonly String LB_BAN = "LB_BAN";
        /// <summary>
        /// LB_SILENCE is a string prefix of LB_SILENCE_PLAYER_BUTTON_TEXT and of the
        /// LB_SILENCED_PLAYER_ keys, so it needs an exact comparison.
        /// </summary>
        public static readonly String LB_SILENCE = "LB_SILENCE";
        /// <summary>
        /// LB_BAN_REASON is a string prefix of LB_BAN_REASON_OTHER near the end;
        /// LB_STANDARD_BAN_REASON_ is a separate prefix that does not start with it.
        /// </summary>
        public static readonly String LB_BAN_REASON = "LB_BAN_REASON";
        public static readonly String LB_BAN_PERIOD = "LB_BAN_PERIOD";
        public static readonly String LB_ADDITIONAL_OPTIONS = "LB_ADDITIONAL_OPTIONS";
        public static readonly String LB_INFECTION_LEVEL = "LB_INFECTION_LEVEL";
        /// <summary>
        /// The checkbox labels from BAN_IP to BAN_PORT have permission keys of similar name later,
        /// such as PERMISSION_BAN_IP with text GRANT_PERMISSION_BAN_IP; label and permission are
        /// separate strings.
        /// </summary>
        public static readonly String LB_BAN_IP = "LB_BAN_IP";
        public static readonly String LB_BAN_PC = "LB_BAN_PC";
        public static readonly String LB_BAN_STEALTH_MODE = "LB_BAN_STEALTH_MODE";
        public static readonly String LB_BAN_SERVER = "LB_BAN_SERVER";
        public static readonly String LB_BAN_GAME = "LB_BAN_GAME";
        public static readonly String LB_BAN_LANG = "LB_BAN_LANG";
        /// <summary>
        /// LB_BAN_GAME is a string prefix of LB_BAN_GAME_TIP on this line, so the tip is matched by
        /// a StartsWith test on the game checkbox key.
        /// </summary>
        public static readonly String LB_BAN_GAME_TIP = "LB_BAN_GAME_TIP";
        public static readonly String LB_BAN_PORT = "LB_BAN_PORT";
        public static readonly String LB_BAN_ACTION = "LB_BAN_ACTION";
        public static readonly String LB_BACK = "LB_BACK";
        /// <summary>
        /// Numbered join-failure reasons: 17 and 12 here and 16 much later; no prefix field exists
        /// for them, so LB_JOIN_FAILED_REASON followed by an underscore and another number names a
        /// key with no field.
        /// </summary>
        public static readonly String LB_JOIN_FAILED_REASON_17 = "LB_JOIN_FAILED_REASON_17";
        public static readonly String LB_JOIN_FAILED_REASON_12 = "LB_JOIN_FAILED_REASON_12";
        /// <summary>
        /// Five numbered finish reasons, 0 to 4, with no prefix field; a key for reason 5 would
        /// have no field in this class.
        /// </summary>
        public static readonly String LB_GAME_FINISH_REASON_0 = "LB_GAME_FINISH_REASON_0";
        public static readonly String LB_GAME_FINISH_REASON_1 = "LB_GAME_FINISH_REASON_1";
        public static readonly String LB_GAME_FINISH_REASON_2 = "LB_GAME_FINISH_REASON_2";
        public static readonly String LB_GAME_FINISH_REASON_3 = "LB_GAME_FINISH_REASON_3";
        public static readonly String LB_GAME_FINISH_REASON_4 = "LB_GAME_FINISH_REASON_4";
        /// <summary>
        /// LB_GAME_INFO and LB_GAMEINFO further down differ only by an underscore and are separate
        /// entries; LB_GAME_INFO is also a string prefix of LB_GAME_INFO_WAITING and
        /// LB_GAME_INFO_BUTTON.
        /// </summary>
        public static readonly String LB_GAME_INFO = "LB_GAME_INFO";
        public static readonly String LB_MY_BANK_ACCOUNT = "LB_MY_BANK_ACCOUNT";
        /// <summary>
        /// Transfer dialog keys share the LB_TRANSFER_MONEY_DIALOG_ stem: TITLE, CONTENT,
        /// BANK_SALDO, ALL, OR, PLEASE_WAIT and SPB. SPB also ends LB_TRAY_SPB_TIP, the one other
        /// key with that suffix.
        /// </summary>
        public static readonly String LB_TRANSFER_MONEY_DIALOG_TITLE = "LB_TRANSFER_MONEY_DIALOG_TITLE";
        public static readonly String LB_TRANSFER_MONEY_DIALOG_CONTENT = "LB_TRANSFER_MONEY_DIALOG_CONTENT";
        public static readonly String LB_TRANSFER_MONEY_DIALOG_BANK_SALDO = "LB_TRANSFER_MONEY_DIALOG_BANK_SALDO";
        public static readonly String LB_TRANSFER_MONEY_DIALOG_ALL = "LB_TRANSFER_MONEY_DIALOG_ALL";
        /// <summary>
        /// The dialog's OR label differs from the general LB_OR, which lacks the dialog stem; they
        /// are two entries.
        /// </summary>
        public static readonly String LB_TRANSFER_MONEY_DIALOG_OR = "LB_TRANSFER_MONEY_DIALOG_OR";
        public static readonly String LB_TRANSFER_MONEY_DIALOG_PLEASE_WAIT = "LB_TRANSFER_MONEY_DIALOG_PLEASE_WAIT";
        public static readonly String LB_TRANSFER_MONEY_DIALOG_SPB = "LB_TRANSFER_MONEY_DIALOG_SPB";
        /// <summary>
        /// LB_SUM is a string prefix of LB_SUM_PAID_IN on the next line.
        /// </summary>
        public static readonly String LB_SUM = "LB_SUM";
        public static readonly String LB_SUM_PAID_IN = "LB_SUM_PAID_IN";
        /// <summary>
        /// LB_NO is a string prefix of LB_NO_FRIENDS, LB_NOT_ENOUGH_MONEY, LB_NOT_STARTED and
        /// LB_NON_VIP_FOLDING_MSG, so only an exact comparison isolates it.
        /// </summary>
        public static readonly String LB_YES = "LB_YES";
        public static readonly String LB_NO = "LB_NO";
        /// <summary>
        /// The key text is LB_SORRY_IM_AFK, without CHAT_, while the next key keeps CHAT_ in its
        /// text; the two sorry keys do not share a stem.
        /// </summary>
        public static readonly String LB_CHAT_SORRY_IM_AFK = "LB_SORRY_IM_AFK";
        public static readonly String LB_CHAT_SORRY_YOUR_MESSAG_DID_NOT_ARRIVE = "LB_CHAT_SORRY_YOUR_MESSAG_DID_NOT_ARRIVE";
        /// <summary>
        /// Four tray tooltips. The first two head the status families below, whose option keys
        /// replace _TIP with an option name: LB_TRAY_PERSONAL_STATUS_TIP becomes
        /// LB_TRAY_PERSONAL_STATUS_AWAY.
        /// </summary>
        public static readonly String LB_TRAY_MSG_STATUS_TIP = "LB_TRAY_MSG_STATUS_TIP";
        public static readonly String LB_TRAY_PERSONAL_STATUS_TIP = "LB_TRAY_PERSONAL_STATUS_TIP";
        public static readonly String LB_TRAY_SOUND_TIP = "LB_TRAY_SOUND_TIP";
        public static readonly String LB_TRAY_SPB_TIP = "LB_TRAY_SPB_TIP";
        /// <summary>
        /// Four personal states, NORMAL, AWAY, BUSY and INVISIBLE, each with a _CHAT_TEXT key later
        /// in the same order; appending _CHAT_TEXT to a state key gives its chat key, so
        /// LB_TRAY_PERSONAL_STATUS_BUSY becomes LB_TRAY_PERSONAL_STATUS_BUSY_CHAT_TEXT.
        /// </summary>
        public static readonly String LB_TRAY_PERSONAL_STATUS_NORMAL = "LB_TRAY_PERSONAL_STATUS_NORMAL";
        public static readonly String LB_TRAY_PERSONAL_STATUS_AWAY = "LB_TRAY_PERSONAL_STATUS_AWAY";
        public static readonly String LB_TRAY_PERSONAL_STATUS_BUSY = "LB_TRAY_PERSONAL_STATUS_BUSY";
        /// <summary>
        /// LB_TRAY_PERSONAL_STATUS_INVISIBLE is separate from LB_INVISIBLE and
        /// LB_ROOM_STAGE_INVISIBLE declared later.
        /// </summary>
        public static readonly String LB_TRAY_PERSONAL_STATUS_INVISIBLE = "LB_TRAY_PERSONAL_STATUS_INVISIBLE";
        /// <summary>
        /// Chat-text twins of the four personal states, in the same order as the states above.
        /// </summary>
        public static readonly String LB_TRAY_PERSONAL_STATUS_NORMAL_CHAT_TEXT = "LB_TRAY_PERSONAL_STATUS_NORMAL_CHAT_TEXT";
        public static readonly String LB_TRAY_PERSONAL_STATUS_AWAY_CHAT_TEXT = "LB_TRAY_PERSONAL_STATUS_AWAY_CHAT_TEXT";
        public static readonly String LB_TRAY_PERSONAL_STATUS_BUSY_CHAT_TEXT = "LB_TRAY_PERSONAL_STATUS_BUSY_CHAT_TEXT";
        public static readonly String LB_TRAY_PERSONAL_STATUS_INVISIBLE_CHAT_TEXT = "LB_TRAY_PERSONAL_STATUS_INVISIBLE_CHAT_TEXT";
        /// <summary>
        /// Five message-status options, FROM_ALL, FROM_BUDDYLIST_ONLY, FROM_NOBODY, NO_GUESTS and
        /// FROM_VIPS, with _CHAT_TEXT twins below in the same order. NO_GUESTS is the one without
        /// FROM_, so a list made by joining FROM_ with a suffix misses it.
        /// </summary>
        public static readonly String LB_TRAY_MSG_STATUS_FROM_ALL = "LB_TRAY_MSG_STATUS_FROM_ALL";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_BUDDYLIST_ONLY = "LB_TRAY_MSG_STATUS_FROM_BUDDYLIST_ONLY";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_NOBODY = "LB_TRAY_MSG_STATUS_FROM_NOBODY";
        public static readonly String LB_TRAY_MSG_STATUS_NO_GUESTS = "LB_TRAY_MSG_STATUS_NO_GUESTS";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_VIPS = "LB_TRAY_MSG_STATUS_FROM_VIPS";
        /// <summary>
        /// Chat-text twins of the five message-status options; each is its option key with
        /// _CHAT_TEXT appended.
        /// </summary>
        public static readonly String LB_TRAY_MSG_STATUS_FROM_ALL_CHAT_TEXT = "LB_TRAY_MSG_STATUS_FROM_ALL_CHAT_TEXT";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_BUDDYLIST_ONLY_CHAT_TEXT = "LB_TRAY_MSG_STATUS_FROM_BUDDYLIST_ONLY_CHAT_TEXT";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_NOBODY_CHAT_TEXT = "LB_TRAY_MSG_STATUS_FROM_NOBODY_CHAT_TEXT";
        public static readonly String LB_TRAY_MSG_STATUS_NO_GUESTS_CHAT_TEXT = "LB_TRAY_MSG_STATUS_NO_GUESTS_CHAT_TEXT";
        public static readonly String LB_TRAY_MSG_STATUS_FROM_VIPS_CHAT_TEXT = "LB_TRAY_MSG_STATUS_FROM_VIPS_CHAT_TEXT";
        /// <summary>
        /// LB_POPUP_FONT_SIZE is the menu label and a string prefix of its three options NORMAL,
        /// BIGGER and BIGGEST.
        /// </summary>
        public static readonly String LB_POPUP_FONT_SIZE = "LB_POPUP_FONT_SIZE";
        public static readonly String LB_POPUP_FONT_SIZE_NORMAL = "LB_POPUP_FONT_SIZE_NORMAL";
        public static readonly String LB_POPUP_FONT_SIZE_BIGGER = "LB_POPUP_FONT_SIZE_BIGGER";
        public static readonly String LB_POPUP_FONT_SIZE_BIGGEST = "LB_POPUP_FONT_SIZE_BIGGEST";
        /// <summary>
        /// Menu label for text antialiasing; the stored preference has a separate key,
        /// CHAT_ANTIALIASING_ON. The smiles, links and previous-chatline entries below pair by name
        /// with CHAT_SMILES_ON, CHAT_LINKS_ON and CHAT_PREVIOUS_CHATLINE_ON, and the DISABLE labels
        /// are worded opposite to those ON settings.
        /// </summary>
        public static readonly String LB_POPUP_TEXT_ANTIALIASING = "LB_POPUP_TEXT_ANTIALIASING";
        public static readonly String LB_POPUP_TOGGLE_CHAT_SIZE = "LB_POPUP_TOGGLE_CHAT_SIZE";
        public static readonly String LB_POPUP_TOGGLE_PRIVATE_CHAT = "LB_POPUP_TOGGLE_PRIVATE_CHAT";
        /// <summary>
        /// ADMIN_WANTED comes as a menu entry, a USER_TEXT, an ADMIN_TEXT and a RECAST_TEXT, plus
        /// LB_ADMIN_WANTED_DIALOG_TEXT without POPUP_. CL_POPUP_ADMIN_WANTED_USER_TEXT and
        /// _ADMIN_TEXT later carry the same stems under CL_, and CMD_ADMIN_WANTED_RECAST_TIME the
        /// recast time by name.
        /// </summary>
        public static readonly String LB_POPUP_ADMIN_WANTED = "LB_POPUP_ADMIN_WANTED";
        public static readonly String LB_POPUP_ADMIN_WANTED_USER_TEXT = "LB_POPUP_ADMIN_WANTED_USER_TEXT";
        public static readonly String LB_POPUP_ADMIN_WANTED_ADMIN_TEXT = "LB_POPUP_ADMIN_WANTED_ADMIN_TEXT";
        public static readonly String LB_POPUP_ADMIN_WANTED_RECAST_TEXT = "LB_POPUP_ADMIN_WANTED_RECAST_TEXT";
        /// <summary>
        /// The dialog text drops POPUP_, so LB_POPUP_ADMIN_WANTED is not a string prefix of it.
        /// </summary>
        public static readonly String LB_ADMIN_WANTED_DIALOG_TEXT = "LB_ADMIN_WANTED_DIALOG_TEXT";
        /// <summary>
        /// Java console keys: a menu entry, its RECAST_TEXT, and a dialog TITLE and CONTENT;
        /// CMD_SEND_JAVA_CONSOLE_RECAST_TIME later is the setting with the matching name.
        /// </summary>
        public static readonly String LB_POPUP_SEND_JAVA_CONSOLE = "LB_POPUP_SEND_JAVA_CONSOLE";
        public static readonly String LB_POPUP_SEND_JAVA_CONSOLE_RECAST_TEXT = "LB_POPUP_SEND_JAVA_CONSOLE_RECAST_TEXT";
        public static readonly String LB_DIALOG_SEND_JAVA_CONSOLE_TITLE = "LB_DIALOG_SEND_JAVA_CONSOLE_TITLE";
        public static readonly String LB_DIALOG_SEND_JAVA_CONSOLE_CONTENT = "LB_DIALOG_SEND_JAVA_CONSOLE_CONTENT";
        /// <summary>
        /// Chat-panic and smiles entries; LB_POPUP_SMILES is not a prefix of
        /// LB_POPUP_DISABLE_SMILES, since DISABLE_ comes before SMILES there.
        /// </summary>
        public static readonly String LB_POPUP_CHAT_PANIC = "LB_POPUP_CHAT_PANIC";
        public static readonly String LB_POPUP_SMILES = "LB_POPUP_SMILES";
        public static readonly String LB_POPUP_DISABLE_SMILES = "LB_POPUP_DISABLE_SMILES";
        public static readonly String LB_POPUP_ANIMATED_SMILES = "LB_POPUP_ANIMATED_SMILES";
        /// <summary>
        /// The disable-links entry is worded opposite to the URL_LINK_ENABLED and CHAT_LINKS_ON
        /// settings later.
        /// </summary>
        public static readonly String LB_POPUP_DISABLE_LINKS = "LB_POPUP_DISABLE_LINKS";
        public static readonly String LB_POPUP_PREVIOUS_CHATLINE = "LB_POPUP_PREVIOUS_CHATLINE";
        /// <summary>
        /// LB_POPUP_CHAT_COMMANDS heads five command labels, MSG, ME, IGNORE, UNIGNORE and
        /// IGNORELIST. LB_POPUP_CHAT_COMMANDS_IGNORE is a string prefix of
        /// LB_POPUP_CHAT_COMMANDS_IGNORELIST, and the COMMAND_ keys further down are a separate
        /// set.
        /// </summary>
        public static readonly String LB_POPUP_CHAT_COMMANDS = "LB_POPUP_CHAT_COMMANDS";
        public static readonly String LB_POPUP_CHAT_COMMANDS_MSG = "LB_POPUP_CHAT_COMMANDS_MSG";
        public static readonly String LB_POPUP_CHAT_COMMANDS_ME = "LB_POPUP_CHAT_COMMANDS_ME";
        public static readonly String LB_POPUP_CHAT_COMMANDS_IGNORE = "LB_POPUP_CHAT_COMMANDS_IGNORE";
        public static readonly String LB_POPUP_CHAT_COMMANDS_UNIGNORE = "LB_POPUP_CHAT_COMMANDS_UNIGNORE";
        public static readonly String LB_POPUP_CHAT_COMMANDS_IGNORELIST = "LB_POPUP_CHAT_COMMANDS_IGNORELIST";
        /// <summary>
        /// Color menu: four targets, YOUR_NAME, YOUR_TEXT, PLAYER_NAME and PLAYER_TEXT, each
        /// followed by a _COLOR_ prefix key. Each target key is a string prefix of its _COLOR_ key,
        /// for example LB_POPUP_COLORS_YOUR_NAME and LB_POPUP_COLORS_YOUR_NAME_COLOR_; no completed
        /// color keys are declared.
        /// </summary>
        public static readonly String LB_POPUP_COLORS = "LB_POPUP_COLORS";
        public static readonly String LB_POPUP_COLORS_YOUR_NAME = "LB_POPUP_COLORS_YOUR_NAME";
        public static readonly String LB_POPUP_COLORS_YOUR_NAME_COLOR_ = "LB_POPUP_COLORS_YOUR_NAME_COLOR_";
        public static readonly String LB_POPUP_COLORS_YOUR_TEXT = "LB_POPUP_COLORS_YOUR_TEXT";
        public static readonly String LB_POPUP_COLORS_YOUR_TEXT_COLOR_ = "LB_POPUP_COLORS_YOUR_TEXT_COLOR_";
        public static readonly String LB_POPUP_COLORS_PLAYER_NAME = "LB_POPUP_COLORS_PLAYER_NAME";
        public static readonly String LB_POPUP_COLORS_PLAYER_NAME_COLOR_ = "LB_POPUP_COLORS_PLAYER_NAME_COLOR_";
        public static readonly String LB_POPUP_COLORS_PLAYER_TEXT = "LB_POPUP_COLORS_PLAYER_TEXT";
        public static readonly String LB_POPUP_COLORS_PLAYER_TEXT_COLOR_ = "LB_POPUP_COLORS_PLAYER_TEXT_COLOR_";
        /// <summary>
        /// User popup entries STATS, TELL, INVITE, TOGGLE_IGNORE, REPORT_ABUSE and
        /// TOGGLE_ON_BUDDIES_LIST; the two TOGGLE_ entries share a stem with
        /// LB_POPUP_TOGGLE_CHAT_SIZE and LB_POPUP_TOGGLE_PRIVATE_CHAT above.
        /// </summary>
        public static readonly String LB_POPUP_STATS = "LB_POPUP_STATS";
        public static readonly String LB_POPUP_TELL = "LB_POPUP_TELL";
        public static readonly String LB_POPUP_INVITE = "LB_POPUP_INVITE";
        public static readonly String LB_POPUP_TOGGLE_IGNORE = "LB_POPUP_TOGGLE_IGNORE";
        public static readonly String LB_POPUP_REPORT_ABUSE = "LB_POPUP_REPORT_ABUSE";
        public static readonly String LB_POPUP_TOGGLE_ON_BUDDIES_LIST = "LB_POPUP_TOGGLE_ON_BUDDIES_LIST";
        /// <summary>
        /// The ignore-yourself message differs from LB_ADD_BUDDY_IGNORE_YOURSELF later; both end in
        /// IGNORE_YOURSELF but are separate entries.
        /// </summary>
        public static readonly String LB_IGNORE_YOURSELF_CHAT_MSG = "LB_IGNORE_YOURSELF_CHAT_MSG";
        /// <summary>
        /// A prefix ending in an underscore with no completed key in this class; it is distinct
        /// from the GAME_NAME key above, whose text has no LB_.
        /// </summary>
        public static readonly String LB_GAME_NAME_ = "LB_GAME_NAME_";
        /// <summary>
        /// LB_ALL is a string prefix of LB_ALL_GAMES on the line before it and of no other key;
        /// LB_SUBCATEGORY_ALL ends with ALL but is a separate entry.
        /// </summary>
        public static readonly String LB_ALL_GAMES = "LB_ALL_GAMES";
        public static readonly String LB_ALL = "LB_ALL";
        /// <summary>
        /// A warning plus three numbered points, 0 to 2; no prefix field for the points is
        /// declared, so a fourth point has no field here.
        /// </summary>
        public static readonly String LB_WELCOME_DIALOG_WARNING = "LB_WELCOME_DIALOG_WARNING";
        public static readonly String LB_WELCOME_DIALOG_POINT_0 = "LB_WELCOME_DIALOG_POINT_0";
        public static readonly String LB_WELCOME_DIALOG_POINT_1 = "LB_WELCOME_DIALOG_POINT_1";
        public static readonly String LB_WELCOME_DIALOG_POINT_2 = "LB_WELCOME_DIALOG_POINT_2";
        /// <summary>
        /// Create-timeout keys: a title, a PLAYER_TEXT and a CREATOR_TEXT; GAME_CREATE_TIMEOUT_TIME
        /// near the end is the timeout setting by name.
        /// </summary>
        public static readonly String LB_GAME_CREATE_TIMEOUT_TITLE = "LB_GAME_CREATE_TIMEOUT_TITLE";
        public static readonly String LB_GAME_CREATE_TIMEOUT_PLAYER_TEXT = "LB_GAME_CREATE_TIMEOUT_PLAYER_TEXT";
        public static readonly String LB_GAME_CREATE_TIMEOUT_CREATOR_TEXT = "LB_GAME_CREATE_TIMEOUT_CREATOR_TEXT";
        public static readonly String LB_GAME = "LB_GAME";
        /// <summary>
        /// LB_BUDDIES_LIMIT_REMOVE_ALL, LB_BUDDIES_LIMIT_REACHED_TEXT and
        /// LB_BUDDIES_LIMIT_REACHED_TITLE share the LB_BUDDIES_LIMIT_ stem; the numeric
        /// BUDDIES_LIMIT_ settings lack LB_.
        /// </summary>
        public static readonly String LB_BUDDIES_LIMIT_REMOVE_ALL = "LB_BUDDIES_LIMIT_REMOVE_ALL";
        /// <summary>
        /// LB_START_GAME is a string prefix of the LB_START_GAME_FAILED_ keys a few lines down.
        /// </summary>
        public static readonly String LB_START_GAME = "LB_START_GAME";
        /// <summary>
        /// LB_PERSONAL is a string prefix of LB_PERSONAL_TAB and of the LB_PERSONALIZE_YOUR_ACCOUNT
        /// keys, so it needs an exact comparison.
        /// </summary>
        public static readonly String LB_PERSONAL = "LB_PERSONAL";
        public static readonly String LB_OPPONENT = "LB_OPPONENT";
        /// <summary>
        /// LB_GAMEINFO has no underscore between GAME and INFO; LB_GAME_INFO above is a different
        /// key.
        /// </summary>
        public static readonly String LB_GAMEINFO = "LB_GAMEINFO";
        public static readonly String LB_CREATOR = "LB_CREATOR";
        public static readonly String LB_OPTIONS = "LB_OPTIONS";
        public static readonly String LB_MEDALS = "LB_MEDALS";
        public static readonly String LB_UNSTARTED_GAMES = "LB_UNSTARTED_GAMES";
        public static readonly String LB_TOURNAMENTS = "LB_TOURNAMENTS";
        public static readonly String LB_GAME_SETTINGS = "LB_GAME_SETTINGS";
        public static readonly String LB_JOIN_AND_VIP_OPTIONS = "LB_JOIN_AND_VIP_OPTIONS";
        /// <summary>
        /// LB_MAX_X_PLAYERS and LB_NUMBER_OF_PLAYERS are separate player-count labels; neither is
        /// formed from the other.
        /// </summary>
        public static readonly String LB_MAX_X_PLAYERS = "LB_MAX_X_PLAYERS";
        /// <summary>
        /// LB_READY is separate from LB_LOADING_READY; the latter does not start with it.
        /// </summary>
        public static readonly String LB_READY = "LB_READY";
        /// <summary>
        /// Start-failure keys: a title and three contents. NOT_ALL_ARE_READY has a _VIP variant
        /// whose text extends it, and NOT_ENOUGH_PLAYERS sits a few fields later;
        /// VIPS_CAN_START_GAME_EVEN_IF_NOT_ALL_READY further down is the setting these relate to by
        /// name.
        /// </summary>
        public static readonly String LB_START_GAME_FAILED_TITLE = "LB_START_GAME_FAILED_TITLE";
        public static readonly String LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY = "LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY";
        public static readonly String LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY_VIP = "LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY_VIP";
        /// <summary>
        /// LB_TOPLAYERLIST_BUTTON does not start with LB_PLAYER_LIST, so prefix tests on the
        /// player-list keys miss it.
        /// </summary>
        public static readonly String LB_TOPLAYERLIST_BUTTON = "LB_TOPLAYERLIST_BUTTON";
        public static readonly String LB_NUMBER_OF_PLAYERS = "LB_NUMBER_OF_PLAYERS";
        public static readonly String LB_START_GAME_FAILED_NOT_ENOUGH_PLAYERS = "LB_START_GAME_FAILED_NOT_ENOUGH_PLAYERS";
        /// <summary>
        /// The timestamp-line label differs from CHAT_TIMESTAMP_PATTERN later, a setting without
        /// LB_.
        /// </summary>
        public static readonly String LB_CHAT_TIMESTAMP_LINE = "LB_CHAT_TIMESTAMP_LINE";
        public static readonly String LB_BANK_PROBLEM_MESSAGE = "LB_BANK_PROBLEM_MESSAGE";
        /// <summary>
        /// LB_STATISTICS and LB_OLD_STATISTICS are labels; the STATISTICS_NEW_VERSION,
        /// STATISTICS_OLD_VERSION and STATISTICS_NEW_CONVERT keys near the end are settings with no
        /// LB_ prefix.
        /// </summary>
        public static readonly String LB_STATISTICS = "LB_STATISTICS";
        public static readonly String LB_OLD_STATISTICS = "LB_OLD_STATISTICS";
        /// <summary>
        /// LB_LEVEL is a string prefix of LB_LEVEL_X near the end; LB_STAT_LEVEL does not start
        /// with it.
        /// </summary>
        public static readonly String LB_LEVEL = "LB_LEVEL";
        /// <summary>
        /// LB_PUBLISH is a label; ENABLE_PUBLISH_BUTTON, PUBLISH_INFO and the CL_PUBLISH_NOTIFY_
        /// keys are other kinds that share the word.
        /// </summary>
        public static readonly String LB_PUBLISH = "LB_PUBLISH";
        public static readonly String LB_BECOME_A_VIP = "LB_BECOME_A_VIP";
        /// <summary>
        /// Out-of-coins and out-of-money texts; ENABLE_OUT_OF_MONEY_DIALOG later is the switch that
        /// shares the wording by name.
        /// </summary>
        public static readonly String LB_OUT_OF_COINS = "LB_OUT_OF_COINS";
        public static readonly String LB_OUT_OF_MONEY_DIALOG_TEXT = "LB_OUT_OF_MONEY_DIALOG_TEXT";
        /// <summary>
        /// Four tab labels: LOBBY, GAME, VIPS_ONLY and LANGUAGELOBBY. ENABLE_LANGUAGELOBBY and
        /// LANGUAGELOBBY_TAB_INDEX later relate by name to the last of these; the tab position is
        /// not stored in this class.
        /// </summary>
        public static readonly String LB_TAB_LOBBY = "LB_TAB_LOBBY";
        public static readonly String LB_TAB_GAME = "LB_TAB_GAME";
        public static readonly String LB_TAB_VIPS_ONLY = "LB_TAB_VIPS_ONLY";
        public static readonly String LB_TAB_LANGUAGELOBBY = "LB_TAB_LANGUAGELOBBY";
        /// <summary>
        /// LB_DONT_SHOW_THIS_SCREEN_ANYMORE and LB_DONT_SHOW_THIS_ANYMORE later differ by SCREEN_;
        /// they are separate labels.
        /// </summary>
        public static readonly String LB_DONT_SHOW_THIS_SCREEN_ANYMORE = "LB_DONT_SHOW_THIS_SCREEN_ANYMORE";
        public static readonly String LB_TIME = "LB_TIME";
        /// <summary>
        /// Room-change keys: OK, CHANGING_ROOM_TEXT, CHANGE_ROOM_TEXT and TITLE. CHANGING and
        /// CHANGE differ in the second word, so the two TEXT keys are separate entries.
        /// </summary>
        public static readonly String LB_CHANGE_ROOM_OK = "LB_CHANGE_ROOM_OK";
        public static readonly String LB_CHANGING_ROOM_TEXT = "LB_CHANGING_ROOM_TEXT";
        public static readonly String LB_CHANGE_ROOM_TEXT = "LB_CHANGE_ROOM_TEXT";
        public static readonly String LB_CHANGE_ROOM_TITLE = "LB_CHANGE_ROOM_TITLE";
        /// <summary>
        /// Bug-report and leave-to-register dialogs each use a TITLE and CONTENT pair.
        /// </summary>
        public static readonly String LB_BUG_REPORT_DIALOG_TITLE = "LB_BUG_REPORT_DIALOG_TITLE";
        public static readonly String LB_BUG_REPORT_DIALOG_CONTENT = "LB_BUG_REPORT_DIALOG_CONTENT";
        public static readonly String LB_LEAVE_TO_REGISTER_DIALOG_TITLE = "LB_LEAVE_TO_REGISTER_DIALOG_TITLE";
        public static readonly String LB_LEAVE_TO_REGISTER_DIALOG_CONTENT = "LB_LEAVE_TO_REGISTER_DIALOG_CONTENT";
        /// <summary>
        /// Transaction dialog keys; they start with LB_TRANSACTION, so a StartsWith test on that
        /// label also matches these two.
        /// </summary>
        public static readonly String LB_TRANSACTION_DIALOG_JOIN_PRICE = "LB_TRANSACTION_DIALOG_JOIN_PRICE";
        public static readonly String LB_TRANSACTION_DIALOG_PLEASE_WAIT = "LB_TRANSACTION_DIALOG_PLEASE_WAIT";
        /// <summary>
        /// LB_GSID is a label; PRINT_GSID_TO_APPLET_LOG later is a separate switch sharing the
        /// abbreviation, which is used here as it stands.
        /// </summary>
        public static readonly String LB_GSID = "LB_GSID";
        public static readonly String LB_COPYRIGHT = "LB_COPYRIGHT";
        /// <summary>
        /// Three shared-gift prefixes, FINDTITLE_, FINDTEXT_ and ITEM_NAME_, each ending in an
        /// underscore; no completed key for any of them is declared in this class.
        /// </summary>
        public static readonly String LB_SHAREDGIFT_FINDTITLE_ = "LB_SHAREDGIFT_FINDTITLE_";
        public static readonly String LB_SHAREDGIFT_FINDTEXT_ = "LB_SHAREDGIFT_FINDTEXT_";
        public static readonly String LB_SHAREDGIFT_ITEM_NAME_ = "LB_SHAREDGIFT_ITEM_NAME_";
        public static readonly String LB_VIP_HOMEPAGE = "LB_VIP_HOMEPAGE";
        /// <summary>
        /// Game-search labels; LB_GAME_SEARCH_PLAYER and LB_GAME_SEARCH_FOR_PLAYER differ by FOR_
        /// and are separate entries.
        /// </summary>
        public static readonly String LB_GAME_SEARCH_DEFAULT_TEXT = "LB_GAME_SEARCH_DEFAULT_TEXT";
        public static readonly String LB_GAME_SEARCH_FOR_PLAYER = "LB_GAME_SEARCH_FOR_PLAYER";
        public static readonly String LB_GAME_SEARCH_PLAYER = "LB_GAME_SEARCH_PLAYER";
        public static readonly String LB_GAME_TILE_LOGIN_TITLE = "LB_GAME_TILE_LOGIN_TITLE";
        public static readonly String LB_GAME_TILE_LOGIN_TEXT_LINE_0 = "LB_GAME_TILE_LOGIN_TEXT_LINE_0";
        public static readonly String LB_GAME_TILE_LOGIN_TEXT_LINE_1 = "LB_GAME_TILE_LOGIN_TEXT_LINE_1";
        /// <summary>
        /// Register texts have one more numbered line than the login texts above; the lines are
        /// separate fields with no prefix field.
        /// </summary>
        public static readonly String LB_GAME_TILE_REGISTER_TITLE = "LB_GAME_TILE_REGISTER_TITLE";
        public static readonly String LB_GAME_TILE_REGISTER_TEXT_LINE_0 = "LB_GAME_TILE_REGISTER_TEXT_LINE_0";
        public static readonly String LB_GAME_TILE_REGISTER_TEXT_LINE_1 = "LB_GAME_TILE_REGISTER_TEXT_LINE_1";
        public static readonly String LB_GAME_TILE_REGISTER_TEXT_LINE_2 = "LB_GAME_TILE_REGISTER_TEXT_LINE_2";
        /// <summary>
        /// LB_LOBBY is a string prefix of no other key; LB_BACK_TO_LOBBY and LB_TAB_LOBBY contain
        /// LOBBY later in their text.
        /// </summary>
        public static readonly String LB_LOBBY = "LB_LOBBY";
        /// <summary>
        /// The two user-stats labels share LB_USER_STATS_ with the BUTTON_OWN_ keys below.
        /// </summary>
        public static readonly String LB_USER_STATS_MORE_STATISTICS = "LB_USER_STATS_MORE_STATISTICS";
        public static readonly String LB_USER_STATS_GAME_STATISTICS = "LB_USER_STATS_GAME_STATISTICS";
        /// <summary>
        /// LB_ACHIEVEMENT is a string prefix of LB_ACHIEVEMENT_TITLE_ALL, the
        /// LB_ACHIEVEMENT_MARKET_ keys and LB_ACHIEVEMENT_INFO_PROGRESS_UNKNOWN.
        /// </summary>
        public static readonly String LB_ACHIEVEMENT = "LB_ACHIEVEMENT";
        public static readonly String LB_ACHIEVEMENT_TITLE_ALL = "LB_ACHIEVEMENT_TITLE_ALL";
        /// <summary>
        /// Experience-gauge tooltip text; the CL_EXP_GAUGE_ keys later hold appearance for the same
        /// gauge by name.
        /// </summary>
        public static readonly String LB_EXP_GAUGE_TOOLTIP = "LB_EXP_GAUGE_TOOLTIP";
        /// <summary>
        /// LB_INVITE is a string prefix of LB_INVITED_DIALOG_GAME_SETTINGS and LB_INVITED_TITLE
        /// later, so it needs an exact comparison.
        /// </summary>
        public static readonly String LB_INVITE = "LB_INVITE";
        /// <summary>
        /// Tooltip labels run to LB_TOOLTIP_VIEW_ALL_TROPHIES. Several come in opposite pairs, ADD
        /// and REMOVE_BUDDY, IGNORE and UNIGNORE, NO_GUESTS and GUESTS, SNOOPERS and NO_SNOOPERS,
        /// and the pairs are not declared in one fixed order.
        /// </summary>
        public static readonly String LB_TOOLTIP_ADD_BUDDY = "LB_TOOLTIP_ADD_BUDDY";
        public static readonly String LB_TOOLTIP_REMOVE_BUDDY = "LB_TOOLTIP_REMOVE_BUDDY";
        public static readonly String LB_TOOLTIP_IGNORE = "LB_TOOLTIP_IGNORE";
        public static readonly String LB_TOOLTIP_UNIGNORE = "LB_TOOLTIP_UNIGNORE";
        public static readonly String LB_TOOLTIP_CHAT = "LB_TOOLTIP_CHAT";
        public static readonly String LB_TOOLTIP_STATS = "LB_TOOLTIP_STATS";
        /// <summary>
        /// ONLY_VIPS and ONLY_SVIPS differ by one letter; LB_TOOLTIP_ONLY_VIPS is not a prefix of
        /// the SVIPS key.
        /// </summary>
        public static readonly String LB_TOOLTIP_ONLY_VIPS = "LB_TOOLTIP_ONLY_VIPS";
        public static readonly String LB_TOOLTIP_ONLY_SVIPS = "LB_TOOLTIP_ONLY_SVIPS";
        public static readonly String LB_TOOLTIP_NO_GUESTS = "LB_TOOLTIP_NO_GUESTS";
        public static readonly String LB_TOOLTIP_GUESTS = "LB_TOOLTIP_GUESTS";
        public static readonly String LB_TOOLTIP_SNOOPERS = "LB_TOOLTIP_SNOOPERS";
        public static readonly String LB_TOOLTIP_NO_SNOOPERS = "LB_TOOLTIP_NO_SNOOPERS";
        /// <summary>
        /// The key text is LB_TOOLTIP_INVITES_ONLY, not the field name; it matches the wording of
        /// LB_JOIN_GAME_INVITES_ONLY above, so search keyed data by the string.
        /// </summary>
        public static readonly String LB_TOOLTIP_INVITATION_ONLY = "LB_TOOLTIP_INVITES_ONLY";
        public static readonly String LB_TOOLTIP_CREATOR_APPROVAL = "LB_TOOLTIP_CREATOR_APPROVAL";
        /// <summary>
        /// View-all-trophies tooltip; LB_USER_INFO_VIEW_ALL_TROPHIES later is a separate entry with
        /// the same ending.
        /// </summary>
        public static readonly String LB_TOOLTIP_VIEW_ALL_TROPHIES = "LB_TOOLTIP_VIEW_ALL_TROPHIES";
        public static readonly String LB_GAME_INFO_WAITING = "LB_GAME_INFO_WAITING";
        /// <summary>
        /// User-info buttons BANK and ADDFUNDS; CL_USER_INFO_BUTTON_ADDFUNDS_FOREGROUND later is an
        /// appearance key for the second by name.
        /// </summary>
        public static readonly String LB_USER_INFO_BUTTON_BANK = "LB_USER_INFO_BUTTON_BANK";
        public static readonly String LB_USER_INFO_BUTTON_ADDFUNDS = "LB_USER_INFO_BUTTON_ADDFUNDS";
        /// <summary>
        /// Own-stats and own-medals buttons; UI_STATS_TAB_STATS and UI_STATS_TAB_MEDALS near the
        /// end are tracking keys whose texts start with TAB_, not LB_.
        /// </summary>
        public static readonly String LB_USER_STATS_BUTTON_OWN_STATS = "LB_USER_STATS_BUTTON_OWN_STATS";
        public static readonly String LB_USER_STATS_BUTTON_OWN_MEDALS = "LB_USER_STATS_BUTTON_OWN_MEDALS";
        /// <summary>
        /// LB_GAME_LIST is separate from the GAME_LIST_HEADER_ appearance keys, which have no LB_.
        /// </summary>
        public static readonly String LB_GAME_LIST = "LB_GAME_LIST";
        public static readonly String LB_PERSONAL_TAB = "LB_PERSONAL_TAB";
        public static readonly String LB_USER_INFO_VIEW_ALL_TROPHIES = "LB_USER_INFO_VIEW_ALL_TROPHIES";
        public static readonly String LB_GAME_TILE_PRICE = "LB_GAME_TILE_PRICE";
        /// <summary>
        /// Personal message labels; USER_CFG_PERSONAL_STATUS_MSG later is the stored preference by
        /// name.
        /// </summary>
        public static readonly String LB_DEFAULT_PERSONAL_MSG = "LB_DEFAULT_PERSONAL_MSG";
        public static readonly String LB_INSERT_PERSONAL_MSG = "LB_INSERT_PERSONAL_MSG";
        /// <summary>
        /// LB_CREATE is a string prefix of LB_CREATE_GAME, LB_CREATE_GAMESETTINGS and LB_CREATED,
        /// so it needs an exact comparison.
        /// </summary>
        public static readonly String LB_CREATE_GAMESETTINGS = "LB_CREATE_GAMESETTINGS";
        public static readonly String LB_GAME_STARTED = "LB_GAME_STARTED";
        /// <summary>
        /// LB_REST is a label; the BANK_REST_ settings are a separate family without LB_.
        /// </summary>
        public static readonly String LB_REST = "LB_REST";
        /// <summary>
        /// LB_SOCIALNETWORKS_SHARE_ON has an S after NETWORK, so it does not start with the
        /// LB_SOCIALNETWORK_ prefix on the next line.
        /// </summary>
        public static readonly String LB_SOCIALNETWORKS_SHARE_ON = "LB_SOCIALNETWORKS_SHARE_ON";
        /// <summary>
        /// A prefix whose completions follow: appending FACEBOOK gives LB_SOCIALNETWORK_FACEBOOK,
        /// the next field, and likewise MYSPACE, TWITTER and HYVES. The DIALOG keys after them also
        /// begin with the prefix, so a StartsWith test does not single out network names.
        /// </summary>
        public static readonly String LB_SOCIALNETWORK_ = "LB_SOCIALNETWORK_";
        public static readonly String LB_SOCIALNETWORK_FACEBOOK = "LB_SOCIALNETWORK_FACEBOOK";
        public static readonly String LB_SOCIALNETWORK_MYSPACE = "LB_SOCIALNETWORK_MYSPACE";
        public static readonly String LB_SOCIALNETWORK_TWITTER = "LB_SOCIALNETWORK_TWITTER";
        public static readonly String LB_SOCIALNETWORK_HYVES = "LB_SOCIALNETWORK_HYVES";
        /// <summary>
        /// Social-network dialog keys: share-on title, text, and level-up, level, round and
        /// achievement texts; LB_SOCIALNETWORK_DIALOG_LEVEL is a string prefix of
        /// LB_SOCIALNETWORK_DIALOG_LEVEL_UP.
        /// </summary>
        public static readonly String LB_SOCIALNETWORK_DIALOG_SHARE_ON_NETWORKNAME = "LB_SOCIALNETWORK_DIALOG_SHARE_ON_NETWORKNAME";
        public static readonly String LB_SOCIALNETWORK_DIALOG_TEXT = "LB_SOCIALNETWORK_DIALOG_TEXT";
        public static readonly String LB_SOCIALNETWORK_DIALOG_LEVEL_UP = "LB_SOCIALNETWORK_DIALOG_LEVEL_UP";
        public static readonly String LB_SOCIALNETWORK_DIALOG_LEVEL = "LB_SOCIALNETWORK_DIALOG_LEVEL";
        public static readonly String LB_SOCIALNETWORK_DIALOG_ROUND = "LB_SOCIALNETWORK_DIALOG_ROUND";
        public static readonly String LB_SOCIALNETWORK_DIALOG_ACHIEV = "LB_SOCIALNETWORK_DIALOG_ACHIEV";
        /// <summary>
        /// Autojoin enabled and disabled messages; COMMAND_AUTOJOIN and USER_CFG_DISABLE_AUTOJOIN
        /// later are the command and preference keys by name.
        /// </summary>
        public static readonly String LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_DISABLED = "LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_DISABLED";
        public static readonly String LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_ENABLED = "LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_ENABLED";
        /// <summary>
        /// LB_SHOWCASE_CHANGE is a string prefix of CHANGE_SELECT, CHANGE_BADGES and
        /// CHANGE_ACHIEVS. The UI_STATS_SHOWCASE_ tracking keys near the end have texts starting
        /// SHOWCASE_ without LB_ and do not collide with these.
        /// </summary>
        public static readonly String LB_SHOWCASE_TITLE = "LB_SHOWCASE_TITLE";
        public static readonly String LB_SHOWCASE_CHANGE = "LB_SHOWCASE_CHANGE";
        public static readonly String LB_SHOWCASE_VIEW = "LB_SHOWCASE_VIEW";
        public static readonly String LB_SHOWCASE_CHANGE_SELECT = "LB_SHOWCASE_CHANGE_SELECT";
        public static readonly String LB_SHOWCASE_CHANGE_BADGES = "LB_SHOWCASE_CHANGE_BADGES";
        public static readonly String LB_SHOWCASE_CHANGE_ACHIEVS = "LB_SHOWCASE_CHANGE_ACHIEVS";
        /// <summary>
        /// Market keys: buy badge, stock, bought-on and best sellers; LB_ACHIEVEMENT_MARKET_ is
        /// their shared stem and also starts the success-dialog keys below.
        /// </summary>
        public static readonly String LB_ACHIEVEMENT_MARKET_BUY_BADGE = "LB_ACHIEVEMENT_MARKET_BUY_BADGE";
        public static readonly String LB_ACHIEVEMENT_MARKET_STOCK = "LB_ACHIEVEMENT_MARKET_STOCK";
        public static readonly String LB_ACHIEVEMENT_MARKET_BOUGHT_ON = "LB_ACHIEVEMENT_MARKET_BOUGHT_ON";
        public static readonly String LB_ACHIEVEMENT_MARKET_BEST_SELLERS = "LB_ACHIEVEMENT_MARKET_BEST_SELLERS";
        /// <summary>
        /// The silenced-admin-wanted label shares LB_SILENCED_PLAYER_ with LB_SILENCED_PLAYER_CHAT
        /// later.
        /// </summary>
        public static readonly String LB_SILENCED_PLAYER_ADMIN_WANTED = "LB_SILENCED_PLAYER_ADMIN_WANTED";
        /// <summary>
        /// LB_MARKET is a label; ENABLE_MARKET and MARKET_CATEGORY_ are settings without LB_.
        /// </summary>
        public static readonly String LB_MARKET = "LB_MARKET";
        public static readonly String LB_SUBCATEGORY_ALL = "LB_SUBCATEGORY_ALL";
        /// <summary>
        /// Add-buddy outcomes FAILED, IGNORE_YOURSELF and SUCCESSFULLY all start with
        /// LB_ADD_BUDDY_, a stem also covered by LB_ADD_BUDDY near the end.
        /// </summary>
        public static readonly String LB_ADD_BUDDY_FAILED = "LB_ADD_BUDDY_FAILED";
        public static readonly String LB_ADD_BUDDY_IGNORE_YOURSELF = "LB_ADD_BUDDY_IGNORE_YOURSELF";
        public static readonly String LB_ADD_BUDDY_SUCCESSFULLY = "LB_ADD_BUDDY_SUCCESSFULLY";
        /// <summary>
        /// Market success dialog: message, share and showcase; SHARE_PURCHASE_RECAST_TIME_SEC later
        /// is a timing setting sharing the purchase-sharing topic by name.
        /// </summary>
        public static readonly String LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_MSG = "LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_MSG";
        public static readonly String LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_SHARE = "LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_SHARE";
        public static readonly String LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_SHOWCASE = "LB_ACHIEVEMENT_MARKET_SUCCESS_DIALOG_SHOWCASE";
        public static readonly String LB_SHARE_PURCHASE_NOTIFY = "LB_SHARE_PURCHASE_NOTIFY";
        /// <summary>
        /// LB_BUDDY_REQUESTS is a string prefix of the ten keys after it, from NUM_OF_BUDDIES to
        /// BECOME_SVIP. The BECOME_ trio uses PLAYER, VIP and SVIP, while the limit settings spell
        /// the top kind SUPERVIP.
        /// </summary>
        public static readonly String LB_BUDDY_REQUESTS = "LB_BUDDY_REQUESTS";
        public static readonly String LB_BUDDY_REQUESTS_NUM_OF_BUDDIES = "LB_BUDDY_REQUESTS_NUM_OF_BUDDIES";
        public static readonly String LB_BUDDY_REQUESTS_RECEIVED = "LB_BUDDY_REQUESTS_RECEIVED";
        public static readonly String LB_BUDDY_REQUESTS_SENT = "LB_BUDDY_REQUESTS_SENT";
        public static readonly String LB_BUDDY_REQUESTS_PENDING = "LB_BUDDY_REQUESTS_PENDING";
        public static readonly String LB_BUDDY_REQUESTS_MSG = "LB_BUDDY_REQUESTS_MSG";
        public static readonly String LB_BUDDY_REQUESTS_LIMIT_REACHED = "LB_BUDDY_REQUESTS_LIMIT_REACHED";
        public static readonly String LB_BUDDY_REQUESTS_NEW_LIMIT = "LB_BUDDY_REQUESTS_NEW_LIMIT";
        public static readonly String LB_BUDDY_REQUESTS_BECOME_PLAYER = "LB_BUDDY_REQUESTS_BECOME_PLAYER";
        public static readonly String LB_BUDDY_REQUESTS_BECOME_VIP = "LB_BUDDY_REQUESTS_BECOME_VIP";
        public static readonly String LB_BUDDY_REQUESTS_BECOME_SVIP = "LB_BUDDY_REQUESTS_BECOME_SVIP";
        /// <summary>
        /// LB_BLOCK and LB_SHARE are short action labels; LB_SHARE is a string prefix of
        /// LB_SHARE_PURCHASE_NOTIFY and LB_SHARE_ON_FACEBOOK.
        /// </summary>
        public static readonly String LB_BLOCK = "LB_BLOCK";
        public static readonly String LB_SHARE = "LB_SHARE";
        /// <summary>
        /// LB_BUDDY_AUTHORIZATION_REQUEST is a string prefix of its LIMIT_REACHED key and of
        /// LB_BUDDY_AUTHORIZATION_REQUESTED, so it cannot be told apart from them by StartsWith.
        /// </summary>
        public static readonly String LB_BUDDY_AUTHORIZATION_REQUEST = "LB_BUDDY_AUTHORIZATION_REQUEST";
        public static readonly String LB_BUDDY_AUTHORIZATION_REQUEST_LIMIT_REACHED = "LB_BUDDY_AUTHORIZATION_REQUEST_LIMIT_REACHED";
        public static readonly String LB_BUDDY_AUTHORIZATION_REQUESTED = "LB_BUDDY_AUTHORIZATION_REQUESTED";
        public static readonly String LB_BUDDY_AUTHORIZATION_GRANTED = "LB_BUDDY_AUTHORIZATION_GRANTED";
        /// <summary>
        /// Two coming-soon labels, one for a button and one general.
        /// </summary>
        public static readonly String LB_BUTTON_SOON = "LB_BUTTON_SOON";
        public static readonly String LB_COMING_SOON = "LB_COMING_SOON";
        public static readonly String LB_IMPORTBUDDIES_DIALOG_BUTTON_START = "LB_IMPORTBUDDIES_DIALOG_BUTTON_START";
        public static readonly String LB_IMPORTBUDDIES_DIALOG_STEP = "LB_IMPORTBUDDIES_DIALOG_STEP";
        public static readonly String LB_IMPORTBUDDIES_DIALOG_STEP1_MSG = "LB_IMPORTBUDDIES_DIALOG_STEP1_MSG";
        public static readonly String LB_IMPORTBUDDIES_DIALOG_SELECT_ALL = "LB_IMPORTBUDDIES_DIALOG_SELECT_ALL";
        public static readonly String LB_IMPORTBUDDIES_DIALOG_INVITED_BUDDIES = "LB_IMPORTBUDDIES_DIALOG_INVITED_BUDDIES";
        public static readonly String LB_PLATFORM = "LB_PLATFORM";
        public static readonly String LB_DONATION_DIALOG_BUTTON_DONE = "LB_DONATION_DIALOG_BUTTON_DONE";
        public static readonly String LB_DONATION_DIALOG_INFO_MSG = "LB_DONATION_DIALOG_INFO_MSG";
        public static readonly String LB_DONATION_DIALOG_HELP_METER = "LB_DONATION_DIALOG_HELP_METER";
        public static readonly String LB_DONATION_DIALOG_BUTTON_SEND = "LB_DONATION_DIALOG_BUTTON_SEND";
        public static readonly String LB_DONATION_RECEIVED_TITLE = "LB_DONATION_RECEIVED_TITLE";
        public static readonly String LB_DONATION_RECEIVED_MSG = "LB_DONATION_RECEIVED_MSG";
        public static readonly String LB_DONATION_RECEIVED_BUTTON_THANKS = "LB_DONATION_RECEIVED_BUTTON_THANKS";
        public static readonly String LB_ACHIEVEMENT_INFO_PROGRESS_UNKNOWN = "LB_ACHIEVEMENT_INFO_PROGRESS_UNKNOWN";
        public static readonly String LB_YOU_CANNOT_USE_THIS_COMMAND = "LB_YOU_CANNOT_USE_THIS_COMMAND";
        public static readonly String LB_THANKS_RECEIVED_MSG = "LB_THANKS_RECEIVED_MSG";
        public static readonly String LB_THANKS_RECEIVED_TITLE = "LB_THANKS_RECEIVED_TITLE";
        public static readonly String LB_EMPTY_BADGE_BUY = "LB_EMPTY_BADGE_BUY";
        public static readonly String LB_EMPTY_BADGE_NAME = "LB_EMPTY_BADGE_NAME";
        public static readonly String LB_EMPTY_BADGE_DESC = "LB_EMPTY_BADGE_DESC";
        public static readonly String LB_IGNORE_ALL_PLAYER_ACTIONS = "LB_IGNORE_ALL_PLAYER_ACTIONS";
        public static readonly String LB_IGNORE_PRIVATE_CHAT = "LB_IGNORE_PRIVATE_CHAT";
        public static readonly String LB_IGNORE_GAME_CHAT = "LB_IGNORE_GAME_CHAT";
        public static readonly String LB_IGNORE_LOBBY_CHAT = "LB_IGNORE_LOBBY_CHAT";
        public static readonly String LB_IGNORE_FRIENDS_REQUEST = "LB_IGNORE_FRIENDS_REQUEST";
        public static readonly String LB_TEAM = "LB_TEAM";
        public static readonly String LB_SWITCH = "LB_SWITCH";
        public static readonly String LB_SWITCH_PLACE = "LB_SWITCH_PLACE";
        public static readonly String LB_DONT_SHARE_THAT_I_WON = "LB_DONT_SHARE_THAT_I_WON";
        public static readonly String LB_GRATS = "LB_GRATS";
        public static readonly String LB_FRIEND_WON_NOTIFY_TITLE = "LB_FRIEND_WON_NOTIFY_TITLE";
        public static readonly String LB_FRIEND_WON_NOTIFY_TEXT = "LB_FRIEND_WON_NOTIFY_TEXT";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_VLINE = "LB_FRIEND_WON_NOTIFY_BINGO_VLINE";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_HLINE = "LB_FRIEND_WON_NOTIFY_BINGO_HLINE";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_DLINE = "LB_FRIEND_WON_NOTIFY_BINGO_DLINE";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_PATTERN = "LB_FRIEND_WON_NOTIFY_BINGO_PATTERN";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_BINGO = "LB_FRIEND_WON_NOTIFY_BINGO_BINGO";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_EXTRA_BINGO = "LB_FRIEND_WON_NOTIFY_BINGO_EXTRA_BINGO";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_SUPER_BINGO = "LB_FRIEND_WON_NOTIFY_BINGO_SUPER_BINGO";
        public static readonly String LB_FRIEND_WON_NOTIFY_BINGO_SNELLEJELLE = "LB_FRIEND_WON_NOTIFY_BINGO_SNELLEJELLE";
        public static readonly String LB_FRIEND_WON_NOTIFY_RENRANEX_RENRANEX = "LB_FRIEND_WON_NOTIFY_RENRANEX_RENRANEX";
        public static readonly String LB_FRIEND_WON_NOTIFY_RENRANEX_JACKPOT = "LB_FRIEND_WON_NOTIFY_RENRANEX_JACKPOT";
        public static readonly String LB_FRIEND_WON_NOTIFY_RENRANEX_PARTYMODE_JACKPOT = "LB_FRIEND_WON_NOTIFY_RENRANEX_PARTYMODE_JACKPOT";
        public static readonly String LB_FRIEND_WON_NOTIFY_DRAAIBINGO_FIRST_PLACE = "LB_FRIEND_WON_NOTIFY_DRAAIBINGO_FIRST_PLACE";
        public static readonly String LB_FRIEND_WON_NOTIFY_DRAAIBINGO_JACKPOT = "LB_FRIEND_WON_NOTIFY_DRAAIBINGO_JACKPOT";
        public static readonly String LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_FIRST_PLACE = "LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_FIRST_PLACE";
        public static readonly String LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_JACKPOT = "LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_JACKPOT";
        public static readonly String LB_FRIEND_WON_NOTIFY_WORDTORNADO_JACKPOT = "LB_FRIEND_WON_NOTIFY_WORDTORNADO_JACKPOT";
        public static readonly String LB_FRIEND_WON_NOTIFY_HEARTS_PLAYED_A_PIT = "LB_FRIEND_WON_NOTIFY_HEARTS_PLAYED_A_PIT";
        public static readonly String LB_GRATS_TITLE = "LB_GRATS_TITLE";
        public static readonly String LB_GRATS_TEXT = "LB_GRATS_TEXT";
        public static readonly String LB_DISABLE_FRIEND_WON_NOTIFY = "LB_DISABLE_FRIEND_WON_NOTIFY";
        public static readonly String LB_KICK = "LB_KICK";
        public static readonly String LB_STATUS_CONNECTED = "LB_STATUS_CONNECTED";
        public static readonly String LB_STATUS_RECONNECTING = "LB_STATUS_RECONNECTING";
        public static readonly String LB_STATUS_LEFT_GAME = "LB_STATUS_LEFT_GAME";
        public static readonly String LB_LOST_CONNECTION_DIALOG_TEXT = "LB_LOST_CONNECTION_DIALOG_TEXT";
        public static readonly String LB_WAITING = "LB_WAITING";
        public static readonly String LB_KICKVOTES = "LB_KICKVOTES";
        public static readonly String LB_TUTORIAL_MSG_ = "LB_TUTORIAL_MSG_";
        public static readonly String LB_GIFT_WINDOW_BUTTON_THANKS = "LB_GIFT_WINDOW_BUTTON_THANKS";
        public static readonly String LB_EXTRA_GIFT_WINDOW_BUTTON_THANKS = "LB_EXTRA_GIFT_WINDOW_BUTTON_THANKS";
        public static readonly String LB_GIFT_WINDOW_YOUR = "LB_GIFT_WINDOW_YOUR";
        public static readonly String LB_EXTRA_GIFT_WINDOW_YOUR = "LB_EXTRA_GIFT_WINDOW_YOUR";
        public static readonly String LB_GIFT_WINDOW_DAILY_GIFT = "LB_GIFT_WINDOW_DAILY_GIFT";
        public static readonly String LB_GIFT_WINDOW_ERROR_TITLE_CONTAINER = "LB_GIFT_WINDOW_ERROR_TITLE_CONTAINER";
        public static readonly String LB_GIFT_WINDOW_EXTRA_GIFT = "LB_GIFT_WINDOW_EXTRA_GIFT";
        public static readonly String LB_GIFT_WINDOW_BALANCE = "LB_GIFT_WINDOW_BALANCE";
        public static readonly String LB_EXTRA_GIFT_WINDOW_BALANCE = "LB_EXTRA_GIFT_WINDOW_BALANCE";
        public static readonly String LB_TUTORIAL = "LB_TUTORIAL";
        public static readonly String LB_CHOOSE_YOUR_PATNER = "LB_CHOOSE_YOUR_PATNER";
        public static readonly String LB_PRIVAT_CHAT = "LB_PRIVAT_CHAT";
        public static readonly String LB_PRIVAT_CHAT_YOU_SAY = "LB_PRIVAT_CHAT_YOU_SAY";
        public static readonly String LB_SETTINGS = "LB_SETTINGS";
        public static readonly String LB_CHAT = "LB_CHAT";
        public static readonly String LB_POPUP_AUDIO_SETTINGS = "LB_POPUP_AUDIO_SETTINGS";
        public static readonly String LB_POPUP_ADMIN_BOX = "LB_POPUP_ADMIN_BOX";
        public static readonly String LB_POPUP_MSG_STATUS = "LB_POPUP_MSG_STATUS";
        public static readonly String LB_CONTROLS = "LB_CONTROLS";
        public static readonly String LB_CHAT_BUTTON_TOOLTIP = "LB_CHAT_BUTTON_TOOLTIP";
        public static readonly String LB_POPUP_CHAT_SETTINGS = "LB_POPUP_CHAT_SETTINGS";
        public static readonly String LB_POPUP_CHAT_OPTIONS = "LB_POPUP_CHAT_OPTIONS";
        public static readonly String LB_POPUP_GAME_OPTIONS = "LB_POPUP_GAME_OPTIONS";
        public static readonly String LB_CHOOSE_ROOM = "LB_CHOOSE_ROOM";
        public static readonly String LB_CHOOSE_GAME = "LB_CHOOSE_GAME";
        public static readonly String LB_MORE = "LB_MORE";
        public static readonly String LB_CHANGE_ROOM_OR_GAME = "LB_CHANGE_ROOM_OR_GAME";
        public static readonly String LB_CURRENT_ROOM_NAME = "LB_CURRENT_ROOM_NAME";
        public static readonly String LB_DIRECT_PLAY = "LB_DIRECT_PLAY";
        public static readonly String LB_FULL = "LB_FULL";
        public static readonly String LB_INVISIBLE = "LB_INVISIBLE";
        public static readonly String LB_PLAY = "LB_PLAY";
        public static readonly String LB_PLAY_NOW = "LB_PLAY_NOW";
        public static readonly String LB_PLAYER_IS_NEXT = "LB_PLAYER_IS_NEXT";
        public static readonly String LB_IT_IS_YOUR_TURN = "LB_IT_IS_YOUR_TURN";
        public static readonly String LB_DONT_SHOW_THIS_ANYMORE = "LB_DONT_SHOW_THIS_ANYMORE";
        public static readonly String LB_FOREIGN_ROOM_NOTIFICATION_ = "LB_FOREIGN_ROOM_NOTIFICATION_";
        public static readonly String LB_CHOOSE_A_ROOM = "LB_CHOOSE_A_ROOM";
        public static readonly String LB_CHOOSE_ROOM_AND_REGION = "LB_CHOOSE_ROOM_AND_REGION";
        public static readonly String LB_REGION = "LB_REGION";
        public static readonly String LB_ROOM_STAGE_INVISIBLE = "LB_ROOM_STAGE_INVISIBLE";
        public static readonly String LB_ROOM_STAGE_MAINTENANCE = "LB_ROOM_STAGE_MAINTENANCE";
        public static readonly String LB_ROOM_STAGE_FULL = "LB_ROOM_STAGE_FULL";
        public static readonly String LB_ROOM_LIST_RETURN = "LB_ROOM_LIST_RETURN";
        public static readonly String LB_RESUME_GAME = "LB_RESUME_GAME";
        public static readonly String ENABLE_ROOM_REGION_FILTER = "ENABLE_ROOM_REGION_FILTER";
        public static readonly String LB_OR = "LB_OR";
        public static readonly String TERMS_AND_CONDITIONS_URL = "TERMS_AND_CONDITIONS_URL";
        public static readonly String LB_CHOOSE_USERNAME = "LB_CHOOSE_YOUR_NAME";
        public static readonly String LB_PERSONALIZE_YOUR_ACCOUNT_TEXT = "LB_PERSONALIZE_YOUR_ACCOUNT_TEXT";
        public static readonly String LB_PLAY_WITH_FRIENDS = "LB_PLAY_WITH_FRIENDS";
        public static readonly String LB_LOGIN_WITH_SELMEREN_ACCOUNT = "LB_LOGIN_WITH_SELMEREN_ACCOUNT";
        public static readonly String LB_SIGN_UP_WITH_EMAIL = "LB_SIGN_UP_WITH_EMAIL";
        public static readonly String LB_LOGIN_WITH_FACEBOOK = "LB_LOGIN_WITH_FACEBOOK";
        public static readonly String LB_LOGIN_WITH_SELMEREN = "LB_LOGIN_WITH_SELMEREN";
        public static readonly String LB_CONFIRM_USERNAME_TEXT = "LB_CONFIRM_USERNAME_TEXT";
        public static readonly String LB_CONFIRM_USERNAME = "LB_CONFIRM_USERNAME";
        public static readonly String LB_CHOOSE_YOUR_USERNAME = "LB_CHOOSE_YOUR_USERNAME";
        public static readonly String LB_CHOOSE_YOUR_USERNAME_DESCRIPTION = "LB_CHOOSE_YOUR_USERNAME_DESCRIPTION";
        public static readonly String LB_I_AGREE_WITH_TERMS = "LB_I_AGREE_WITH_TERMS";
        public static readonly String LB_REGISTER_INFO_TEXT = "LB_REGISTER_INFO_TEXT";
        public static readonly String LB_I_ALREADY_HAVE_ACCOUNT = "LB_I_ALREADY_HAVE_ACCOUNT";
        public static readonly String LB_PERSONALIZE_YOUR_ACCOUNT = "LB_PERSONALIZE_YOUR_ACCOUNT";
        public static readonly String LB_PERSONALIZE_YOUR_ACCOUNT_DESCRIPTION = "LB_PERSONALIZE_YOUR_ACCOUNT_DESCRIPTION";
        public static readonly String LB_PERSONALIZE_YOUR_ACCOUNT_NEEDED_DESCRIPTION = "LB_PERSONALIZE_YOUR_ACCOUNT_NEEDED_DESCRIPTION";
        public static readonly String LB_WELCOME_BACK = "LB_WELCOME_BACK";
        public static readonly String LB_WELCOME_BACK_DESCRIPTION = "LB_WELCOME_BACK_DESCRIPTION";
        public static readonly String LB_OR_ENTER_INFO_MANUALLY = "LB_OR_ENTER_INFO_MANUALLY";
        public static readonly String LB_SIGN_UP_LATER = "LB_SIGN_UP_LATER";
        public static readonly String LB_SIGN_IN = "LB_SIGN_IN";
        public static readonly String LB_I_WOULD_LIKE_TO_RECEIVE_NEWSLETTER = "LB_I_WOULD_LIKE_TO_RECEIVE_NEWSLETTER";
        public static readonly String LB_ENTER_USERNAME = "LB_ENTER_USERNAME";
        public static readonly String LB_ENTER_YOUR_USERNAME = "LB_ENTER_YOUR_USERNAME";
        public static readonly String LB_ENTER_EMAIL = "LB_ENTER_EMAIL";
        public static readonly String LB_ENTER_PASSWORD = "LB_ENTER_PASSWORD";
        public static readonly String LB_ENTER_YOUR_PASSWORD = "LB_ENTER_YOUR_PASSWORD";
        public static readonly String LB_REPEAT_PASSWORD = "LB_REPEAT_PASSWORD";
        public static readonly String LB_SIGN_IN_FACEBOOK = "LB_SIGN_IN_FACEBOOK";
        public static readonly String LB_I_NEW_USER = "LB_I_NEW_USER";
        public static readonly String LB_OR_LOGIN_WITH = "LB_OR_LOGIN_WITH";
        public static readonly String LB_REQUEST_PASSWORD = "LB_REQUEST_PASSWORD";
        public static readonly String LB_ENTER_USERNAME_OR_EMAIL = "LB_ENTER_USERNAME_OR_EMAIL";
        public static readonly String LB_CONGRATULATIONS = "LB_CONGRATULATIONS";
        public static readonly String LB_ACCOUNT_IS_READY_TO_BE_USED = "LB_ACCOUNT_IS_READY_TO_BE_USED";
        public static readonly String ENABLE_CHANGE_NAME_IMMEDIATELY = "ENABLE_CHANGE_NAME_IMMEDIATELY";
        public static readonly String ENABLE_GUEST_AUTOJOIN = "ENABLE_GUEST_AUTOJOIN";
        public static readonly String LB_ADD_PHOTO = "LB_ADD_PHOTO";
        public static readonly String LB_TAKE_PHOTO = "LB_TAKE_PHOTO";
        public static readonly String LB_CHOOSE_EXIST_PHOTO = "LB_CHOOSE_EXIST_PHOTO";
        public static readonly String LB_REMOVE_PHOTO = "LB_REMOVE_PHOTO";
        public static readonly String LB_MAINTENANCE = "LB_MAINTENANCE";
        public static readonly String LB_MORE_ROOMS = "LB_MORE_ROOMS";
        public static readonly String LB_LOGIN_DIALOG_USERNAME = "LB_LOGIN_DIALOG_USERNAME";
        public static readonly String LB_LOGIN_DIALOG_PASSWORD = "LB_LOGIN_DIALOG_PASSWORD";
        public static readonly String LB_LOGIN_DIALOG_NEW_USER = "LB_LOGIN_DIALOG_NEW_USER";
        public static readonly String LB_LOGIN_DIALOG_CONFIRM_PASSWORD = "LB_LOGIN_DIALOG_CONFIRM_PASSWORD";
        public static readonly String LB_LOGIN_DIALOG_EMAIL = "LB_LOGIN_DIALOG_EMAIL";
        public static readonly String LB_LOGIN_DIALOG_MALE = "LB_LOGIN_DIALOG_MALE";
        public static readonly String LB_LOGIN_DIALOG_FEMALE = "LB_LOGIN_DIALOG_FEMALE";
        public static readonly String LB_LOGIN_DIALOG_TERMS = "LB_LOGIN_DIALOG_TERMS";
        public static readonly String LB_LOGIN_CONNECT_WITH_FACEBOOK = "LB_LOGIN_CONNECT_WITH_FACEBOOK";
        public static readonly String LB_GIFT_WINDOW_DAY = "LB_GIFT_WINDOW_DAY";
        public static readonly String LB_GIFT_WINDOW_BONUS_TEXT = "LB_GIFT_WINDOW_BONUS_TEXT";
        public static readonly String LB_GIFT_WINDOW_BONUS_TOMORROW = "LB_GIFT_WINDOW_BONUS_TOMORROW";
        public static readonly String LB_INVITED_DIALOG_GAME_SETTINGS = "LB_INVITED_DIALOG_GAME_SETTINGS";
        public static readonly String LB_INVITED_TITLE = "LB_INVITED_TITLE";
        public static readonly String LB_TUTORIAL_MSG_CONGRATULATION = "LB_TUTORIAL_MSG_CONGRATULATION";
        public static readonly String LB_TUTORIAL_MSG_LEAVE_BUTTON = "LB_TUTORIAL_MSG_LEAVE_BUTTON";
        public static readonly String LB_PROFILE = "LB_PROFILE";
        public static readonly String LB_PROFILE_NAME = "LB_PROFILE_NAME";
        public static readonly String LB_SETTINGS_PROFILE_NAME = "LB_SETTINGS_PROFILE_NAME";
        public static readonly String LB_SETTINGS_PROFILE_FIRSTNAME = "LB_SETTINGS_PROFILE_FIRSTNAME";
        public static readonly String LB_SETTINGS_PROFILE_LASTNAME = "LB_SETTINGS_PROFILE_LASTNAME";
        public static readonly String LB_SETTINGS_PROFILE_ADDRESS = "LB_SETTINGS_PROFILE_ADDRESS";
        public static readonly String LB_SETTINGS_PROFILE_STREET = "LB_SETTINGS_PROFILE_STREET";
        public static readonly String LB_SETTINGS_PROFILE_HOMENR = "LB_SETTINGS_PROFILE_HOMENR";
        public static readonly String LB_SETTINGS_PROFILE_POSTCODE = "LB_SETTINGS_PROFILE_POSTCODE";
        public static readonly String LB_SETTINGS_PROFILE_CITY = "LB_SETTINGS_PROFILE_CITY";
        public static readonly String LB_SETTINGS_PROFILE_LANGUAGE = "LB_SETTINGS_PROFILE_LANGUAGE";
        public static readonly String LB_SETTINGS_PROFILE_BIRTHDAY = "LB_SETTINGS_PROFILE_BIRTHDAY";
        public static readonly String LB_SETTINGS_PROFILE_GENDER = "LB_SETTINGS_PROFILE_GENDER";
        public static readonly String LB_SETTINGS_PROFILE_GENDER_MALE = "LB_SETTINGS_PROFILE_GENDER_MALE";
        public static readonly String LB_SETTINGS_PROFILE_GENDER_FEMALE = "LB_SETTINGS_PROFILE_GENDER_FEMALE";
        public static readonly String LB_SETTINGS_PROFILE_EMAIL = "LB_SETTINGS_PROFILE_EMAIL";
        public static readonly String LB_SETTINGS_PROFILE_PASSWORD = "LB_SETTINGS_PROFILE_PASSWORD";
        public static readonly String LB_SETTINGS_CHANGE_PASSWORD = "LB_SETTINGS_CHANGE_PASSWORD";
        public static readonly String LB_SETTINGS_PROFILE_ENTER_PASSWORD = "LB_SETTINGS_PROFILE_ENTER_PASSWORD";
        public static readonly String LB_SETTINGS_PROFILE_RETYPE_PASSWORD = "LB_SETTINGS_PROFILE_RETYPE_PASSWORD";
        public static readonly String LB_SETTINGS_PASSWORD_SHORT = "LB_SETTINGS_PASSWORD_SHORT";
        public static readonly String SETTINGS_MIN_PASSWORD = "SETTINGS_MIN_PASSWORD";
        public static readonly String LB_SETTINGS_PROFILE_COMMUNICATIONS = "LB_SETTINGS_PROFILE_COMMUNICATIONS";
        public static readonly String LB_SETTINGS_PROFILE_NEWSLETTER = "LB_SETTINGS_PROFILE_NEWSLETTER";
        public static readonly String SETTINGS_PROFILE_COUNTRY_LIST = "SETTINGS_PROFILE_COUNTRY_LIST";
        public static readonly String LB_SETTINGS_PROFILE_COUNTRY_NAME_ = "LB_SETTINGS_PROFILE_COUNTRY_NAME_";
        public static readonly String SETTINGS_PROFILE_LANGUAGE_LIST = "SETTINGS_PROFILE_LANGUAGE_LIST";
        public static readonly String LB_SETTINGS_PROFILE_LANGUAGE_NAME_ = "LB_SETTINGS_PROFILE_LANGUAGE_NAME_";
        public static readonly String LB_SETTINGS_GAME_MESSAGES = "LB_SETTINGS_GAME_MESSAGES";
        public static readonly String LB_BADGES = "LB_BADGES";
        public static readonly String LB_PRIZES = "LB_PRIZES";
        public static readonly String LB_GET_COINS = "LB_GET_COINS";
        public static readonly String LB_PAYMENTPOPUP_CANCELLED = "LB_PAYMENTPOPUP_CANCELLED";
        public static readonly String LB_PAYMENTPOPUP_PROCESSING = "LB_PAYMENTPOPUP_PROCESSING";
        public static readonly String LB_PAYMENTPOPUP_SUCCEEDED = "LB_PAYMENTPOPUP_SUCCEEDED";
        public static readonly String LB_PAYMENTPOPUP_SUCCEEDED_INFO = "LB_PAYMENTPOPUP_SUCCEEDED_INFO";
        public static readonly String LB_PAYMENTPOPUP_INVALID = "LB_PAYMENTPOPUP_INVALID";
        public static readonly String LB_PAYMENTPOPUP_FAILED = "LB_PAYMENTPOPUP_FAILED";
        public static readonly String LB_PAYMENTPOPUP_TIMEOUT = "LB_PAYMENTPOPUP_TIMEOUT";
        public static readonly String LB_ABOUT_US = "LB_ABOUT_US";
        public static readonly String LB_CHAT_SETTINGS = "LB_CHAT_SETTINGS";
        public static readonly String LB_CHAT_DELETE = "LB_CHAT_DELETE";
        public static readonly String LB_LEAVE_ROOM = "LB_LEAVE_ROOM";
        public static readonly String LB_HELP = "LB_HELP";
        public static readonly String LB_HELP_CONTACT = "LB_HELP_CONTACT";
        public static readonly String LB_ROOMS = "LB_ROOMS";
        public static readonly String LB_SELMEREN_HELP_URL = "LB_SELMEREN_HELP_URL";
        public static readonly String LB_SETTINGS_PANEL_IPAD_SETTINGS = "LB_SETTINGS_PANEL_IPAD_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_CHAT_SETTINGS = "LB_SETTINGS_PANEL_IPAD_CHAT_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_GAME_SETTINGS = "LB_SETTINGS_PANEL_IPAD_GAME_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_SOUND_SETTINGS = "LB_SETTINGS_PANEL_IPAD_SOUND_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_PRIVACY_SETTINGS = "LB_SETTINGS_PANEL_IPAD_PRIVACY_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_PROFILE_SETTINGS = "LB_SETTINGS_PANEL_IPAD_PROFILE_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_CLOSE_SETTINGS = "LB_CLOSE_SETTINGS";
        public static readonly String LB_SETTINGS_PANEL_IPAD_CLOSE = "LB_SETTINGS_PANEL_IPAD_CLOSE";
        public static readonly String LB_SETTINGS_PANEL_IPAD_BACK = "LB_SETTINGS_PANEL_IPAD_BACK";
        public static readonly String LB_SETTINGS_PANEL_IPAD_MESSAGES = "LB_SETTINGS_PANEL_IPAD_MESSAGES";
        public static readonly String LB_SETTINGS_PANEL_IPAD_CHATLINES = "LB_SETTINGS_PANEL_IPAD_CHATLINES";
        public static readonly String ENABLE_SWITCH_PLAYERS = "ENABLE_SWITCH_PLAYERS";
        public static readonly String ENABLE_MARKET = "ENABLE_MARKET";
        public static readonly String MEDALS_CATEGORY_ = "MEDALS_CATEGORY_";
        public static readonly String MARKET_CATEGORY_ = "MARKET_CATEGORY_";
        public static readonly String MARKET_ITEMS_CATEGORIES = "MARKET_ITEMS_CATEGORIES";
        public static readonly String EDIT_SHOWCASE_DIALOG_DEFAULT_CATEGORY = "EDIT_SHOWCASE_DIALOG_DEFAULT_CATEGORY";
        public static readonly String FAST_CONNECT = "FAST_CONNECT";
        public static readonly String LB_PLAYER_LIST_HEADER_NAME = "LB_PLAYER_LIST_HEADER_NAME";
        public static readonly String LB_PLAYER_LIST_HEADER_LEVEL = "LB_PLAYER_LIST_HEADER_LEVEL";
        public static readonly String LB_PLAYER_LIST_HEADER_COINS = "LB_PLAYER_LIST_HEADER_COINS";
        public static readonly String LB_WAITING_DIALOG_PREPARE_ROOMS_LIST = "LB_WAITING_DIALOG_PREPARE_ROOMS_LIST";
        public static readonly String LB_WAITING_DIALOG_CONNECTION = "LB_WAITING_DIALOG_CONNECTION";
        public static readonly String LB_REQUEST = "LB_REQUEST";
        public static readonly String LB_UPDATE = "LB_UPDATE";
        public static readonly String LB_PLAY_WITHOUT_UPDATE = "LB_PLAY_WITHOUT_UPDATE";
        public static readonly String POINTS_FOR_PLACE_ = "POINTS_FOR_PLACE_";
        public static readonly String POINTS_FOR_DRAW = "POINTS_FOR_DRAW";
        public static readonly String POINTS_FOR_LEAVE = "POINTS_FOR_LEAVE";
        public static readonly String CL_GAME_TILE_STARTED_AVATAR_BORDER = "CL_GAME_TILE_STARTED_AVATAR_BORDER";
        public static readonly String CL_GAME_TILE_NOTSTARTED_AVATAR_BORDER = "CL_GAME_TILE_NOTSTARTED_AVATAR_BORDER";
        public static readonly String CL_GAME_TILE_OPEN_AVATAR_BORDER = "CL_GAME_TILE_OPEN_AVATAR_BORDER";
        public static readonly String CL_GAME_TILE_OPENLASTCHANCE_AVATAR_BORDER = "CL_GAME_TILE_OPENLASTCHANCE_AVATAR_BORDER";
        public static readonly String CL_GAME_TILE_STARTED_TOP_FOREGROUND = "CL_GAME_TILE_STARTED_TOP_FOREGROUND";
        public static readonly String CL_GAME_TILE_STARTED_CENTER_FOREGROUND = "CL_GAME_TILE_STARTED_TOP_FOREGROUND";
        public static readonly String CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2 = "CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2";
        public static readonly String CL_GAME_TILE_NOTSTARTED_TOP_FOREGROUND = "CL_GAME_TILE_NOTSTARTED_TOP_FOREGROUND";
        public static readonly String CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND = "CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND";
        public static readonly String CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND_2 = "CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND_2";
        public static readonly String CL_GAME_TILE_OPEN_TOP_FOREGROUND = "CL_GAME_TILE_OPEN_TOP_FOREGROUND";
        public static readonly String CL_GAME_TILE_OPEN_CENTER_FOREGROUND = "CL_GAME_TILE_OPEN_CENTER_FOREGROUND";
        public static readonly String CL_GAME_TILE_OPEN_CENTER_FOREGROUND_2 = "CL_GAME_TILE_OPEN_CENTER_FOREGROUND_2";
        public static readonly String CL_GAME_TILE_OPENLASTCHANCE_TOP_FOREGROUND = "CL_GAME_TILE_OPENLASTCHANCE_TOP_FOREGROUND";
        public static readonly String CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND = "CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND";
        public static readonly String CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND_2 = "CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND_2";
        public static readonly String CL_USER_STATS_NICK_FOREGROUND = "CL_USER_STATS_NICK_FOREGROUND";
        public static readonly String CL_USER_STATS_FOREGROUND = "CL_USER_STATS_FOREGROUND";
        public static readonly String CL_USER_STATS_STATISTICS_FOREGROUND = "CL_USER_STATS_STATISTICS_FOREGROUND";
        public static readonly String CL_GAME_TILE_REGISTER_TEXT_FOREGROUND = "CL_GAME_TILE_REGISTER_TEXT_FOREGROUND";
        public static readonly String CL_GAME_TILE_LOGIN_TEXT_FOREGROUND = "CL_GAME_TILE_LOGIN_TEXT_FOREGROUND";
        public static readonly String CL_TITLED_BORDER_TITLE_BACKGROUND = "CL_TITLED_BORDER_TITLE_BACKGROUND";
        public static readonly String CL_TITLED_BORDER_TITLE_BACKGROUND_2 = "CL_TITLED_BORDER_TITLE_BACKGROUND_2";
        public static readonly String CL_TITLED_BORDER_BACKGROUND = "CL_TITLED_BORDER_BACKGROUND";
        public static readonly String CL_TITLED_BORDER_GLOW = "CL_TITLED_BORDER_GLOW";
        public static readonly String CL_TITLED_BORDER_FOREGROUND = "CL_TITLED_BORDER_FOREGROUND";
        public static readonly String CL_TITLED_BORDER_BORDER = "CL_TITLED_BORDER_BORDER";
        public static readonly String CL_ACHIEVEMENT_INFO_NAME_FOREGROUND = "CL_ACHIEVEMENT_INFO_NAME_FOREGROUND";
        public static readonly String CL_ACHIEVEMENT_INFO_DESCRIPTION_FOREGROUND = "CL_ACHIEVEMENT_INFO_DESCRIPTION_FOREGROUND";
        public static readonly String CL_TOOLTIP_BORDER = "CL_TOOLTIP_BORDER";
        public static readonly String CL_TOOLTIP_BACKGROUND = "CL_TOOLTIP_BACKGROUND";
        public static readonly String CL_TOOLTIP_FOREGROUND = "CL_TOOLTIP_FOREGROUND";
        public static readonly String CL_EXP_GAUGE_BACKGROUND = "CL_EXP_GAUGE_BACKGROUND";
        public static readonly String CL_EXP_GAUGE_BACKGROUND_2 = "CL_EXP_GAUGE_BACKGROUND_2";
        public static readonly String CL_EXP_GAUGE_BORDER = "CL_EXP_GAUGE_BORDER";
        public static readonly String CL_EXP_GAUGE_FILL = "CL_EXP_GAUGE_FILL";
        public static readonly String CL_USER_TOOLTIP_BACKGROUND = "CL_USER_TOOLTIP_BACKGROUND";
        public static readonly String CL_USER_TOOLTIP_FOREGROUND = "CL_USER_TOOLTIP_FOREGROUND";
        public static readonly String CL_USER_TOOLTIP_STATUS_MSG_FOREGROUND = "CL_USER_TOOLTIP_STATUS_MSG_FOREGROUND";
        public static readonly String CL_USER_TOOLTIP_NAME_FOREGROUND = "CL_USER_TOOLTIP_NAME_FOREGROUND";
        public static readonly String CL_USER_TOOLTIP_BACKGROUND_2 = "CL_USER_TOOLTIP_BACKGROUND_2";
        public static readonly String CL_USER_TOOLTIP_BACKGROUND_3 = "CL_USER_TOOLTIP_BACKGROUND_3";
        public static readonly String CL_USER_TOOLTIP_BORDER = "CL_USER_TOOLTIP_BORDER";
        public static readonly String CL_USER_TOOLTIP_BORDER_2 = "CL_USER_TOOLTIP_BORDER_2";
        public static readonly String CL_USER_TOOLTIP_BORDER_3 = "CL_USER_TOOLTIP_BORDER_3";
        public static readonly String CL_GAME_INFO_BORDER = "CL_GAME_INFO_BORDER";
        public static readonly String CL_GAME_INFO_GLOW = "CL_GAME_INFO_GLOW";
        public static readonly String CL_GAME_INFO_BACKGROUND = "CL_GAME_INFO_BACKGROUND";
        public static readonly String CL_GAME_INFO_BACKGROUND_DARKER = "CL_GAME_INFO_BACKGROUND_DARKER";
        public static readonly String CL_USER_INFO_BORDER = "CL_USER_INFO_BORDER";
        public static readonly String CL_USER_INFO_GLOW = "CL_USER_INFO_GLOW";
        public static readonly String CL_USER_INFO_FOREGROUND = "CL_USER_INFO_FOREGROUND";
        public static readonly String CL_USER_INFO_BUTTON_ADDFUNDS_FOREGROUND = "CL_USER_INFO_BUTTON_ADDFUNDS_FOREGROUND";
        public static readonly String CL_BUDDY_LIST_STATUS_MSG_FOREGROUND = "CL_BUDDY_LIST_STATUS_MSG_FOREGROUND";
        public static readonly String CL_PLAYER_LIST_STATUS_MSG_FOREGROUND = "CL_PLAYER_LIST_STATUS_MSG_FOREGROUND";
        public static readonly String CL_GAME_INFO_RULES_TITLE_FOREGROUND = "CL_GAME_INFO_RULES_TITLE_FOREGROUND";
        public static readonly String CL_ACHIEVEMENT_NOTIFY_NAME_FOREGROUND = "CL_ACHIEVEMENT_NOTIFY_NAME_FOREGROUND";
        public static readonly String CL_ACHIEVEMENT_NOTIFY_DESCRIPTION_FOREGROUND = "CL_ACHIEVEMENT_NOTIFY_DESCRIPTION_FOREGROUND";
        public static readonly String CL_ACHIEVEMENT_NOTIFY_BACKGROUND = "CL_ACHIEVEMENT_NOTIFY_BACKGROUND";
        public static readonly String CL_ACHIEVEMENT_NOTIFY_BACKGROUND_GLOW = "CL_ACHIEVEMENT_NOTIFY_BACKGROUND_GLOW";
        public static readonly String CL_ACHIEVEMENT_NOTIFY_BORDER = "CL_ACHIEVEMENT_NOTIFY_BORDER";
        public static readonly String CL_SOCIALNETWORK_DIALOG_FOREGROUND = "CL_SOCIALNETWORK_DIALOG_FOREGROUND";
        public static readonly String CL_SOCIALNETWORK_DIALOG_FOREGROUND_2 = "CL_SOCIALNETWORK_DIALOG_FOREGROUND_2";
        public static readonly String CL_RESULT_DIALOG_SOCIALNETWORKS_BACKGROUND = "CL_RESULT_DIALOG_SOCIALNETWORKS_BACKGROUND";
        public static readonly String CL_RESULT_DIALOG_SOCIALNETWORKS_BORDER = "CL_RESULT_DIALOG_SOCIALNETWORKS_BORDER";
        public static readonly String CL_RESULT_DIALOG_SOCIALNETWORKS_BUTTON_FOREGROUND = "CL_RESULT_DIALOG_SOCIALNETWORKS_BUTTON_FOREGROUND";
        public static readonly String CL_SOCIALNETWORK_DIALOG_SHARE_BORDER = "CL_SOCIALNETWORK_DIALOG_SHARE_BORDER";
        public static readonly String CL_SOCIALNETWORK_DIALOG_SHARE_BORDER_SELECTED = "CL_SOCIALNETWORK_DIALOG_SHARE_BORDER_SELECTED";
        public static readonly String CL_SOCIALNETWORK_DIALOG_SHARE_BORDER_SHADOW = "CL_SOCIALNETWORK_DIALOG_SHARE_BORDER_SHADOW";
        public static readonly String CL_SOCIALNETWORK_DIALOG_SHARE_GLOW = "CL_SOCIALNETWORK_DIALOG_SHARE_GLOW";
        public static readonly String CL_BUDDY_AUTHORIZATION_REQUEST_BORDER = "CL_BUDDY_AUTHORIZATION_REQUEST_BORDER";
        public static readonly String CL_BUDDY_AUTHORIZATION_REQUEST_NAME_FOREGROUND = "CL_BUDDY_AUTHORIZATION_REQUEST_NAME_FOREGROUND";
        public static readonly String CL_BUDDY_AUTHORIZATION_REQUEST_TEXT_FOREGROUND = "CL_BUDDY_AUTHORIZATION_REQUEST_TEXT_FOREGROUND";
        public static readonly String CL_DONATION_NOTIFY_BORDER = "CL_DONATION_NOTIFY_BORDER";
        public static readonly String CL_DONATION_NOTIFY_NAME_FOREGROUND = "CL_DONATION_NOTIFY_NAME_FOREGROUND";
        public static readonly String CL_DONATION_NOTIFY_TEXT_FOREGROUND = "CL_DONATION_NOTIFY_TEXT_FOREGROUND";
        public static readonly String CL_PUBLISH_NOTIFY_BORDER = "CL_PUBLISH_NOTIFY_BORDER";
        public static readonly String CL_PUBLISH_NOTIFY_NAME_FOREGROUND = "CL_PUBLISH_NOTIFY_NAME_FOREGROUND";
        public static readonly String CL_PUBLISH_NOTIFY_TEXT_FOREGROUND = "CL_PUBLISH_NOTIFY_TEXT_FOREGROUND";
        public static readonly String CL_TEAM_BORDER_LEFT_BACKGROUND = "CL_TEAM_BORDER_LEFT_BACKGROUND";
        public static readonly String CL_TEAM_BORDER_LEFT_BACKGROUND_2 = "CL_TEAM_BORDER_LEFT_BACKGROUND_2";
        public static readonly String CL_TEAM_BORDER_RIGHT_BACKGROUND = "CL_TEAM_BORDER_RIGHT_BACKGROUND";
        public static readonly String CL_TEAM_BORDER_RIGHT_BACKGROUND_2 = "CL_TEAM_BORDER_RIGHT_BACKGROUND_2";
        public static readonly String CL_GIFT_WINDOW_DAY_UNLOCKED = "CL_GIFT_WINDOW_DAY_UNLOCKED";
        public static readonly String CL_GIFT_WINDOW_DAY_LOCKED = "CL_GIFT_WINDOW_DAY_LOCKED";
        public static readonly String CL_POPUP_ADMIN_WANTED_USER_TEXT = "CL_POPUP_ADMIN_WANTED_USER_TEXT";
        public static readonly String CL_POPUP_ADMIN_WANTED_ADMIN_TEXT = "CL_POPUP_ADMIN_WANTED_ADMIN_TEXT";
        public static readonly String CL_PLAYER_LIST_SEPARATOR = "CL_PLAYER_LIST_SEPARATOR";
        public static readonly String CL_PLAYER_LIST_HEADER = "CL_PLAYER_LIST_HEADER";
        public static readonly String CL_23D522 = "CL_23D522";
        public static readonly String CL_2D1B02 = "CL_2D1B02";
        public static readonly String CL_303030 = "CL_303030";
        public static readonly String CL_4A300C = "CL_4A300C";
        public static readonly String CL_613D08 = "CL_613D08";
        public static readonly String CL_634107 = "CL_634107";
        public static readonly String CL_652B00 = "CL_652B00";
        public static readonly String CL_6E3A00 = "CL_6E3A00";
        public static readonly String CL_878165 = "CL_878165";
        public static readonly String CL_926900 = "CL_926900";
        public static readonly String CL_9C4101 = "CL_9C4101";
        public static readonly String CL_A68742 = "CL_A68742";
        public static readonly String CL_AD6A09 = "CL_AD6A09";
        public static readonly String CL_AFA88C = "CL_AFA88C";
        public static readonly String CL_B4D5FB = "CL_B4D5FB";
        public static readonly String CL_BE1E2D = "CL_BE1E2D";
        public static readonly String CL_BDBAA1 = "CL_BDBAA1";
        public static readonly String CL_D1AE5F = "CL_D1AE5F";
        public static readonly String CL_DFD9BA = "CL_DFD9BA";
        public static readonly String CL_E0CFA1 = "CL_E0CFA1";
        public static readonly String CL_EFD392 = "CL_EFD392";
        public static readonly String CL_EFE4BF = "CL_EFE4BF";
        public static readonly String CL_F5EACB = "CL_F5EACB";
        public static readonly String CL_F9F2D0 = "CL_F9F2D0";
        public static readonly String CL_FADE9D = "CL_FADE9D";
        public static readonly String CL_FCF671 = "CL_FCF671";
        public static readonly String CL_FD4441 = "CL_FD4441";
        public static readonly String CL_FE9391 = "CL_FE9391";
        public static readonly String CL_FFD9D8 = "CL_FFD9D8";
        public static readonly String CL_FF9E00 = "CL_FF9E00";
        public static readonly String CL_FFBF3D = "CL_FFBF3D";
        public static readonly String CL_FFD200 = "CL_FFD200";
        public static readonly String CL_FFD362 = "CL_FFD362";
        public static readonly String CL_FFE4A3 = "CL_FFE4A3";
        public static readonly String CL_FFF664 = "CL_FFF664";
        public static readonly String CL_FFF94B = "CL_FFF94B";
        public static readonly String CL_FFFFEA = "CL_FFFFEA";
        public static readonly String FONT_GAME_TILE_REGISTER_A_Z = "FONT_GAME_TILE_REGISTER_A_Z";
        public static readonly String FONT_GAME_TILE_REGISTER_A_Z_CHARS = "FONT_GAME_TILE_REGISTER_A_Z_CHARS";
        public static readonly String FONT_GAME_TILE_LOGIN_A_Z = "FONT_GAME_TILE_LOGIN_A_Z";
        public static readonly String FONT_GAME_TILE_LOGIN_A_Z_CHARS = "FONT_GAME_TILE_LOGIN_A_Z_CHARS";
        public static readonly String FONT_BUTTON_DEFAULT_CHARS = "FONT_BUTTON_DEFAULT_CHARS";
        public static readonly String FONT_LOBBY_HEADERS = "FONT_LOBBY_HEADERS";
        public static readonly String FONT_RESULT_DIALOG_SOCIALNETWORKS_SHARE = "FONT_RESULT_DIALOG_SOCIALNETWORKS_SHARE";
        public static readonly String FONT_RESULT_DIALOG_SOCIALNETWORKS_SHARE_CHARS = "FONT_RESULT_DIALOG_SOCIALNETWORKS_SHARE_CHARS";
        public static readonly String FONT_TIMER_SMALL = "FONT_TIMER_SMALL";
        public static readonly String FONT_TIMER_NO_TIME_SMALL = "FONT_TIMER_NO_TIME_SMALL";
        public static readonly String FONT_TIMER = "FONT_TIMER";
        public static readonly String FONT_TIMER_NO_TIME = "FONT_TIMER_NO_TIME";
        public static readonly String CL_RESULT_DIALOG_PLAYER_NAME_FOREGROUND = "CL_RESULT_DIALOG_PLAYER_NAME_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_PLAYER_GAIN_FOREGROUND = "CL_RESULT_DIALOG_PLAYER_GAIN_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_PLAYER_LOSS_FOREGROUND = "CL_RESULT_DIALOG_PLAYER_LOSS_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_PLACE_FOREGROUND = "CL_RESULT_DIALOG_PLACE_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_POT_FOREGROUND = "CL_RESULT_DIALOG_POT_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_LABEL_FOREGROUND = "CL_RESULT_DIALOG_LABEL_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_VALUE_FOREGROUND = "CL_RESULT_DIALOG_VALUE_FOREGROUND";
        public static readonly String CL_RESULT_DIALOG_ENTRY_BACKGROUND = "CL_RESULT_DIALOG_ENTRY_BACKGROUND";
        public static readonly String CL_RESULT_DIALOG_AVATAR_BORDER = "CL_RESULT_DIALOG_AVATAR_BORDER";
        public static readonly String CL_RESULT_DIALOG_ENTRY_BACKGROUND_2 = "CL_RESULT_DIALOG_ENTRY_BACKGROUND_2";
        public static readonly String CL_RESULT_DIALOG_XP_RECT_BACKGROUND = "CL_RESULT_DIALOG_XP_RECT_BACKGROUND";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_0 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_0";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_1 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_1";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_2 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_2";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_3 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_3";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_4 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_4";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_GREEN_5 = "CL_RESULT_DIALOG_XP_GAUGE_GREEN_5";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_PURPLE = "CL_RESULT_DIALOG_XP_GAUGE_PURPLE";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_WHITE = "CL_RESULT_DIALOG_XP_GAUGE_WHITE";
        public static readonly String CL_RESULT_DIALOG_XP_GAUGE_FOREGROUND = "CL_RESULT_DIALOG_XP_GAUGE_FOREGROUND";
        public static readonly String ENABLE_RESULT_DIALOG = "ENABLE_RESULT_DIALOG";
        public static readonly String ENABLE_RESULT_DIALOG_DONT_SHOW_THIS_SCREEN_ANYMORE_OPTION = "ENABLE_RESULT_DIALOG_DONT_SHOW_THIS_SCREEN_ANYMORE_OPTION";
        public static readonly String LB_PLACE_PREFIX = "LB_PLACE_";
        public static readonly String LB_PLACE_1 = "LB_PLACE_1";
        public static readonly String LB_PLACE_2 = "LB_PLACE_2";
        public static readonly String LB_PLACE_3 = "LB_PLACE_3";
        public static readonly String LB_PLACE_4 = "LB_PLACE_4";
        public static readonly String LB_PLACE_5 = "LB_PLACE_5";
        public static readonly String LB_PLACE_6 = "LB_PLACE_6";
        public static readonly String SF_XPWON = "xpwon";
        public static readonly String SF_LEVEL_UP = "levelup";
        public static readonly String SF_LEVEL_METERFILLER = "levelmeterfiller";
        public static readonly String FONT_RESULT_DIALOG_ARIAL_11_0_9 = "FONT_RESULT_DIALOG_ARIAL_11_0_9";
        public static readonly String FONT_RESULT_DIALOG_ARIAL_22_0_9 = "FONT_RESULT_DIALOG_ARIAL_22_0_9";
        public static readonly String FONT_RESULT_DIALOG_ARIAL_22_RED_0_9 = "FONT_RESULT_DIALOG_ARIAL_22_RED_0_9";
        public static readonly String FONT_RESULT_DIALOG_EXP_GAIN_0_9 = "FONT_RESULT_DIALOG_EXP_GAIN_0_9";
        public static readonly String RESULT_DIALOG_LEVEL_UP_DELAY_SEC = "RESULT_DIALOG_LEVEL_UP_DELAY_SEC";
        public static readonly String RESULT_DIALOG_XP_GAIN_INITIAL_DELAY_MSEC = "RESULT_DIALOG_XP_GAIN_INITIAL_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAIN_TIME_MSEC = "RESULT_DIALOG_XP_GAIN_TIME_MSEC";
        public static readonly String RESULT_DIALOG_XP_BONUS_INITIAL_DELAY_MSEC = "RESULT_DIALOG_XP_BONUS_INITIAL_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_BONUS_PLACE_DELAY_MSEC = "RESULT_DIALOG_XP_BONUS_PLACE_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAUGE_UP_INITIAL_DELAY_MSEC = "RESULT_DIALOG_XP_GAUGE_UP_INITIAL_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAUGE_UP_PLACE_DELAY_MSEC = "RESULT_DIALOG_XP_GAUGE_UP_PLACE_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAUGE_FILL_INITIAL_DELAY_MSEC = "RESULT_DIALOG_XP_GAUGE_FILL_INITIAL_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAUGE_FILL_PLACE_DELAY_MSEC = "RESULT_DIALOG_XP_GAUGE_FILL_PLACE_DELAY_MSEC";
        public static readonly String RESULT_DIALOG_XP_GAUGE_FILL_TIME_MSEC = "RESULT_DIALOG_XP_GAUGE_FILL_TIME_MSEC";
        public static readonly String LB_SOUND = "LB_SOUND";
        public static readonly String LB_SOUND_CONTROL_OVERLAY_TITLE = "LB_SOUND_CONTROL_OVERLAY_TITLE";
        public static readonly String LB_SOUND_CONTROL_MUTE = "LB_SOUND_CONTROL_MUTE";
        public static readonly String LB_SOUND_CONTROL_MASTER_VOLUME = "LB_SOUND_CONTROL_MASTER_VOLUME";
        public static readonly String LB_SOUND_CONTROL_LOBBY_SOUNDS = "LB_SOUND_CONTROL_LOBBY_SOUNDS";
        public static readonly String LB_SOUND_CONTROL_CHAT_SOUNDS = "LB_SOUND_CONTROL_CHAT_SOUNDS";
        public static readonly String LB_SOUND_CONTROL_GAME_SOUNDS = "LB_SOUND_CONTROL_GAME_SOUNDS";
        public static readonly String LB_SOUND_CONTROL_OK = "LB_SOUND_CONTROL_OK";
        public static readonly String SOUND_CONTROL_BUTTONS_DARK_SHADOW = "SOUND_CONTROL_BUTTONS_DARK_SHADOW";
        public static readonly String LB_BUDDIES_LIMIT_REACHED_TEXT = "LB_BUDDIES_LIMIT_REACHED_TEXT";
        public static readonly String LB_BUDDIES_LIMIT_REACHED_TITLE = "LB_BUDDIES_LIMIT_REACHED_TITLE";
        public static readonly String BUDDIES_LIMIT_ASPIRANT = "BUDDIES_LIMIT_ASPIRANT";
        public static readonly String BUDDIES_LIMIT_VIP = "BUDDIES_LIMIT_VIP";
        public static readonly String BUDDIES_LIMIT_ADMIN = "BUDDIES_LIMIT_ADMIN";
        public static readonly String BUDDIES_LIMIT_SUPERVIP = "BUDDIES_LIMIT_SUPERVIP";
        public static readonly String BUDDIES_LIMIT_NONVIP = "BUDDIES_LIMIT_NONVIP";
        public static readonly String BUDDIES_LIMIT_GUESTS = "BUDDIES_LIMIT_GUESTS";
        public static readonly String LB_SILENCED_PLAYER_CHAT = "LB_SILENCED_PLAYER_CHAT";
        public static readonly String IGNORE_LIST_LIMIT_PLAYER = "IGNORE_LIST_LIMIT_PLAYER";
        public static readonly String IGNORE_LIST_LIMIT_ASPIRANT = "IGNORE_LIST_LIMIT_ASPIRANT";
        public static readonly String IGNORE_LIST_LIMIT_VIP = "IGNORE_LIST_LIMIT_VIP";
        public static readonly String IGNORE_LIST_LIMIT_SUPERVIP = "IGNORE_LIST_LIMIT_SUPERVIP";
        public static readonly String IGNORE_LIST_LIMIT_ADMIN = "IGNORE_LIST_LIMIT_ADMIN";
        public static readonly String SMILES_POPUP_NUM_OF_GROUPS = "SMILES_POPUP_NUM_OF_GROUPS";
        public static readonly String SMILES_POPUP_WIDTH = "SMILES_POPUP_WIDTH";
        public static readonly String SMILES_POPUP_SLIDE_DELAY = "SMILES_POPUP_SLIDE_DELAY";
        public static readonly String SMILES_POPUP_SMILES_N_ = "SMILES_POPUP_SMILES_N_";
        public static readonly String SMILES_POPUP_SMILES_S_ = "SMILES_POPUP_SMILES_S_";
        public static readonly String SMILES_POPUP_SMILES_N = "SMILES_POPUP_SMILES_N";
        public static readonly String SMILES_POPUP_SMILES_V = "SMILES_POPUP_SMILES_V";
        public static readonly String SMILES_POPUP_SMILES_S = "SMILES_POPUP_SMILES_S";
        public static readonly String SMILES_POPUP_SMILES_E = "SMILES_POPUP_SMILES_E";
        public static readonly String LB_SMILES_POPUP_NORMAL = "LB_SMILES_POPUP_NORMAL";
        public static readonly String LB_SMILES_POPUP_VIP = "LB_SMILES_POPUP_VIP";
        public static readonly String LB_SMILES_POPUP_SPECIAL = "LB_SMILES_POPUP_SPECIAL";
        public static readonly String LB_SMILES_POPUP_EVENT = "LB_SMILES_POPUP_EVENT";
        public static readonly String LB_SMILES_POPUP_MORE_SMILES = "LB_SMILES_POPUP_MORE_SMILES";
        public static readonly String LB_SMILES_POPUP_CATEGORY_DESCRIPTION = "LB_SMILES_POPUP_CATEGORY_DESCRIPTION";
        public static readonly String COMMAND_IGNORELIST = "COMMAND_IGNORELIST";
        public static readonly String COMMAND_IGNORE = "COMMAND_IGNORE";
        public static readonly String COMMAND_UNIGNORE = "COMMAND_UNIGNORE";
        public static readonly String COMMAND_UNIGNORE_ALL = "COMMAND_UNIGNORE_ALL";
        public static readonly String COMMAND_IGNORE2 = "COMMAND_IGNORE2";
        public static readonly String COMMAND_UNIGNORE2 = "COMMAND_UNIGNORE2";
        public static readonly String COMMAND_UNIGNORE_ALL2 = "COMMAND_UNIGNORE_ALL2";
        public static readonly String COMMAND_ADD_BUDDY = "COMMAND_ADD_BUDDY";
        public static readonly String COMMAND_REMOVE_BUDDY = "COMMAND_REMOVE_BUDDY";
        public static readonly String COMMAND_AUTOJOIN = "COMMAND_AUTOJOIN";
        public static readonly String GUEST_BANNER_TITLE = "GUEST_BANNER_TITLE";
        public static readonly String GUEST_BANNER_CLICKABLE = "GUEST_BANNER_CLICKABLE";
        public static readonly String GUEST_BANNER_JSFUNCTION = "GUEST_BANNER_JSFUNCTION";
        public static readonly String GUEST_REMINDER_IMAGE = "GUEST_REMINDER_IMAGE";
        public static readonly String GUEST_TIMEOUT_IMAGE = "GUEST_TIMEOUT_IMAGE";
        public static readonly String GUEST_REMINDER_TITLE = "GUEST_REMINDER_TITLE";
        public static readonly String GUEST_REMINDER_JSFUNCTION = "GUEST_REMINDER_JSFUNCTION";
        public static readonly String GUEST_REMINDER_SHOW_TIME = "GUEST_REMINDER_SHOW_TIME";
        public static readonly String BACKGROUND = "BACKGROUND";
        public static readonly String POPUP_BACKGROUND = "POPUP_BACKGROUND";
        public static readonly String POPUP_BUTTON_FOREGROUND = "POPUP_BUTTON_FOREGROUND";
        public static readonly String CHAT_ADMINSAY_SENTENCE_FOREGROUND = "CHAT_ADMINSAY_SENTENCE_FOREGROUND";
        public static readonly String CHAT_MY_NAME_FOREGROUND = "CHAT_MY_NAME_FOREGROUND";
        public static readonly String CHAT_MY_SENTENCE_FOREGROUND = "CHAT_MY_SENTENCE_FOREGROUND";
        public static readonly String CHAT_NAME_FOREGROUND = "CHAT_NAME_FOREGROUND";
        public static readonly String CHAT_SENTENCE_FOREGROUND = "CHAT_SENTENCE_FOREGROUND";
        public static readonly String USER_LIST_BACKGROUND = "USER_LIST_BACKGROUND";
        public static readonly String USER_LIST_HEADER_BACKGROUND = "USER_LIST_HEADER_BACKGROUND";
        public static readonly String USER_LIST_HEADER_BACKGROUND_2 = "USER_LIST_HEADER_BACKGROUND_2";
        public static readonly String USER_LIST_HEADER_BORDER = "USER_LIST_HEADER_BORDER";
        public static readonly String USER_LIST_BORDER_COLOR = "USER_LIST_BORDER_COLOR";
        public static readonly String USER_LIST_HEADER_FOREGROUND = "USER_LIST_HEADER_FOREGROUND";
        public static readonly String USER_LIST_SCROLL_BACKGROUND = "USER_LIST_SCROLL_BACKGROUND";
        public static readonly String USER_LIST_SCROLL_BOTTOM = "USER_LIST_SCROLL_BOTTOM";
        public static readonly String USER_LIST_SCROLL_ARROW = "USER_LIST_SCROLL_ARROW";
        public static readonly String USER_LIST_SCROLL_ARROW_ROLLOVER = "USER_LIST_SCROLL_ARROW_ROLLOVER";
        public static readonly String USER_LIST_SCROLL_ARROW_PRESSED = "USER_LIST_SCROLL_ARROW_PRESSED";
        public static readonly String USER_LIST_SCROLL_ARROW_ROLLOVER_BG = "USER_LIST_SCROLL_ARROW_ROLLOVER_BG";
        public static readonly String TAB_HEADER_BACKGROUND = "TAB_HEADER_BACKGROUND";
        public static readonly String GAME_BACKGROUND = "GAME_BACKGROUND";
        public static readonly String GAME_FOREGROUND = "GAME_FOREGROUND";
        public static readonly String EMOTICONS_BACKGROUND = "EMOTICONS_BACKGROUND";
        public static readonly String EMOTICONS_BORDER = "EMOTICONS_BORDER";
        public static readonly String GAME_LIST_HEADER_BACKGROUND = "GAME_LIST_HEADER_BACKGROUND";
        public static readonly String GAME_LIST_HEADER_FOREGROUND = "GAME_LIST_HEADER_FOREGROUND";
        public static readonly String GAME_LIST_CONTENT_FONT = "GAME_LIST_CONTENT_FONT";
        public static readonly String BUTTON_FOREGROUND = "BUTTON_FOREGROUND";
        public static readonly String GAME_BUTTON_FOREGROUND = "GAME_BUTTON_FOREGROUND";
        public static readonly String PROP_PANEL_BACKGROUND = "PROP_PANEL_BACKGROUND";
        public static readonly String BUDDIES_LIST_FOREGROUND = "BUDDIES_LIST_FOREGROUND";
        public static readonly String TABBED_PANE_TITLE_FOREGROUND_SELECTED = "TABBED_PANE_TITLE_FOREGROUND_SELECTED";
        public static readonly String TABBED_PANE_TITLE_FOREGROUND = "TABBED_PANE_TITLE_FOREGROUND";
        public static readonly String TABBED_PANE_TITLE_FOREGROUND_DISABLED = "TABBED_PANE_TITLE_FOREGROUND_DISABLED";
        public static readonly String TABBED_PANE_TITLE_FOREGROUND_HIGHLIGHTEN = "TABBED_PANE_TITLE_FOREGROUND_HIGHLIGHTEN";
        public static readonly String TABBED_PANE_TITLE_BACKGROUND = "TABBED_PANE_TITLE_BACKGROUND";
        public static readonly String TABBED_PANE_TITLE_BACKGROUND_2 = "TABBED_PANE_TITLE_BACKGROUND_2";
        public static readonly String TABBED_PANE_TITLE_BACKGROUND_SELECTED = "TABBED_PANE_TITLE_BACKGROUND_SELECTED";
        public static readonly String TABBED_PANE_TITLE_BACKGROUND_SELECTED_2 = "TABBED_PANE_TITLE_BACKGROUND_SELECTED_2";
        public static readonly String TABBED_PANE_BORDER_TOP = "TABBED_PANE_BORDER_TOP";
        public static readonly String CL_MARKET_SCROLLBAR_BACKGROUND = "CL_MARKET_SCROLLBAR_BACKGROUND";
        public static readonly String CL_MARKET_SCROLLBAR_BOTTOM = "CL_MARKET_SCROLLBAR_BOTTOM";
        public static readonly String CL_MARKET_SCROLLBAR_ARROW = "CL_MARKET_SCROLLBAR_ARROW";
        public static readonly String CL_MARKET_SCROLLBAR_ARROW_ROLLOVER = "CL_MARKET_SCROLLBAR_ARROW_ROLLOVER";
        public static readonly String CL_MARKET_SCROLLBAR_ARROW_PRESSED = "CL_MARKET_SCROLLBAR_ARROW_PRESSED";
        public static readonly String ENABLE_LANGUAGELOBBY = "ENABLE_LANGUAGELOBBY";
        public static readonly String LANGUAGELOBBY_LANG_LIST = "LANGUAGELOBBY_LANG_LIST";
        public static readonly String LANGUAGELOBBY_IRC_CHANNEL_PREFIX = "LANGUAGELOBBY_IRC_CHANNEL_PREFIX";
        public static readonly String LANGUAGELOBBY_TAB_INDEX = "LANGUAGELOBBY_TAB_INDEX";
        public static readonly String LANGUAGELOBBY_DEFAULT_LANG = "LANGUAGELOBBY_DEFAULT_LANG";
        public static readonly String ADMIN_CHANNEL_LANG_LIST = "ADMIN_CHANNEL_LANG_LIST";
        public static readonly String VIP_CHANNEL_LANG_LIST = "VIP_CHANNEL_LANG_LIST";
        public static readonly String LANGUAGELOBBY_MERGE_LANGS_ = "LANGUAGELOBBY_MERGE_LANGS_";
        public static readonly String USER_LOCALE = "USER_LOCALE";
        public static readonly String USER_GEOIP_LOCATION = "USER_GEOIP_LOCATION";
        public static readonly String ROOM_LANGUAGE = "ROOM_LANGUAGE";
        public static readonly String CHAT_BACKGROUND = "CHAT_BACKGROUND";
        public static readonly String CHAT_INFO_FOREGROUND = "CHAT_INFO_FOREGROUND";
        public static readonly String SELECTED_BACKGROUND = "SELECTED_BACKGROUND";
        public static readonly String SELECTED_FOREGROUND = "SELECTED_FOREGROUND";
        public static readonly String LINK_COLOR = "LINK_COLOR";
        public static readonly String CHAT_MAX_ICONS_COUNT = "CHAT_MAX_ICONS_COUNT";
        public static readonly String CHAT_MAX_ICONS_COUNT_VIP = "CHAT_MAX_ICONS_COUNT_VIP";
        public static readonly String CHAT_MAX_ICONS_COUNT_GUEST = "CHAT_MAX_ICONS_COUNT_GUEST";
        public static readonly String CHAT_MAX_LINES_COUNT = "CHAT_MAX_LINES_COUNT";
        public static readonly String CHAT_MAX_LINE_LENGTH = "CHAT_MAX_LINE_LENGTH";
        public static readonly String CHAT_TIMESTAMP_PATTERN = "CHAT_TIMESTAMP_PATTERN";
        public static readonly String DEBUG = "DEBUG";
        public static readonly String GAME_SERVER = "GAME_SERVER";
        public static readonly String GAME_SERVER_VERSION = "GAME_SERVER_VERSION";
        public static readonly String GAME_PORT = "GAME_PORT";
        public static readonly String GAME_PLATFORM = "GAME_PLATFORM";
        public static readonly String GAME_LANGUAGE = "GAME_LANGUAGE";
        public static readonly String FIRST_LOGIN = "FIRST_LOGIN";
        public static readonly String USER = "USER";
        public static readonly String PASSWORD = "PASSWORD";
        public static readonly String PASSWORD_ENCRYPTED = "PASSWORD_ENCRYPTED";
        public static readonly String AUTH_TOKEN = "AUTH_TOKEN";
        public static readonly String CHAT_IRC_CHANNEL = "CHAT_IRC_CHANNEL";
        public static readonly String CHAT_IRC_ADMIN_CHANNEL = "CHAT_IRC_ADMIN_CHANNEL";
        public static readonly String CHAT_IRC_ADMIN_REQUESTS_CHANNEL = "CHAT_IRC_ADMIN_REQUESTS_CHANNEL";
        public static readonly String CHAT_IRC_BROADCAST_CHANNEL_PREFIX = "CHAT_IRC_BROADCAST_CHANNEL_PREFIX";
        public static readonly String IMAGE_PATH = "IMAGE_PATH";
        public static readonly String OMNIPRESENT = "OMNIPRESENT";
        public static readonly String CHAT_CHECK_IS_ENABLED = "CHAT_CHECK_IS_ENABLED";
        public static readonly String CHAT_CHECK_DELAY = "CHAT_CHECK_DELAY";
        public static readonly String MAX_LAG = "MAX_LAG";
        public static readonly String URL_LINK_ENABLED = "URL_LINK_ENABLED";
        public static readonly String ONLY_VIP_CAN_CREATE_GAME = "ONLY_VIP_CAN_CREATE_GAME";
        public static readonly String INGAME_AD = "INGAME_AD";
        public static readonly String INGAME_AD_URL = "INGAME_AD_URL";
        public static readonly String WND_PLAYER_NOTVIP = "WND_PLAYER_NOTVIP";
        public static readonly String WND_PLAYER_NOTVIP_INFO = "WND_PLAYER_NOTVIP_INFO";
        public static readonly String JS_NOT_ENOUGH_MONEY = "JS_NOT_ENOUGH_MONEY";
        public static readonly String MODE_MONEY = "MODE_MONEY";
        public static readonly String BANK_CURRENCY = "BANK_CURRENCY";
        public static readonly String VHOST_LOGIN = "VHOST_LOGIN";
        public static readonly String VHOST_PASS = "VHOST_PASS";
        public static readonly String TEAMS_ENABLED = "TEAMS_ENABLED";
        public static readonly String USER_LIST_RATING_WIDTH = "USER_LIST_RATING_WIDTH";
        public static readonly String SOUND_ON = "SOUND_ON";
        public static readonly String AFK_TIMEOUT = "AFK_TIMEOUT";
        public static readonly String CHAT_ANTIALIASING_ON = "CHAT_ANTIALIASING_ON";
        public static readonly String CHAT_ANIMATED_SMILES_ON = "CHAT_ANIMATED_SMILES_ON";
        public static readonly String CHAT_SMILES_ON = "CHAT_SMILES_ON";
        public static readonly String CHAT_LINKS_ON = "CHAT_LINKS_ON";
        public static readonly String CHAT_PREVIOUS_CHATLINE_ON = "CHAT_PREVIOUS_CHATLINE_ON";
        public static readonly String PRINT_GSID_TO_APPLET_LOG = "PRINT_GSID_TO_APPLET_LOG";
        public static readonly String URL_DEADLOCK_REPORT = "URL_DEADLOCK_REPORT";
        public static readonly String CMD_ADMIN_WANTED_RECAST_TIME = "CMD_ADMIN_WANTED_RECAST_TIME";
        public static readonly String CMD_SEND_JAVA_CONSOLE_RECAST_TIME = "CMD_SEND_JAVA_CONSOLE_RECAST_TIME";
        public static readonly String AUTOFOCUS_ON = "AUTOFOCUS_ON";
        public static readonly String USER_POPUP_TARGET = "USER_POPUP_TARGET";
        public static readonly String VIPS_CAN_START_GAME_EVEN_IF_NOT_ALL_READY = "VIPS_CAN_START_GAME_EVEN_IF_NOT_ALL_READY";
        public static readonly String IS_APPLET_FOCUS_OWNER = "IS_APPLET_FOCUS_OWNER";
        public static readonly String LAST_GAME_SETTINGS = "LAST_GAME_SETTINGS";
        public static readonly String IMAGE_BASE_URL = "IMAGE_BASE_URL";
        public static readonly String VIP_FOTOS_PATH = "VIP_FOTOS_PATH";
        public static readonly String SQUARE_PHOTO_URL = "SQUARE_PHOTO_URL";
        public static readonly String ACHIEVS_ICONS_PATH = "ACHIEVS_ICONS_PATH";
        public static readonly String URL_ELRITEC = "URL_ELRITEC";
        public static readonly String URL_ELRITEC_POSTFIX = "URL_ELRITEC_POSTFIX";
        public static readonly String ELRITEC_CONNECT_TIMEOUT = "ELRITEC_CONNECT_TIMEOUT";
        public static readonly String GUEST_IDENTITY = "identity";
        public static readonly String EXTENDED_LOGIN_CHECK = "EXTENDED_LOGIN_CHECK";
        public static readonly String ENABLE_CENTS_DISPLAYING = "ENABLE_CENTS_DISPLAYING";
        public static readonly String PRIMARY_SOCIALNETWORKS = "PRIMARY_SOCIALNETWORKS";
        public static readonly String ACHIEVEMENT_NOTIFY_AUTOHIDE_DELAY = "ACHIEVEMENT_NOTIFY_AUTOHIDE_DELAY";
        public static readonly String ENABLE_USER_TOOLTIP_ON_GAME_TILE = "ENABLE_USER_TOOLTIP_ON_GAME_TILE";
        public static readonly String USER_CFG_SHOWCASE = "USER_CFG_SHOWCASE";
        public static readonly String ENABLE_PRIVATE_CHAT_IN_GAME = "ENABLE_PRIVATE_CHAT_IN_GAME";
        public static readonly String SHARE_PURCHASE_RECAST_TIME_SEC = "SHARE_PURCHASE_RECAST_TIME_SEC";
        public static readonly String DISABLE_RECONNECT_SYSTEM = "DISABLE_RECONNECT_SYSTEM";
        public static readonly String SOFT_REBOOT = "SOFT_REBOOT";
        public static readonly String DISCONNECT_DURING_LOADING = "DISCONNECT_DURING_LOADING";
        public static readonly String RECONNECTING_AFTER_DISCONNECT = "RECONNECTING_AFTER_DISCONNECT";
        public static readonly String LOGIN_FAILED_NAME_IN_USE = "LOGIN_FAILED_NAME_IN_USE";
        public static readonly String ENABLE_CHAT_CMD_PING = "ENABLE_CHAT_CMD_PING";
        public static readonly String SHOW_PING_IN_CHAT = "SHOW_PING_IN_CHAT";
        public static readonly String USER_CFG_SKIPPED_TUTORIALS = "USER_CFG_SKIPPED_TUTORIALS";
        public static readonly String SHOW_USER_TOOLTIP_ONLY_ON_CLICK = "SHOW_USER_TOOLTIP_ONLY_ON_CLICK";
        public static readonly String ENABLE_TUTORIAL_BUTTON = "ENABLE_TUTORIAL_BUTTON";
        public static readonly String ENABLE_HINTS = "ENABLE_HINTS";
        public static readonly String BADGES_CATEGORY_ID = "BADGES_CATEGORY_ID";
        public static readonly String GLOBAL_ROOMS = "GLOBAL_ROOMS";
        public static readonly String COINS_LANGID = "COINS_LANGID";
        public static readonly String SUPPRESS_DISCONNECT_ERROR = "SUPPRESS_DISCONNECT_ERROR";
        public static readonly String DISCONNECTED_BY_SERVER_REQUEST = "DISCONNECTED_BY_SERVER_REQUEST";
        public static readonly String ENABLE_IRC_MULTILANGUAGE_NAMES_SUPPORT = "ENABLE_IRC_MULTILANGUAGE_NAMES_SUPPORT";
        public static readonly String NEED_TO_ASK_CHAT_KEY = "NEED_TO_ASK_CHAT_KEY";
        public static readonly String ENABLE_EXPANDABLE_VIP_CHAT = "ENABLE_EXPANDABLE_VIP_CHAT";
        public static readonly String ENABLE_EXPANDABLE_ADMIN_CHAT = "ENABLE_EXPANDABLE_ADMIN_CHAT";
        public static readonly String ROOM_LIST_EMPTY_ROOMS_X = "ROOM_LIST_EMPTY_ROOMS_X";
        public static readonly String ROOM_LIST_EMPTY_ROOMS_Y = "ROOM_LIST_EMPTY_ROOMS_Y";
        public static readonly String ROOM_LIST_EMPTY_ROOMS_Z = "ROOM_LIST_EMPTY_ROOMS_Z";
        public static readonly String MY_ADMIN_GROUP_ID = "MY_ADMIN_GROUP_ID";
        public static readonly String ENABLE_DAILY_GIFT_OVERLAY_MULTIPLIER = "ENABLE_DAILY_GIFT_OVERLAY_MULTIPLIER";
        public static readonly String NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED = "NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED";
        public static readonly String ENABLE_OWN_NAME_AND_TEXT_IN_BOLD = "ENABLE_OWN_NAME_AND_TEXT_IN_BOLD";
        public static readonly String ITS_POSSIBLE_THAT_WE_GOT_A_GIFT = "ITS_POSSIBLE_THAT_WE_GOT_A_GIFT";
        public static readonly String ENABLE_BOLD_CHAT_NAMES = "ENABLE_BOLD_CHAT_NAMES";
        public static readonly String MY_REG_DATE = "MY_REG_DATE";
        public static readonly String MY_FIRST_GAME_DATE = "MY_FIRST_GAME_DATE";
        public static readonly String NEW_USER = "NEW_USER";
        public static readonly String NONPAYER = "NONPAYER";
        public static readonly String NEED_TO_SHOW_LANDING_SCREEN = "NEED_TO_SHOW_LANDING_SCREEN";
        public static readonly String NEED_TO_SHOW_LANDING_SCREEN_AFTER_RELOAD = "NEED_TO_SHOW_LANDING_SCREEN_AFTER_RELOAD";
        public static readonly String INACTIVE_TIME_TO_SHOW_LANDING_SCREEN_SECONDS = "INACTIVE_TIME_TO_SHOW_LANDING_SCREEN_SECONDS";
        public static readonly String USER_CFG_STATS_PLAYED_STAKES = "USER_CFG_STATS_PLAYED_STAKES";
        public static readonly String ENABLE_INGAME_SILENCED_NOTIFY = "ENABLE_INGAME_SILENCED_NOTIFY";
        public static readonly String USER_CFG_STATS_OOM_OVERLAY_SEEN = "USER_CFG_STATS_OOM_OVERLAY_SEEN";
        public static readonly String STORE_YOUR_TURN_MESSAGE = "STORE_YOUR_TURN_MESSAGE";
        public static readonly String THEME_SELECTION_MODE = "THEME_SELECTION_MODE";
        public static readonly String CLIENT_CFG_DONT_SHOW_WHO_TURNS = "CLIENT_CFG_DONT_SHOW_WHO_TURNS";
        public static readonly String USER_CFG_DONT_SHOW_WHO_TURNS = "USER_CFG_DONT_SHOW_WHO_TURNS";
        public static readonly String ENABLE_ROOM_THEME = "ENABLE_ROOM_THEME";
        public static readonly String ROOM_THEME_ID = "ROOM_THEME_ID";
        public static readonly String GEM_CURRENCY = "GEM_CURRENCY";
        public static readonly String TOKEN_CURRENCY = "TOKEN_CURRENCY";
        public static readonly String ENABLE_OUT_OF_MONEY_DIALOG = "ENABLE_OUT_OF_MONEY_DIALOG";
        public static readonly String SHOW_HOME_SCREEN_BY_DEFAULT = "SHOW_HOME_SCREEN_BY_DEFAULT";
        public static readonly String ENABLE_DEPOSIT_MENU = "ENABLE_DEPOSIT_MENU";
        public static readonly String FORCE_REMOVE_CENTS = "FORCE_REMOVE_CENTS";
        public static readonly String USER_CFG_CHAT_LANGUAGE = "USER_CFG_CHAT_LANGUAGE";
        public static readonly String TIME_FINISHED_LOADING = "TIME_FINISHED_LOADING";
        public static readonly String TRACKER_ROUNDS_PLAYED = "TRACKER_ROUNDS_PLAYED";
        public static readonly String TRACKER_FIRST_BUTTON = "TRACKER_FIRST_BUTTON";
        public static readonly String PING_LAST_TIME = "PING_LAST_TIME";
        public static readonly String PING_MAX_TIME = "PING_MAX_TIME";
        public static readonly String CONNECTION_PROBLEM_LEVEL_TWO_SEC = "CONNECTION_PROBLEM_LEVEL_TWO_SEC";
        public static readonly String CONNECTION_PROBLEM_LEVEL_ONE_SEC = "CONNECTION_PROBLEM_LEVEL_ONE_SEC";
        public static readonly String CONNECTION_PROBLEM_LEVEL_ZERO_SEC = "CONNECTION_PROBLEM_LEVEL_ZERO_SEC";
        public static readonly String LB_CONNECTION_PROBLEM_DETECTED = "LB_CONNECTION_PROBLEM_DETECTED";
        public static readonly String LB_CONNECTION_PROBLEM_NOTIFY = "LB_CONNECTION_PROBLEM_NOTIFY";
        public static readonly String LB_RECONNECTED_NOTIFY = "LB_RECONNECTED_NOTIFY";
        public static readonly String LB_CONNECTION_PROBLEM_NOTIFY_2 = "LB_CONNECTION_PROBLEM_NOTIFY_2";
        public static readonly String LB_CONNECTION_PROBLEM_CONNECTING = "LB_CONNECTION_PROBLEM_CONNECTING";
        public static readonly String LB_CONNECTION_PROBLEM_LOST = "LB_CONNECTION_PROBLEM_LOST";
        public static readonly String LB_CONNECTION_PROBLEM_RECONNECT = "LB_CONNECTION_PROBLEM_RECONNECT";
        public static readonly String LB_CONNECTION_PROBLEM_RESTORED = "LB_CONNECTION_PROBLEM_RESTORED";
        public static readonly String LB_CONNECTION_PROBLEM_FAILED = "LB_CONNECTION_PROBLEM_FAILED";
        public static readonly String LB_CONNECTION_PROBLEM_FAILED_MSG = "LB_CONNECTION_PROBLEM_FAILED_MSG";
        public static readonly String LB_CONNECTION_PROBLEM_FAILED_RELOAD = "LB_CONNECTION_PROBLEM_FAILED_RELOAD";
        public static readonly String LB_CONNECTION_PROBLEM_RELOAD = "LB_CONNECTION_PROBLEM_RELOAD";
        public static readonly String LB_CONNECTION_PROBLEM_TRY_AGAIN = "LB_CONNECTION_PROBLEM_TRY_AGAIN";
        public static readonly String LB_SAVING_DEPOSIT = "LB_SAVING_DEPOSIT";
        public static readonly String LB_AVATAR_EDIT = "LB_AVATAR_EDIT";
        public static readonly String LB_SAVINGS = "LB_SAVINGS";
        public static readonly String USER_CFG_LAST_USED_SMILIES = "USER_CFG_LAST_USED_SMILIES";
        public static readonly String USER_CFG_DONT_SHOW_TUTORIAL = "USER_CFG_DONT_SHOW_TUTORIAL";
        public static readonly String USER_CFG_PERSONAL_STATUS_MSG = "USER_CFG_PERSONAL_STATUS_MSG";
        public static readonly String USER_CFG_DISABLE_AUTOJOIN = "USER_CFG_DISABLE_AUTOJOIN";
        public static readonly String USER_CFG_SHARE_THAT_I_WON = "USER_CFG_SHARE_THAT_I_WON";
        public static readonly String USER_CFG_DISABLE_FRIEND_WON_NOTIFY = "USER_CFG_DISABLE_FRIEND_WON_NOTIFY";
        public static readonly String USER_CFG_DONT_SHOW_RATING_POPUP = "USER_CFG_DONT_SHOW_RATING_POPUP";
        public static readonly String RES_SMILES = "RES_SMILES";
        public static readonly String PERMISSION_ADMINSAY = "GRANT_PERMISSION_ADMINSAY";
        public static readonly String PERMISSION_ADMINCHAT = "GRANT_PERMISSION_ADMINCHAT";
        public static readonly String PERMISSION_BAN = "GRANT_PERMISSION_BAN";
        public static readonly String PERMISSION_SILENCE = "GRANT_PERMISSION_SILENCE";
        public static readonly String PERMISSION_BAN_IP = "GRANT_PERMISSION_BAN_IP";
        public static readonly String PERMISSION_BAN_PC = "GRANT_PERMISSION_BAN_PC";
        public static readonly String PERMISSION_BAN_STEALTH_MODE = "PERMISSION_BAN_STEALTH_MODE";
        public static readonly String PERMISSION_BAN_REMOTE = "GRANT_PERMISSION_BAN_REMOTE";
        public static readonly String PERMISSION_BAN_REASON_MINLENGTH = "GRANT_PERMISSION_BAN_REASON_MINLENGTH";
        public static readonly String PERMISSION_BAN_REASON_MAXLENGTH = "GRANT_PERMISSION_BAN_REASON_MAXLENGTH";
        public static readonly String PERMISSION_BAN_MAXVIRAL_LEVEL = "GRANT_PERMISSION_BAN_MAXVIRAL_LEVEL";
        public static readonly String PERMISSION_BAN_MAXDURATION = "GRANT_PERMISSION_BAN_MAXDURATION";
        public static readonly String PERMISSION_BAN_IN_GAMES = "GRANT_PERMISSION_BAN_IN_GAMES";
        public static readonly String PERMISSION_BAN_ROOMS_BY_PORT = "GRANT_PERMISSION_BAN_ROOMS_BY_PORT";
        public static readonly String PERMISSION_BAN_ROOMS_BY_NAME = "GRANT_PERMISSION_BAN_ROOMS_BY_NAME";
        public static readonly String PERMISSION_INGAME_NAMELIST_IP = "GRANT_PERMISSION_INGAME_NAMELIST_IP";
        public static readonly String PERMISSION_ADMIN_CONTROL_BOX = "GRANT_PERMISSION_ADMIN_CONTROL_BOX";
        public static readonly String PERMISSION_SLOTS_CAN_SET_STOPS = "PERMISSION_SLOTS_CAN_SET_STOPS";
        public static readonly String BAN_DURATION = "BAN_DURATION";
        public static readonly String COUNTDOWN = "COUNTDOWN";
        public static readonly String TIME_CLAIM_WIN = "TIME_CLAIM_WIN";
        public static readonly String CHAT_IRC_PORT = "CHAT_IRC_PORT";
        public static readonly String MAX_CHARACTER_RETRY = "MAX_CHARACTER_RETRY";
        public static readonly String ADMIN_CHAT_PASSWORD = "ADMIN_CHAT_PASSWORD";
        public static readonly String ADMIN_CHAT_PASSWORD_FALLBACK = "ADMIN_CHAT_PASSWORD_FALLBACK";
        public static readonly String LB_STAT_USERNAME = "STAT_USERNAME";
        public static readonly String LB_STAT_RATING = "LB_STAT_RATING";
        public static readonly String LB_STAT_BALANCE = "LB_STAT_BALANCE";
        public static readonly String LB_STAT_EXPERIENCE = "LB_STAT_EXPERIENCE";
        public static readonly String LB_STAT_PLAYED_ROUNDS = "LB_STAT_PLAYED_ROUNDS";
        public static readonly String LB_STAT_PLAYED_TIME = "LB_STAT_PLAYED_TIME";
        public static readonly String LB_STAT_SNOOPED_ROUNDS = "LB_STAT_SNOOPED_ROUNDS";
        public static readonly String LB_STAT_SNOOPED_TIME = "LB_STAT_SNOOPED_TIME";
        public static readonly String LB_STAT_WON_ROUNDS = "LB_STAT_WON_ROUNDS";
        public static readonly String LB_STAT_TIED_ROUNDS = "LB_STAT_TIED_ROUNDS";
        public static readonly String LB_STAT_LOST_ROUNDS = "LB_STAT_LOST_ROUNDS";
        public static readonly String LB_STAT_UNFINISHED_ROUNDS = "LB_STAT_UNFINISHED_ROUNDS";
        public static readonly String LB_STAT_STREAKS = "LB_STAT_STREAKS";
        public static readonly String LB_STAT_MAX_RATING = "LB_STAT_MAX_RATING";
        public static readonly String LB_STAT_MAX_STREAKS = "LB_STAT_MAX_STREAKS";
        public static readonly String LB_STAT_LEVEL = "LB_STAT_LEVEL";
        public static readonly String GAMERESULT_AD_URL = "GAMERESULT_AD_URL";
        public static readonly String GAMERESULT_AD_TIME_NORMAL = "GAMERESULT_AD_TIME_NORMAL";
        public static readonly String GAMERESULT_AD_TIME_VIP = "GAMERESULT_AD_TIME_VIP";
        public static readonly String GAMERESULT_AD_TIME_SVIP = "GAMERESULT_AD_TIME_SVIP";
        public static readonly String GAMERESULT_AD_TIME_ADMIN = "GAMERESULT_AD_TIME_ADMIN";
        public static readonly String GAMERESULT_AD_TIME_MEDEWERKER = "GAMERESULT_AD_TIME_MEDEWERKER";
        public static readonly String LB_GAME_RESULTS = "LB_GAME_RESULTS";
        public static readonly String LB_JOIN_FAILED_REASON_16 = "LB_JOIN_FAILED_REASON_16";
        public static readonly String LB_LOGIN_REGISTER_TITLE = "LB_LOGIN_REGISTER_TITLE";
        public static readonly String LB_LOGIN = "LB_LOGIN";
        public static readonly String LB_REGISTER_CONTENT = "LB_REGISTER_CONTENT";
        public static readonly String LB_USERNAME = "LB_USERNAME";
        public static readonly String LB_PASSWORD = "LB_PASSWORD";
        public static readonly String LB_REGISTER = "LB_REGISTER";
        public static readonly String LB_REGISTER_TITLE = "LB_REGISTER_TITLE";
        public static readonly String GUEST_LOGIN_JSFUNCTION = "GUEST_LOGIN_JSFUNCTION";
        public static readonly String GUEST_REGISTER_JSFUNCTION = "GUEST_REGISTER_JSFUNCTION";
        /// <summary>
        /// Message prefix default string: "PlayerName".
        /// </summary>
        public static readonly String PLAYER_NAME_BG_ = "PLAYER_NAME_BG_";
        /// <summary>
        /// Message prefix default string: "PlayerNameColor".
        /// </summary>
        public static readonly String PLAYER_NAME_FG_ = "PLAYER_NAME_FG_";
        /// <summary>
        /// Message prefix default string: "PlayerRatingColor".
        /// </summary>
        public static readonly String PLAYER_RATING_BG_ = "PLAYER_RATING_BG_";
        /// <summary>
        /// Player 1 message default string: "PlayerName".
        /// </summary>
        public static readonly String PLAYER_NAME_BG_1 = "PLAYER_NAME_BG_1";
        /// <summary>
        /// Player 1 message default string: "PlayerNameColor".
        /// </summary>
        public static readonly String PLAYER_NAME_FG_1 = "PLAYER_NAME_FG_1";
        /// <summary>
        /// Player 1 message default string: "PlayerRatingColor".
        /// </summary>
        public static readonly String PLAYER_RATING_BG_1 = "PLAYER_RATING_BG_1";
        /// <summary>
        /// Player 2 message default string: "PlayerName".
        /// </summary>
        public static readonly String PLAYER_NAME_BG_2 = "PLAYER_NAME_BG_2";
        /// <summary>
        /// Player 2 message default string: "PlayerNameColor".
        /// </summary>
        public static readonly String PLAYER_NAME_FG_2 = "PLAYER_NAME_FG_2";
        /// <summary>
        /// Player 2 message default string: "PlayerRatingColor".
        /// </summary>
        public static readonly String PLAYER_RATING_BG_2 = "PLAYER_RATING_BG_2";
        /// <summary>
        /// Player 3 message default string: "PlayerName".
        /// </summary>
        public static readonly String PLAYER_NAME_BG_3 = "PLAYER_NAME_BG_3";
        /// <summary>
        /// Player 3 message default string: "PlayerNameColor".
        /// </summary>
        public static readonly String PLAYER_NAME_FG_3 = "PLAYER_NAME_FG_3";
        /// <summary>
        /// Player 3 message default string: "PlayerRatingColor".
        /// </summary>
        public static readonly String PLAYER_RATING_BG_3 = "PLAYER_RATING_BG_3";
        /// <summary>
        /// Player 4 message default string: "PlayerName".
        /// </summary>
        public static readonly String PLAYER_NAME_BG_4 = "PLAYER_NAME_BG_4";
        /// <summary>
        /// Player 4 message default string: "PlayerNameColor".
        /// </summary>
        public static readonly String PLAYER_NAME_FG_4 = "PLAYER_NAME_FG_4";
        /// <summary>
        /// Player 4 message default string: "PlayerRatingColor".
        /// </summary>
        public static readonly String PLAYER_RATING_BG_4 = "PLAYER_RATING_BG_4";
        /// <summary>
        /// Message default string: "UNREADY_ENTER_DEBT".
        /// </summary>
        public static readonly String ENTER_UNREADY = "ENTER_UNREADY";
        /// <summary>
        /// Message default string: "NON_VIP_FOLDING_USED".
        /// </summary>
        public static readonly String NON_VIP_FOLDING_USED = "NON_VIP_FOLDING_USED";
        /// <summary>
        /// Message default string: "LB_NON_VIP_FOLDING_MSG".
        /// </summary>
        public static readonly String LB_NON_VIP_FOLDING_MSG = "LB_NON_VIP_FOLDING_MSG";

        public static readonly String ENABLE_INGAME_REGISTER_CHECKBOX = "ENABLE_INGAME_REGISTER_CHECKBOX";

        // "pub_yourupmse"
        public static readonly String LB_YOU_AGREE_TO_THE_TERMS = "LB_YOU_AGREE_TO_THE_TERMS";

        // "pub_dontlose"
        public static readonly String LB_DONT_LOSE_ANYTHING_RATING = "LB_DONT_LOSE_ANYTHING_RATING";

        // "pub_dontlosemoney"
        public static readonly String LB_DONT_LOSE_ANYTHING_MONEY = "LB_DONT_LOSE_ANYTHING_MONEY";

        public static readonly String GENERAL_CONDITIONS_JSFUNCTION = "GENERAL_CONDITIONS_JSFUNCTION";

        public static readonly String URL_CHECK_PLAYER_NAME = "URL_CHECK_PLAYER_NAME";
        public static readonly String LB_PLAYER_NAME_EXISTS_ERROR = "LB_PLAYER_NAME_EXISTS_ERROR";

        /// <summary>
        /// Player name validation regular expression.
        /// </summary>
        public static readonly String PLAYER_NAME_REGEX = "PLAYER_NAME_REGEX";

        public static readonly String PASSWORD_REGEX = "PASSWORD_REGEX";
        public static readonly String LB_PASSWORDS_MISMATCH = "LB_PASSWORDS_MISMATCH";
        public static readonly String LB_PASSWORD_ERROR = "LB_PASSWORD_ERROR";
        public static readonly String LB_NAME_ERROR = "LB_NAME_ERROR";
        public static readonly String LB_INCORRECT_EMAIL = "LB_INCORRECT_EMAIL";
        public static readonly String REGISTRATION_BONUS_MONEY = "REGISTRATION_BONUS_MONEY";
        
        /// <summary>
        /// For missions (replace %1% with amount of money and %2% with GPC description)
        /// </summary>
        public static readonly String LB_YOU_HAVE_REGISTERED_MONEY = "LB_YOU_HAVE_REGISTERED_MONEY";

        /// <summary>
        /// For missions (replace %1% with amount of rating)
        /// </summary>
        public static readonly String LB_YOU_HAVE_REGISTERED_RATING = "LB_YOU_HAVE_REGISTERED_RATING";
        public static readonly String ELRITEC_PARAM = "ELRITEC_PARAM";
        public static readonly String PUBLISH_INFO = "PUBLISH_INFO";
        public static readonly String LB_ERROR_MSG_WITH_RETRY = "LB_ERROR_MSG_WITH_RETRY";
        public static readonly String LB_ERROR_MSG_WITHOUT_RETRY = "LB_ERROR_MSG_WITHOUT_RETRY";
        public static readonly String LB_RULES_AGREE_ERROR = "LB_RULES_AGREE_ERROR";

        /// <summary>
        /// Message keyword: "RememberMe".
        /// </summary>
        public static readonly String ENABLE_REMEMBER_ME_LOGIN = "ENABLE_REMEMBER_ME_LOGIN";
        /// <summary>
        /// Message default string: "Remember me".
        /// </summary>
        public static readonly String LB_REMEMBER_ME = "LB_REMEMBER_ME";

        // "pub_banktitle"
        public static readonly String LB_WALLET = "LB_WALLET";

        public static readonly String LB_STANDARD_BAN_REASON_ = "LB_STANDARD_BAN_REASON_";
        public static readonly String STANDARD_BAN_REASONS_COUNT = "STANDARD_BAN_REASONS_COUNT";
        public static readonly String LB_BAN_REASON_OTHER = "LB_BAN_REASON_OTHER";
        public static readonly String LB_GAME_INFO_BUTTON = "LB_GAME_INFO_BUTTON";
        public static readonly String LB_N_FRIEND_REQUESTS_PENDING = "LB_N_FRIEND_REQUESTS_PENDING";
        public static readonly String LB_ADD_BUDDY = "LB_ADD_BUDDY";

        /// <summary>
        /// Message default string: "YOU_HAVE_REACHED_PRIVATE_CHATS_LIMIT".
        /// </summary>
        public static readonly String LB_PRIVATE_CHATS_LIMIT = "LB_PRIVATE_CHATS_LIMIT";
        /// <summary>
        /// Server setting: PRIVATE_CHATS_LIMIT (ex. "privateChatsLimit").
        /// </summary>
        public static readonly String PRIVATE_CHATS_LIMIT = "PRIVATE_CHATS_LIMIT";
        public static readonly String FACEBOOK_CHAT_BORDER_COLOR = "FACEBOOK_CHAT_BORDER_COLOR";
        public static readonly String ENABLE_PUBLISH_BUTTON = "ENABLE_PUBLISH_BUTTON";
        public static readonly String ENABLE_WHOMOVE_ARROWS = "ENABLE_WHOMOVE_ARROWS";
        public static readonly String LB_COINS = "LB_COINS";
        public static readonly String LB_TOTAL_COINS = "LB_TOTAL_COINS";
        public static readonly String LB_INGAME_COINS = "LB_INGAME_COINS";
        public static readonly String LB_SAVINGS_COINS = "LB_SAVINGS_COINS";
        public static readonly String LB_COSTS = "LB_COSTS";
        public static readonly String ENABLE_GAME_RESULTS = "ENABLE_GAME_RESULTS";

        /// <summary>
        /// Message default string: "InPot".
        /// </summary>
        public static readonly String LB_IN_POT = "LB_IN_POT";

        /// <summary>
        /// Message default string: "FinalScreen".
        /// </summary>
        public static readonly String LB_FINAL_SCREEN = "LB_FINAL_SCREEN";

        /// <summary>
        /// Message default string: "Close".
        /// </summary>
        public static readonly String LB_CLOSE = "LB_CLOSE";

        /// <summary>
        /// Message default string: "Details".
        /// </summary>
        public static readonly String LB_DETAILS = "LB_DETAILS";
        /// <summary>
        /// Message default string: "XP".
        /// </summary>
        public static readonly String LB_XP = "LB_XP";
        /// <summary>
        /// Message default string: "GameSpecials".
        /// </summary>
        public static readonly String LB_GAME_SPECIALS = "LB_GAME_SPECIALS";
        public static readonly String TIME_TO_WAIT_FOR_REMATCH_SEC = "TIME_TO_WAIT_FOR_REMATCH_SEC";
        public static readonly String FONT_LEVEL_MEDIUM = "FONT_LEVEL_MEDIUM";
        public static readonly String FONT_LEVEL_UP = "FONT_LEVEL_UP";

        /// <summary>
        /// Message default string: "ClickToReturnToGameResults".
        /// </summary>
        public static readonly String LB_CLICK_TO_RETURN_TO_GAME_RESULTS = "LB_CLICK_TO_RETURN_TO_GAME_RESULTS";
        public static readonly String CHECK_INET_ADDRESS = "CHECK_INET_ADDRESS";

        // Sound fingerprints
        /// <summary>
        /// Sound key: "enterlobby".
        /// </summary>
        public static readonly String SF_ENTER_LOBBY = "enterlobby";
        /// <summary>
        /// Sound key: "creategame".
        /// </summary>
        public static readonly String SF_CREATE_GAME = "creategame";
        /// <summary>
        /// Sound key: "SelmeRenPlayerJoin".
        /// </summary>
        public static readonly String SF_PLAYER_JOINS = "playerjoin";
        /// <summary>
        /// Sound key: "SelmeRenPlayerLeave".
        /// </summary>
        public static readonly String SF_PLAYER_LEAVES = "playerleaves";
        /// <summary>
        /// Sound key: "gamestarts".
        /// </summary>
        public static readonly String SF_GAME_STARTS = "gamestarts";
        /// <summary>
        /// Sound key: "recieveinvite".
        /// </summary>
        public static readonly String SF_INVITATION_RECEIVED = "recieveinvite";
        /// <summary>
        /// Sound key: "invitecancelled".
        /// </summary>
        public static readonly String SF_INVITATION_CANCELLED = "invitecancelled";
        /// <summary>
        /// Sound key: "newplayermsg".
        /// </summary>
        public static readonly String SF_MSG_FROM_NEW_PLAYER = "newplayermsg";
        /// <summary>
        /// Sound key: "existingplayermsg".
        /// </summary>
        public static readonly String SF_MSG_FROM_PLAYER_IN_EXISTING_EXISTING_CHAT = "existingplayermsg";
        /// <summary>
        /// Sound key: "birthday".
        /// </summary>
        public static readonly String SF_PLAYERS_OWN_BIRTHDAY = "birthday";
        /// <summary>
        /// Sound key: "buddyonline".
        /// </summary>
        public static readonly String SF_BUDDY_ONLINE = "buddyonline";
        /// <summary>
        /// Sound key: "gameresult_winner".
        /// </summary>
        public static readonly String SF_GAME_RESULT_WINDOW_WINNER = "gameresult_winner";
        /// <summary>
        /// Sound key: "gameresult_loser".
        /// </summary>
        public static readonly String SF_GAME_RESULT_WINDOW_LOOSER = "gameresult_loser";
        /// <summary>
        /// Sound key: "gameresult_draw"
        /// </summary>
        public static readonly String SF_GAME_RESULT_WINDOW_DRAW = "gameresult_draw";
        /// <summary>
        /// Sound key: "yourturn"
        /// </summary>
        public static readonly String SF_YOUR_TURN_SOUND = "yourturn";
        /// <summary>
        /// Sound key: "selectoption"
        /// </summary>
        public static readonly String SF_SELECT_GAMEOPTION = "selectoption";
        /// <summary>
        /// Sound key: "buttonclick"
        /// </summary>
        public static readonly String SF_BUTTON_PRESSED = "buttonclick";

        /// <summary>
        /// Server setting: adminControlBoxEnabled.
        /// </summary>
        public static readonly String ADMIN_CONTROL_BOX_ENABLED = "ADMIN_CONTROL_BOX_ENABLED";

        /// <summary>
        /// Message default string: "AdminControlBoxToolTip"
        /// </summary>
        public static readonly String LB_TRAY_ADMIN_BOX_TIP = "LB_TRAY_ADMIN_BOX_TIP";
        /// <summary>
        /// Message default string: "BannedAvatars"
        /// </summary>
        public static readonly String LB_ADMIN_BOX_TITLE = "LB_ADMIN_BOX_TITLE";
        /// <summary>
        /// Message default string: "Name"
        /// </summary>
        public static readonly String LB_NAME = "LB_NAME";
        /// <summary>
        /// Message default string: "IP"
        /// </summary>
        public static readonly String LB_IP = "LB_IP";
        /// <summary>
        /// Message default string: "Created"
        /// </summary>
        public static readonly String LB_CREATED = "LB_CREATED";
        /// <summary>
        /// Message default string: "OnlineSince"
        /// </summary>
        public static readonly String LB_ONLINE_SINCE = "LB_ONLINE_SINCE";
        /// <summary>
        /// Message default string: "Online"
        /// </summary>
        public static readonly String LB_ONLINE = "LB_ONLINE";
        /// <summary>
        /// Message default string: "Offline"
        /// </summary>
        public static readonly String LB_OFFLINE = "LB_OFFLINE";
        /// <summary>
        /// Message default string: "Silence"
        /// </summary>
        public static readonly String LB_SILENCE_PLAYER_BUTTON_TEXT = "LB_SILENCE_PLAYER_BUTTON_TEXT";
        /// <summary>
        /// Message default string: "Ban"
        /// </summary>
        public static readonly String LB_BAN_PLAYER_BUTTON_TEXT = "LB_BAN_PLAYER_BUTTON_TEXT";
        /// <summary>
        /// Message default string: "ReadingSuspectAliases"
        /// </summary>
        public static readonly String LB_READING_SUSPECT_ALIASES = "LB_READING_SUSPECT_ALIASES";
        /// <summary>
        /// Message default string: "BanHistory"
        /// </summary>
        public static readonly String LB_BAN_HISTORY = "LB_BAN_HISTORY";
        /// <summary>
        /// Message default string: "BanType"
        /// </summary>
        public static readonly String LB_BAN_TYPE = "LB_BAN_TYPE";
        /// <summary>
        /// Message default string: "BanTime"
        /// </summary>
        public static readonly String LB_BAN_TIME = "LB_BAN_TIME";
        /// <summary>
        /// Message default string: "BannedBy"
        /// </summary>
        public static readonly String LB_BANNED_BY = "LB_BANNED_BY";
        /// <summary>
        /// Message default string: "to"
        /// </summary>
        public static readonly String LB_TO = "LB_TO";
        /// <summary>
        /// Message default string: "BadNotStarted"
        /// </summary>
        public static readonly String LB_NOT_STARTED = "LB_NOT_STARTED";

        /// <summary>
        /// Conference room color for Channel.
        /// </summary>
        public static readonly String ROOM_CHANNEL_BACKGROUND = "ROOM_CHANNEL_BACKGROUND";
        public static readonly String CHAT_SELECTOR_BORDER_COLOR = "CHAT_SELECTOR_BORDER_COLOR";
        public static readonly String CHAT_SELECTOR_BACKGROUND_COLOR = "CHAT_SELECTOR_BACKGROUND_COLOR";

        /// <summary>
        /// Message default string: "DatabaseIsUnavalable_title".
        /// </summary>
        public static readonly String LB_DATABASE_IS_UNAVAILABLE_TITLE = "LB_DATABASE_IS_UNAVAILABLE_TITLE";
        /// <summary>
        /// Message default string: "DatabaseIsUnavalable_content".
        /// </summary>
        public static readonly String LB_DATABASE_IS_UNAVAILABLE_CONTENT = "LB_DATABASE_IS_UNAVAILABLE_CONTENT";

        /// <summary>
        /// Message default string: "PVPTopUpTransaction".
        /// </summary>
        public static readonly String LB_WALLET_HEADER = "LB_WALLET_HEADER"; 
        /// <summary>
        /// Message default string: "ProductType".
        /// </summary>
        public static readonly String LB_PRODUCT_TYPE = "LB_PRODUCT_TYPE";
        /// <summary>
        /// Message default string: "BUY".
        /// </summary>
        public static readonly String LB_BUY = "LB_BUY";
        /// <summary>
        /// Message to check previous sent commands to server: "UserStatsTabPlayer".
        /// </summary>
        public static readonly String UI_STATS_TAB_PLAYER = "TAB_PLAYER";
        /// <summary>
        /// Message to check previous sent commands to server: "UserStatsTabMedals".
        /// </summary>
        public static readonly String UI_STATS_TAB_MEDALS = "TAB_MEDALS";
        /// <summary>
        /// Message to check previous sent commands to server: "UserStatsTabStats".
        /// </summary>
        public static readonly String UI_STATS_TAB_STATS = "TAB_STATS";
        /// <summary>
        /// Message to check previous sent commands to server: "UserStatsTabMarket".
        /// </summary>
        public static readonly String UI_STATS_TAB_MARKET = "TAB_MARKET";
        /// <summary>
        /// Message to check previous sent commands to server: "UserStatsTabGame".
        /// </summary>
        public static readonly String UI_STATS_TAB_GAME = "TAB_GAME";
        /// <summary>
        /// Message prefix to check previous sent commands to server: "MEDALS_CATEGORY_".
        /// </summary>
        public static readonly String UI_STATS_MEDALS_CATEGORY_ = "MEDALS_CATEGORY_";
        /// <summary>
        /// Message prefix to check previous sent commands to server: "MARKET_CATEGORY_".
        /// </summary>
        public static readonly String UI_STATS_MARKET_CATEGORY_ = "MARKET_CATEGORY_";
        /// <summary>
        /// Message seq string key name: "UI_STATS_SHOWCASE_BUTTON_CHANGE".
        /// </summary>
        public static readonly String UI_STATS_SHOWCASE_BUTTON_CHANGE = "SHOWCASE_BUTTON_CHANGE";
        /// <summary>
        /// Message seq string key name: "UI_STATS_SHOWCASE_ITEM_SELECTED".
        /// </summary>
        public static readonly String UI_STATS_SHOWCASE_ITEM_SELECTED = "SHOWCASE_ITEM_SELECTED";
        /// <summary>
        /// Message seq string key name: "UI_STATS_SHOWCASE_CHANGED".
        /// </summary>
        public static readonly String UI_STATS_SHOWCASE_CHANGED = "SHOWCASE_CHANGED";
        /// <summary>
        /// Message seq string key name: "UI_TUTORIAL_BUTTON".
        /// </summary>
        public static readonly String UI_TUTORIAL_BUTTON = "TUTORIAL_BUTTON";
        public static readonly String UI_TUTORIAL_COMPLETED = "TUTORIAL_COMPLETED";
        /// <summary>
        /// Message seq string key name: "CONNECTION_PROBLEM".
        /// </summary>
        public static readonly String CONNECTION_PROBLEM = "CONNECTION_PROBLEM";
        /// <summary>
        /// Message seq string key name: "CONNECTION_DISCONNECTED".
        /// </summary>
        public static readonly String CONNECTION_DISCONNECTED = "CONNECTION_DISCONNECTED";
        /// <summary>
        /// Message seq string key name: "CONNECTION_TIMEOUT".
        /// </summary>
        public static readonly String CONNECTION_TIMEOUT = "CONNECTION_TIMEOUT";
        /// <summary>
        /// Message seq string key name: "CONNECTION_RECONNECTED".
        /// </summary>
        public static readonly String CONNECTION_RECONNECTED = "CONNECTION_RECONNECTED";
        /// <summary>
        /// Message seq string key name: "LOADING_CONNECTED".
        /// </summary>
        public static readonly String LOADING_CONNECTED = "LOADING_CONNECTED";
        /// <summary>
        /// Message seq string key name: "LOADING_REQ_PARAMS".
        /// </summary>
        public static readonly String LOADING_REQ_PARAMS = "LOADING_REQ_PARAMS";
        /// <summary>
        /// Message seq string key name: "LOADING_END_PARAMS".
        /// </summary>
        public static readonly String LOADING_END_PARAMS = "LOADING_END_PARAMS";
        /// <summary>
        /// Message seq string key name: "LOADING_LOGIN".
        /// </summary>
        public static readonly String LOADING_LOGIN = "LOADING_LOGIN";
        /// <summary>
        /// Message seq string key name: "LOADING_REQ_ACCOUNT".
        /// </summary>
        public static readonly String LOADING_REQ_ACCOUNT = "LOADING_REQ_ACCOUNT";
        /// <summary>
        /// Message seq string key name: "LOADING_ACK_ACCOUNT".
        /// </summary>
        public static readonly String LOADING_ACK_ACCOUNT = "LOADING_ACK_ACCOUNT";
        /// <summary>
        /// Message seq string key name: "LOADING_LOGIN_OK".
        /// </summary>
        public static readonly String LOADING_LOGIN_OK = "LOADING_LOGIN_OK";
        /// <summary>
        /// Message seq string key name: "LOADING_LOADED".
        /// </summary>
        public static readonly String LOADING_LOADED = "LOADING_LOADED";
        /// <summary>
        /// Message seq string key name: "LOADING_ENTER_LOBBY".
        /// </summary>
        public static readonly String LOADING_ENTER_LOBBY = "LOADING_ENTER_LOBBY";

        /// <summary>
        /// Message default string: "TOTAL_XP_EARNED".
        /// </summary>
        public static readonly String LB_RESULT_DIALOG_TOTAL_SCORED = "LB_RESULT_DIALOG_TOTAL_SCORED";
        /// <summary>
        /// Message default string: "VIP_BONUS_EARNED".
        /// </summary>
        public static readonly String LB_RESULT_DIALOG_BONUS_VIP = "LB_RESULT_DIALOG_BONUS_VIP";
        /// <summary>
        /// Message default string: "SVIP_BONUS_EARNED".
        /// </summary>
        public static readonly String LB_RESULT_DIALOG_BONUS_SVIP = "LB_RESULT_DIALOG_BONUS_SVIP";
        /// <summary>
        /// Message default string: "+{{value=VALUE/+value}} XP EARNED".
        /// </summary>
        public static readonly String FONT_BONUS_XP = "FONT_BONUS_XP";
        /// <summary>
        /// Message default string: "{{value=VALUE/+value}} XP".
        /// </summary>
        public static readonly String FONT_XP = "FONT_XP";
        /// <summary>
        /// Server setting name: "magic_key".
        /// </summary>
        public static readonly String MAGIC_KEY = "magic_key";

        public static readonly String SERVER_ADDRESS = "address";
        public static readonly String DATABASE_USER = "DbUser";
        public static readonly String DATABASE_PASSWORD = "DbPassword";
        public static readonly String DATABASE_URL = "DbUrl";
        public static readonly String DATABASE_DRIVER = "JdbcDriver";
        public static readonly String SLAVE_DATABASE_USER = "SlaveDbUser";
        public static readonly String SLAVE_DATABASE_PASSWORD = "SlaveDbPassword";
        public static readonly String SLAVE_DATABASE_URL = "SlaveDbUrl";
        public static readonly String GLOBAL_DATABASE_USER = "GlobalDbUser";
        public static readonly String GLOBAL_DATABASE_PASSWORD = "GlobalDbPassword";
        public static readonly String GLOBAL_DATABASE_URL = "GlobalDbUrl";
        public static readonly String SLOW_DATABASE_USER = "SlowSlaveDbUser";
        public static readonly String SLOW_DATABASE_PASSWORD = "SlowSlaveDbPassword";
        public static readonly String SLOW_DATABASE_URL = "SlowSlaveDbUrl";
        public static readonly String SELMEREN_PLATFORM = "selmeren_platform";
        public static readonly String GEOIP_DB_FILE = "GEOIP_DB_FILE";

        /// <summary>
        /// Server setting name: "RobotPoints"
        /// </summary>
        public static readonly String ROBOT_POINTS = "RobotPoints";
        public static readonly String SHOW_DATETIME = "showDateTime";
        public static readonly String LOG_LEVEL = "log_level";
        public static readonly String LOG_DIR = "LOG_DIR";
        public static readonly String MAX_LOG_PART_SIZE = "MAX_LOG_PART_SIZE";
        public static readonly String USE_NEW_BAN_SYSTEM = "USE_NEW_BAN_SYSTEM";
        public static readonly String IRC_SHAREDSECRET = "IRC_SHAREDSECRET";
        public static readonly String IRC_HOURDIVIDER = "IRC_HOURDIVIDER";
        public static readonly String GAMEPOT_DISTRIBUTION_ = "GAMEPOT_DISTRIBUTION_";
        public static readonly String GAMEPOT_DISTRIBUTION_DEFAULT = "GAMEPOT_DISTRIBUTION_DEFAULT";
        public static readonly String OMNISCIENT_ADDRESS = "Omniscient.Address";
        public static readonly String OMNISCIENT_PORT = "Omniscient.Port";
        public static readonly String OMNISCIENT_PORT2 = "Omniscient.Port2";
        public static readonly String KOPA_ADDRESS = "KOPA_ADDRESS";
        public static readonly String KOPA_PORT = "KOPA_PORT";
        public static readonly String KOPA_MAGIC_KEY = "KOPA_MAGIC_KEY";
        public static readonly String USERTYPES_CAN_BAN_BY_IP = "USERTYPES_CAN_BAN_BY_IP";
        public static readonly String PENALTY_MULTIPLIER = "PENALTY_MULTIPLIER";
        public static readonly String PUNISHMENT_TO_LEAVING_PLAYERS = "PUNISHMENT_TO_LEAVING_PLAYERS";
        public static readonly String GUEST_PLAYTIME_LIMIT = "GUEST_PLAYTIME_LIMIT";
        public static readonly String GUEST_GAME_LIMIT = "GUEST_GAME_LIMIT";
        public static readonly String GUEST_REMINDER_INTERVAL = "GUEST_REMINDER_INTERVAL";

        /// <summary>
        /// Keyword: "GUEST_RATING_ENABLED".
        /// </summary>
        public static readonly String GUEST_RATING_ENABLED = "GUEST_RATING_ENABLED";
        /// <summary>
        /// Keyword: "IS_COMPETITION".
        /// </summary>
        public static readonly String IS_COMPETITION = "IS_COMPETITION";

        /// <summary>
        /// Server setting parameter: "showReportMsg" .
        /// </summary>
        public static readonly String SHOW_REPORT_MSG = "SHOW_REPORT_MSG";

        /// <summary>
        /// Server setting parameter: "gameCreateTimeoutTime" .
        /// </summary>
        public static readonly String GAME_CREATE_TIMEOUT_TIME = "GAME_CREATE_TIMEOUT_TIME";
        public static readonly String ARCHIVING_COMMAND= "ARCHIVING_COMMAND";

        /// <summary>
        /// Server setting parameter: "generalHighscoresServerAddress" .
        /// </summary>
        public static readonly String GENERAL_HIGHSCORES_SERVER_ADDRESS = "GENERAL_HIGHSCORES_SERVER_ADDRESS";
        /// <summary>
        /// Server setting parameter: "generalHighscoresServerPort" .
        /// </summary>
        public static readonly String GENERAL_HIGHSCORES_SERVER_PORT = "GENERAL_HIGHSCORES_SERVER_PORT";
        /// <summary>
        /// Server setting parameter: "generalHighscoresServerTelnetPort" .
        /// </summary>
        public static readonly String GENERAL_HIGHSCORES_SERVER_TELNET_PORT = "GENERAL_HIGHSCORES_SERVER_TELNET_PORT";

        public static readonly String TEXT_CATEGORIES = "TEXT_CATEGORIES";
        public static readonly String STATISTICS_NEW_VERSION = "STATISTICS_NEW_VERSION";
        public static readonly String STATISTICS_OLD_VERSION = "STATISTICS_OLD_VERSION";
        public static readonly String STATISTICS_NEW_CONVERT = "STATISTICS_NEW_CONVERT";
        public static readonly String MSG_DEFAULT_EXPIRATION_TIME = "MSG_DEFAULT_EXPIRATION_TIME";
        public static readonly String LIST_OF_SUPPORTED_LANGUAGES = "LIST_OF_SUPPORTED_LANGUAGES";
        public static readonly String GP_BANKACCOUNT = "GP_BANKACCOUNT";
        public static readonly String BANK_FEES_ACCOUNT_GLOBALID = "BANK_FEES_ACCOUNT_GLOBALID";
        public static readonly String BANK_FEES_ACCOUNT_ID = "BANK_FEES_ACCOUNT_ID";
        public static readonly String BANK_FEES_ACCOUNT_TYPE = "BANK_FEES_ACCOUNT_TYPE";
        public static readonly String BANK_REST_ACCOUNT_GLOBALID = "BANK_REST_ACCOUNT_GLOBALID";
        public static readonly String BANK_REST_ACCOUNT_ID = "BANK_REST_ACCOUNT_ID";
        public static readonly String BANK_REST_ACCOUNT_TYPE = "BANK_REST_ACCOUNT_TYPE";
        public static readonly String BANK_PROBLEM_ACCOUNT_GLOBALID = "BANK_PROBLEM_ACCOUNT_GLOBALID";
        public static readonly String BANK_PROBLEM_ACCOUNT_ID = "BANK_PROBLEM_ACCOUNT_ID";
        public static readonly String BANK_PROBLEM_ACCOUNT_TYPE = "BANK_PROBLEM_ACCOUNT_TYPE";
        public static readonly String BANK_GIFT_ACCOUNT_GLOBALID = "BANK_PROBLEM_ACCOUNT_GLOBALID";
        public static readonly String BANK_GIFT_ACCOUNT_ID = "BANK_PROBLEM_ACCOUNT_ID";
        public static readonly String BANK_GIFT_ACCOUNT_TYPE = "BANK_PROBLEM_ACCOUNT_TYPE";
        public static readonly String BANK_MARKET_ACCOUNT_GLOBALID = "BANK_MARKET_ACCOUNT_GLOBALID";
        public static readonly String BANK_MARKET_ACCOUNT_ID = "BANK_MARKET_ACCOUNT_ID";
        public static readonly String BANK_MARKET_ACCOUNT_TYPE = "BANK_MARKET_ACCOUNT_TYPE";
        public static readonly String BANK_PERKS_ACCOUNT_ID = "BANK_PERKS_ACCOUNT_ID";
        public static readonly String GP_FEE = "GP_FEE";
        public static readonly String POINT_RATE_SERIES = "POINT_RATE_SERIES";
        public static readonly String SIMPLE_POINT_RATE_SERIES = "SIMPLE_POINT_RATE_SERIES";
        public static readonly String ATYPE_NORMAL = "ATYPE_NORMAL";
        public static readonly String ATYPE_SAVING = "ATYPE_SAVING";
        public static readonly String ATYPE_PLAY = "ATYPE_PLAY";
        public static readonly String LB_VIP_POINT_RATE = "LB_VIP_POINT_RATE";
        public static readonly String DISABLE_TRANSACTION_WINDOW= "DISABLE_TRANSACTION_WINDOW";
        public static readonly String ENABLE_PERKS = "ENABLE_PERKS";
        public static readonly String LB_DISABLE_PERKS = "LB_DISABLE_PERKS";
        public static readonly String ENABLE_PERKS_FOR_GAMECREATOR = "ENABLE_PERKS_FOR_GAMECREATOR";
        public static readonly bool ENABLE_PERKS_DEFAULT = true;
        public static readonly String LB_PERKS = "LB_PERKS";
        public static readonly String LB_PERKS_DEFAULT_INFO = "LB_PERKS_DEFAULT_INFO";
        public static readonly String LB_TOTAL_EXPRENSES= "LB_TOTAL_EXPRENSES";
        public static readonly String LB_FREE = "LB_FREE";
        public static readonly String SHOW_PERKS_DIALOG_ON_GAME_START = "SHOW_PERKS_DIALOG_ON_GAME_START";
        public static readonly String LB_LIST_ROOM_TITLE = "LB_LIST_ROOM_TITLE";
        public static readonly String BANK_SUPER_BINGO_ACCOUNT_TYPE = "BANK_SUPER_BINGO_ACCOUNT_TYPE";
        public static readonly String BANK_SUPER_BINGO_ACCOUNT_GLOBALIDPREFIX = "BANK_SUPER_BINGO_ACCOUNT_GLOBALIDPREFIX";
        public static readonly String BANK_SUPER_BINGO_ACCOUNT_ID = "BANK_SUPER_BINGO_ACCOUNT_ID";
        public static readonly String BINGO_CARD_PRICE = "BINGO_CARD_PRICE";

        public static readonly String BINGO_AUTOSCRATCH = "BINGO_AUTOSCRATCH";

        public static readonly String BUG_REPORT_MAIL_SMTP_HOST= "BUG_REPORT_MAIL_SMTP_HOST";
        public static readonly String BUG_REPORT_MAIL_FROM = "BUG_REPORT_MAIL_FROM";
        public static readonly String BUG_REPORT_MAIL_TO = "BUG_REPORT_MAIL_TO";
        public static readonly String MSG_STATUS= "MSG_STATUS";
        public static readonly String PERSONAL_STATUS = "PERSONAL_STATUS";
        public static readonly String PAYMENT_TIMEOUT = "PAYMENT_TIMEOUT";
        public static readonly String PRODUCT_URL = "PRODUCT_URL";
        public static readonly String ENABLE_REMOTE_LOGGER = "ENABLE_REMOTE_LOGGER";

        /// <summary>
        /// Server config: FACEBOOK_AUTH_TOKEN.
        /// </summary>
        public static readonly String FACEBOOK_AUTH_TOKEN = "FACEBOOK_AUTH_TOKEN";
        /// <summary>
        /// Server config: IS_FACEBOOK_USER.
        /// </summary>
        public static readonly String IS_FACEBOOK_USER = "IS_FACEBOOK_USER";
        /// <summary>
        /// Message default string: "Add".
        /// </summary>
        public static readonly String LB_ADD = "LB_ADD";

        /// <summary>
        /// Message default string: "LB_ENTER_BUDDY_NAME".
        /// </summary>
        public static readonly String LB_ENTER_BUDDY_NAME = "LB_ENTER_BUDDY_NAME";
        /// <summary>
        /// Message default string: "LB_FACEBOOK_BLOCKED_IN_SETTING".
        /// </summary>
        public static readonly String LB_FACEBOOK_BLOCKED_IN_SETTING = "LB_FACEBOOK_BLOCKED_IN_SETTING";
        /// <summary>
        /// Message default string: "LB_FACEBOOK_LOGIN_FAILED".
        /// </summary>
        public static readonly String LB_FACEBOOK_LOGIN_FAILED = "LB_FACEBOOK_LOGIN_FAILED";
        /// <summary>
        /// Message string: "LB_FACEBOOK_INIT_FAILED_TITLE".
        /// </summary>
        public static readonly String LB_FACEBOOK_INIT_FAILED_TITLE = "LB_FACEBOOK_INIT_FAILED_TITLE";

        /// <summary>
        /// Message string: "LB_FACEBOOK_INIT_FAILED_TEXT".
        /// </summary>
        public static readonly String LB_FACEBOOK_INIT_FAILED_TEXT = "LB_FACEBOOK_INIT_FAILED_TEXT";

        /// <summary>
        /// Message string: "LB_COMMON_RETRY".
        /// </summary>
        public static readonly String LB_COMMON_RETRY = "LB_COMMON_RETRY";

        public static readonly String IOS_UPDATE_URL = "IOS_UPDATE_URL";
        public static readonly String ANDROID_UPDATE_URL = "ANDROID_UPDATE_URL";
        public static readonly String SHOW_UPDATE_DIALOG_IN_LOADING_STATE = "SHOW_UPDATE_DIALOG_IN_LOADING_STATE";
        public static readonly String PLAY_WITHOUT_UPDATE = "PLAY_WITHOUT_UPDATE";
        public static readonly String ENABLE_PERSONALIZE_DIALOG = "ENABLE_PERSONALIZE_DIALOG";
        public static readonly String ENABLE_FACEBOOK_GIFTS = "ENABLE_FACEBOOK_GIFTS";
        public static readonly String ENABLE_FACEBOOK_INVITATION = "ENABLE_FACEBOOK_INVITATION";
        public static readonly String FACEBOOK_SEND_GIFT_PERIOD = "FACEBOOK_SEND_GIFT_PERIOD";
        public static readonly String FACEBOOK_SEND_GIFT_AMOUNT = "FACEBOOK_SEND_GIFT_AMOUNT";
        public static readonly String FACEBOOK_SEND_GIFT_IN_RETURN_AMOUNT = "FACEBOOK_SEND_GIFT_IN_RETURN_AMOUNT";
        public static readonly String FACEBOOK_SEND_GIFT_DIALOG_COOLDOWN= "FACEBOOK_SEND_GIFT_DIALOG_COOLDOWN";
        public static readonly String FACEBOOK_GIFT_HISTORY_MSG = "FACEBOOK_GIFT_HISTORY_MSG";

        public static readonly String USER_CFG_FB_SEND_GIFT_SCREEN_SHOW_TIME= "USER_CFG_FB_SEND_GIFT_SCREEN_SHOW_TIME";
        public static readonly String SKIP_CHOOSE_NAME_FOR_FACEBOOK = "SKIP_CHOOSE_NAME_FOR_FACEBOOK";
        public static readonly String LB_SUPERVIP_UPPERTEXT = "LB_SUPERVIP_UPPERTEXT";
        public static readonly String LB_VIP_UPPERTEXT = "LB_VIP_UPPERTEXT";
        public static readonly String LB_CREDITS = "LB_CREDITS";
        public static readonly String LB_MEMBERSHIP = "LB_MEMBERSHIP";
        public static readonly String LB_BEST_DEAL = "LB_BEST_DEAL";
        public static readonly String LB_MOST_POPULAR = "LB_MOST_POPULAR";

        public static readonly String LB_VIP_INFO_DIALOG_TITLE = "LB_VIP_INFO_DIALOG_TITLE";
        public static readonly String LB_VIP_INFO_DIALOG_VIP_TEXT = "LB_VIP_INFO_DIALOG_VIP_TEXT";
        public static readonly String LB_VIP_INFO_DIALOG_SVIP_TEXT = "LB_VIP_INFO_DIALOG_SVIP_TEXT";
        public static readonly String LB_RATING_DIALOG_TITLE = "LB_RATING_DIALOG_TITLE";
        public static readonly String LB_RATING_DIALOG_TAP_STARS = "LB_RATING_DIALOG_TAP_STARS";
        public static readonly String LB_RATING_DIALOG_THANK_YOU = "LB_RATING_DIALOG_THANK_YOU";
        public static readonly String LB_RATING_DIALOG_TEXT = "LB_RATING_DIALOG_TEXT";
        public static readonly String LB_SEND_FEEDBACK = "LB_SEND_FEEDBACK";
        public static readonly String LB_TOTAL_PLAYERS = "LB_TOTAL_PLAYERS";
        public static readonly String LB_TIME_ELAPSED = "LB_TIME_ELAPSED";
        public static readonly String LOGOUTED = "LOGOUTED";

        /// <summary>
        /// Seq message string: "DisconnectedByForceLoginTitle".
        /// </summary>
        public static readonly String LB_DISCONNECTED_BY_SERVER_TITLE = "LB_DISCONNECTED_BY_FORCE_LOGIN_TITLE";

        /// <summary>
        /// Seq message string: "DisconnectedByForceLoginText"
        /// </summary>
        public static readonly String LB_DISCONNECTED_BY_SERVER_TEXT = "LB_DISCONNECTED_BY_FORCE_LOGIN_TEXT";

        /// <summary>
        /// Seq message string: "TryingToForceLogin"
        /// </summary>
        public static readonly String LB_TRYING_TO_FORCE_LOGIN = "LB_TRYING_TO_FORCE_LOGIN";

        /// <summary>
        /// Server configuration setting: "MinRoomVersion_"
        /// </summary>
        public static readonly String MIN_ROOM_VERSION_ = "MIN_ROOM_VERSION_";

        /// <summary>
        /// Server configuration setting: "MaxRoomVersion_"
        /// </summary>
        public static readonly String MAX_ROOM_VERSION_ = "MAX_ROOM_VERSION_";

        /// <summary>
        /// Message default string: "YOU_FINISHED_".
        /// </summary>
        public static readonly String LB_YOU_FINISHED_ = "LB_YOU_FINISHED_";

        /// <summary>
        /// Message default string: "YOU_FINISHED_1".
        /// </summary>
        public static readonly String LB_YOU_FINISHED_1 = "LB_YOU_FINISHED_1";

        /// <summary>
        /// Message default string: "YOU_FINISHED_2".
        /// </summary>
        public static readonly String LB_YOU_FINISHED_2 = "LB_YOU_FINISHED_2";

        /// <summary>
        /// Message default string: "YOU_FINISHED_3".
        /// </summary>
        public static readonly String LB_YOU_FINISHED_3 = "LB_YOU_FINISHED_3";

        /// <summary>
        /// Message default string: "YOU_FINISHED_4".
        /// </summary>
        public static readonly String LB_YOU_FINISHED_4 = "LB_YOU_FINISHED_4";

        /// <summary>
        /// Message default string: "LB_CHECK_RESULTS" ("Check your results").
        /// </summary>
        public static readonly String LB_CHECK_RESULTS = "LB_CHECK_RESULTS";

        /// <summary>
        /// Keyword: "SORT GAME ITEMS BY PRIORITY".
        /// </summary>
        public static readonly String SORT_GAME_ITEMS_BY_PRIORITY = "SORT_GAME_ITEMS_BY_PRIORITY";

        public static readonly String USER_CFG_OPEN_LONG_GAMES = "USER_CFG_OPEN_LONG_GAMES";
        public static readonly String REAL_TIME_GAME_MAX_NUMBER = "REAL_TIME_GAME_MAX_NUMBER";

        public static readonly String REAL_TIME_GAME_NOTIFICATION_TIME = "REAL_TIME_GAME_NOTIFICATION_TIME";

        public static readonly String LB_ADD_ENERGY_DIALOG_TITLE = "LB_ADD_ENERGY_DIALOG_TITLE";
        public static readonly String LB_OUT_OF_ENERGY_DIALOG_TITLE = "LB_OUT_OF_ENERGY_DIALOG_TITLE";
        public static readonly String LB_OUT_OF_GEMS_DIALOG_TITLE = "LB_OUT_OF_GEMS_DIALOG_TITLE";
        public static readonly String LB_OUT_OF_TOKENS_DIALOG_TITLE = "LB_OUT_OF_TOKENS_DIALOG_TITLE";
        public static readonly String LB_CONVERT_CREDITS_DIALOG_TITLE = "LB_CONVERT_CREDITS_DIALOG_TITLE"; 

        /// <summary>
        /// Message default string: "Friends".
        /// </summary>
        public static readonly String GAME_FRIENDS_TITLE = "GAME_FRIENDS_TITLE";
        /// <summary>
        /// Message default string: "Challenge".
        /// </summary>
        public static readonly String GAME_CHALLENGE_TITLE = "GAME_CHALLENGE_TITLE";
        /// <summary>
        /// Message default string: 
        /// "Play 1 on 1 against players in same room. Winners keep the coins.".
        /// </summary>
        public static readonly String GAME_CHALLENGE_DESCRIPTION = "GAME_CHALLENGE_DESCRIPTION";
        /// <summary>
        /// Message default string: "Play 1 on 1 against your friends. This is the safest mode. You don't take any risks with your coins.".
        /// </summary>
        public static readonly String GAME_FRIENDS_UNAVAILABLE = "GAME_FRIENDS_UNAVAILABLE";

        /// <summary>
        /// Message default string: "Join or create games with members of your Friendslists. Play for free for fun and for real. Your Traditional Multiplayer Gaming habbit. Up to six player. Extra safety for everyone involved.".
        /// </summary>
        public static readonly String GAME_FRIENDS_DESCRIPTION = "GAME_FRIENDS_DESCRIPTION";
        /// <summary>
        /// Message default string: "Create".
        /// </summary>
        public static readonly String GAME_CREATE_BUTTON = "GAME_CREATE_BUTTON";
        /// <summary>
        /// Message default string: "Invite".
        /// </summary>
        public static readonly String GAME_INVITE_BUTTON = "GAME_INVITE_BUTTON";
        /// <summary>
        /// Message default string: "Friends".
        /// </summary>
        public static readonly String GAME_FRIENDS_BUTTON = "GAME_FRIENDS_BUTTON";
        /// <summary>
        /// Message default string: "Players".
        /// </summary>
        public static readonly String GAME_PLAYERS_BUTTON = "GAME_PLAYERS_BUTTON";

        /// <summary>
        /// Client Configuration keyword: "HAPTIC_ENABLE".
        /// </summary>
        public static readonly String HAPTIC_ENABLE = "HAPTIC_ENABLE";
        /// <summary>
        /// Client Configuration keyword: "USER_CFG_HAPTIC_ENABLE".
        /// </summary>
        public static readonly String USER_CFG_HAPTIC_ENABLE = "USER_CFG_HAPTIC_ENABLE";
        /// <summary>
        /// Message default string: "Haptic Feedback".
        /// </summary>
        public static readonly String LB_HAPTIC = "LB_HAPTIC";
        /// <summary>
        /// Message default string: "FRIENDS_ONLINE_IN_BINGO".
        /// </summary>
        public static readonly String FRIENDS_ONLINE_IN_BINGO = "FRIENDS_ONLINE_IN_BINGO";
        /// <summary>
        /// Message default string: "Super Bingo Starts in".
        /// </summary>
        public static readonly String SUPER_BINGO_STARTS_TITLE = "SUPER_BINGO_STARTS_TITLE";
        /// <summary>
        /// Message default string: "Invite Friends".
        /// </summary>
        public static readonly String SUPER_BINGO_UPCOMING_ROOMS = "SUPER_BINGO_UPCOMING_ROOMS";

        public static readonly String ENABLE_ANNOUNCEMENT_SOUNDS = "ENABLE_ANNOUNCEMENT_SOUNDS";

        /// <summary>
        /// Message default string: "Share on Facebook".
        /// </summary>
        public static readonly String LB_SHARE_ON_FACEBOOK = "LB_SHARE_ON_FACEBOOK";
        /// <summary>
        /// Message default string: "Share".
        /// </summary>
        public static readonly String LB_SHARE_ON_FACEBOOK_BTN = "LB_SHARE_ON_FACEBOOK_BTN";
        /// <summary>
        /// Message default string: "Got It".
        /// </summary>
        public static readonly String LB_GOT_IT = "LB_GOT_IT";
        public static readonly String ENABLE_FB_EXPLICIT_SHARE = "ENABLE_FB_EXPLICIT_SHARE";
        /// <summary>
        /// Message default string: "Congratulations!\nYou win 800 coins.\n\nShare with the game on Facebook?".
        /// </summary>
        public static readonly String LB_FB_SHARE_MESSAGE_TIP = "LB_FB_SHARE_MESSAGE_TIP";
        public static readonly String SALE_ACTIVE = "SALE_ACTIVE";
        public static readonly String LB_TIMER_NOTATION_DAY = "LB_TIMER_NOTATION_DAY";
        public static readonly String LB_TIMER_NOTATION_HOUR = "LB_TIMER_NOTATION_HOUR";
        public static readonly String LB_TIMER_NOTATION_MIN = "LB_TIMER_NOTATION_MIN";
        public static readonly String LB_TIMER_NOTATION_SEC = "LB_TIMER_NOTATION_SEC";

        public static readonly String SNAP_SCROLL_TIME_FACTOR = "SNAP_SCROLL_TIME_FACTOR";

        public static readonly String LB_NO_FRIENDS = "LB_NO_FRIENDS";

        /// <summary>
        /// Message default string: "QuickChatMeesageTimeToShowMsec".
        /// </summary>
        public static readonly String QUICK_CHAT_MESSAGE_TIME_TO_SHOW_MSEC = "QUICK_CHAT_MESSAGE_TIME_TO_SHOW_MSEC";
        /// <summary>
        /// Server setting key: "maxIngameGesturesCount".
        /// </summary>
        public static readonly String GESTURE_MAX_QUEUE_COUNT = "GESTURE_MAX_QUEUE_COUNT";
        /// <summary>
        /// Server setting key: "ingameGesturesTimeToShow".
        /// </summary>
        public static readonly String GESTURE_TIME_TO_SHOW_INGAME_MSEC = "GESTURE_TIME_TO_SHOW_INGAME_MSEC";
        /// <summary>
        /// Server setting key: "gesturesTimeframeLimitMsec".
        /// </summary>
        public static readonly String GESTURE_TIMEFRAME_TIME_LIMIT_MSEC = "GESTURE_TIMEFRAME_TIME_LIMIT_MSEC";
        /// <summary>
        /// Server setting key: "gesturesTimeframeCountLimit".
        /// </summary>
        public static readonly String GESTURE_TIMEFRAME_COUNT_LIMIT = "GESTURE_TIMEFRAME_COUNT_LIMIT";
        /// <summary>
        /// Client configuration keyword: "enableGameChatHistory".
        /// </summary>
        public static readonly String ENABLE_GAME_CHAT_HISTORY = "ENABLE_GAME_CHAT_HISTORY";
        /// <summary>
        /// Client configuration keyword: "gameChannelIsReadonlyAfterXDays".
        /// </summary>
        public static readonly String GAME_CHANNEL_IS_READONLY_AFTER_X_DAYS = "GAME_CHANNEL_IS_READONLY_AFTER_X_DAYS";

        /// <summary>
        /// Client Configuration keyword: "textSegmentFontSizePortrait".
        /// </summary>
        public static readonly String TEXT_SEGMENT_FONT_SIZE_PORTRAIT = "TEXT_SEGMENT_FONT_SIZE_PORTRAIT";

        /// <summary>
        /// Client Configuration keyword: "userCfgFirstTimeChat".
        /// </summary>
        public static readonly String USER_CFG_STATS_FIRST_TIME_CHAT = "USER_CFG_STATS_FIRST_TIME_CHAT";

        /// <summary>
        /// Client Configuration keyword: "userCfgFirstTimeMakeFriend".
        /// </summary>
        public static readonly String USER_CFG_STATS_FIRST_TIME_MAKE_FRIEND = "USER_CFG_STATS_FIRST_TIME_MAKE_FRIEND";

        /// <summary>
        /// Client configuration keyword: "enableConfirmationTimer".
        /// </summary>
        public static readonly String ENABLE_CONFIRMATION_TIMER = "ENABLE_CONFIRMATION_TIMER";
        /// <summary>
        /// Client configuration key name: "joinConfirmationTime".
        /// </summary>
        public static readonly String JOIN_CONFIRMATION_TIME = "JOIN_CONFIRMATION_TIME";
        /// <summary>
        /// Message default string: "LB_JOIN_CONFIRMATION".
        /// </summary>
        public static readonly String LB_JOIN_CONFIRMATION = "LB_CONFIRMATION_TIME";

        /// <summary>
        /// Client configuration keyword: "SELMEREN_API_URL".
        /// </summary>
        public static readonly String SELMEREN_API_URL = "SELMEREN_API_URL"; 
        /// <summary>
        /// Client configuration keyword: "SELMEREN_API_URL_POSTFIX".
        /// </summary>
        public static readonly String SELMEREN_API_URL_POSTFIX = "SELMEREN_API_URL_POSTFIX"; 
        /// <summary>
        /// Client configuration keyword: "SELMEREN_API_ACCESS_TOKEN".
        /// </summary>
        public static readonly String SELMEREN_API_ACCESS_TOKEN = "SELMEREN_API_ACCESS_TOKEN";

        /// <summary>
        /// Message default string: "YouHaveReachedLevelX".
        /// </summary>
        public static readonly String LB_YOU_HAVE_REACHED_LEVEL_X = "LB_YOU_HAVE_REACHED_LEVEL_X"; 
        /// <summary>
        /// Message default string: "YouHaveReachedLevelX".
        /// </summary>
        public static readonly String LB_LEVEL_X = "LB_LEVEL_X"; 
        /// <summary>
        /// Message default string: "YouBeatPlayerN".
        /// </summary>
        public static readonly String LB_YOU_BEAT_PLAYER_N = "LB_YOU_BEAT_PLAYER_N";

        /// <summary>
        /// Message key: "SecondPlayer".
        /// </summary>
        public static readonly String LB_1ST = "LB_1ST"; 
        /// <summary>
        /// Message default string: "SecondPlayer".
        /// </summary>
        public static readonly String LB_2ND = "LB_2ND"; 

        /// <summary>
        /// Message default string: "Liked_to_buy".
        /// </summary>
        public static readonly String LB_WANT_TO_BUY = "LB_WANT_TO_BUY"; 
        /// <summary>
        /// Message default string: "CUP_SHOP".
        /// </summary>
        public static readonly String LB_CUP_SHOP = "LB_CUP_SHOP"; 
        /// <summary>
        /// Message default string: "DICE_SHOP".
        /// </summary>
        public static readonly String LB_DICE_SHOP = "LB_DICE_SHOP";
       public static readonly String LB_WATCH_AD = "LB_WATCH_AD";
        public static readonly String LB_FREE_COINS_DIALOG_TITLE = "LB_FREE_COINS_DIALOG_TITLE";
        public static readonly String LB_FREE_COINS_TEXT = "LB_FREE_COINS_TEXT";
        public static readonly String LB_FREE_COINS_SUB_TITLE= "LB_FREE_COINS_SUB_TITLE";
        public static readonly String LB_FREE_COINS_BTN = "LB_FREE_COINS_BTN";

        public static readonly String LB_FEEDBACK_DIALOG_TITLE= "LB_FEEDBACK_DIALOG_TITLE";
        public static readonly String LB_FEEDBACK_DIALOG_SUBTITLE= "LB_FEEDBACK_DIALOG_SUBTITLE";
        public static readonly String FEEDBACK_EMAIL_SUBJECT = "FEEDBACK_EMAIL_SUBJECT";
        public static readonly String FEEDBACK_EMAIL_ADDRESS_IOS = "FEEDBACK_EMAIL_ADDRESS_IOS";
        public static readonly String FEEDBACK_EMAIL_ADDRESS_ANDROID = "FEEDBACK_EMAIL_ADDRESS_ANDROID";

        public static readonly String LB_FEEDBACK_THANK_YOU= "LB_FEEDBACK_THANK_YOU";
        public static readonly String LB_FEEDBACK_GREETINGS = "LB_FEEDBACK_GREETINGS";

        public static readonly String LB_REGISTER_TO_ACTIVATE_GIFT="LB_REGISTER_TO_ACTIVATE_GIFT";
        public static readonly String LB_SWITCH_ROOM = "LB_SWITCH_ROOM";
        public static readonly String LB_LOADING= "LB_LOADING";
        public static readonly String LB_SEARCH = "LB_SEARCH";
    }
}
