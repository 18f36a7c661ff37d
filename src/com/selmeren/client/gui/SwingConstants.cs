/*
 * CENTER is 0, so an unset field of this type reads as CENTER.
 */
using UnityEngine;

namespace com.selmeren.client.gui {
													public enum SwingConstants {
		CENTER, TOP, LEFT, BOTTOM, RIGHT
	}
}
