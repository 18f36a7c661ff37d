/*
 * Chat text segment for a player name; a click on any name other than the user's own, compared
 * with EqualsIgnoreCase, opens the player popup.
 */
using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;

using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.chat.textpane
{
	public class PlayerSegment : TextSegment
	{
		public PlayerSegment(string text, Color color, bool bold, TextPane textPane) : base(text, color, bold, textPane)
		{
		}
		
		protected override ISegmentView CreateView()
		{
			return new PlayerSegmentViewPhone(this);
		}
		
		
		public override object getLabel()
		{
			return this.view.Label;
		}
	
		/** Handle click event on player name in lobby chat. */

		public void OnPlayerNameClick(Point locationOnScreen)
		{
			if (!text.EqualsIgnoreCase(Env.GetMe().getName()))
			{
				// The clicked name is saved under the popup target key before the text pane is
				// asked to show the popup at the click location.
				Env.Put(DefaultKeySet.USER_POPUP_TARGET, text);

				textPane.ShowPlayerNamePopup(locationOnScreen);
			}
		}
	}
}
