/*
 * Chat text segment for a web link that, when clicked and the chat links setting is on (off by
 * default), opens the text in a new browser window through JavaScript.
 */
using System;

using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util;
using com.selmeren.util.support;
using Color = com.selmeren.util.support.Color;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.chat.textpane
{

	public class HyperlinkSegment : TextSegment
	{
		public HyperlinkSegment(string text, Color color, bool bold, TextPane textPane) : base(text, color, bold, textPane)
		{
		}
		
		protected override ISegmentView CreateView()
		{
			return new HyperlinkSegmentViewPhone(this);
		}
		
		
		public override object getLabel()
		{
			return this.view.Label;
		}
	
		public void OnHyperlinkClick()
		{
			if (Env.GetBoolean(com.selmeren.client.data.DefaultKeySet.CHAT_LINKS_ON, false))
			{
				string link = text;

				if (!link.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !link.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
					link = "http://" + link;

				Logger.debug("open link: " + text);
				// Backslashes are doubled before single quotes are escaped so the link stays one
				// single-quoted script string.
				Application.ExternalEval("window.open('" + link.Replace("\\", "\\\\").Replace("'", "\\'") + "','')");
			}
		}
	}
}
