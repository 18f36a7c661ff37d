/*
 * Declares two popup option enums; an unset field of either type takes its first member.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui {
	public enum AnimationType {
		MOVE_FROM_BOTTOM,
		MOVE_FROM_TOP
	}
		
	public enum PopupLocatiopn {
		SCREEN_BOTTOM_CENTER,
		SCREEN_CENTER_CENTER,
		SCREEN_TOP_CENTER
	}
}
