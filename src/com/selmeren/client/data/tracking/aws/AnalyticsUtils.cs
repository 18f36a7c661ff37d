/*
 * Declares four enums and no logic: A and M are internal and have lower-case members, while Evt
 * and EvtLoc are public; no member sets a value, so each counts from 0 in declaration order.
 */
using UnityEngine;
using com.selmeren.client.gui;
using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.view;

namespace com.selmeren.client.data.tracking.aws {
/// <summary>
/// Because the members are lower case, ToString gives names such as user_id exactly as written.
/// </summary>
enum A {

	user_id,
	location,
	gesture,

	room_id,
	room_language,
	item_id,
	target_screen,
	initial_screen,
	game_type,
	gsid,
	target_userid

}

/// <summary>
/// CLOSE is 0 and SHOP is 4, so inserting a member before SHOP shifts SHOP and every later value.
/// </summary>
public enum Evt {
	CLOSE,
	SWITCH_SCREEN,
	ACCEPT,
	CANCEL,
	SHOP,
	PLAYER_PROFILE,
	FRIEND_LIST,
	ROUND_STARTED,
	ROUND_ENDED,
	ROLL_PRESSED,
	SCORE_SUBMITTED,
	GPCHAT,
	LEAVE_GAME,
	TOGGLE_SOUND,
	NORMAL,
	TRIPLE,
	PARTY,
	INVENTORY_CUPS,
	INVENTORY_DICE,
	MAINMENU,
	ROOMLIST,
	GIFT_CLAIM,
	PLAYERLIST,
	STATUS,
	CREATE_GAME_START,
	CREATE_GAME_CANCEL,
	JOIN_GAME,
	JOIN_GAME_CANCEL,
	SNOOP_GAME_START,
	SNOOP_GAME_END,
	CREATE_GAME,
	TOGGLE_RUNNING_GAMES_ON,
	TOGGLE_RUNNING_GAMES_OFF,
	SELECT_CUP,
	SELECT_DICE,
	SELECT_ITEM,
	PURCHASE_SUCCEEDED,
	PURCHASE_FAILED,
	OUT_OF_COINS,
	NO_MEMBER,
	OPEN_PRIVATE_CHAT,
	JOIN_ROOM,
	REGION,
	REGION_SELECT,
	START_SEARCH,
	SFO_CANCELLED,
	SEND_MESSAGE,
	TOGGLE_FRIEND,
	TOGGLE_IGNORE,
	DELETE_CHAT,
	SWITCH_CHAT,
	PIGGY_BANK,
	CHANGE_AVATAR,
	CHANGE_PM,
	DECLINE,
	ADD_FRIEND,
	RATE,
	SEND_FEEDBACK,
	DONT_SEND_FEEDBACK,
	WAIT,
	START,
	END,
	START_ROUND,
	WAITING_MENU,
	MESSAGING_OPEN_THREAD,
	MESSAGING_CLOSE_THREAD,
	TABLE_CREATE_LEAVE
}

/// <summary>
/// Shares names such as SHOP and GPCHAT with Evt but not their values: EvtLoc.SHOP is 6, while
/// Evt.SHOP is 4.
/// </summary>
public enum EvtLoc {
	SWIPE_MENU,
	INGAME,
	INGAME_MENU,
	MAIN_SCREEN,
	LOBBY,
	INVENTORY,
	SHOP,
	PLAYERLIST,
	ROOM_LIST,
	CREATE_GAME,
	GPCHAT,
	PRIVATE_CHAT,
	PLAYER_PROFILE,
	FRIEND_LIST,
	FEEDBACK_DIALOG,
	SUGGESTED_GAME_DIALOG,
	VIDEO_ADVERTISEMENT,
	WAITING_SCREEN,
	WAITING_MENU
}

enum M {
	first_time,
	mute,
	level,
	balance,
	room_participants,
	stake,
	ingame,
	current_score,
	rolls_left,
	score_submitted
}

}
