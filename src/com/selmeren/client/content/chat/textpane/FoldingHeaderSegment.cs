/*
 * Chat segment for a collapsible header that holds extra lines as object arrays of text, color and
 * bold flag, and draws no view of its own. Users with VIP options always get the real content. For
 * others, the first header opened sets a global flag in setOpen and remembers it, and from then on
 * every other header hands out a single placeholder message instead.
 */
using System.Text;
using System.Collections.Generic;

using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util;
using com.selmeren.util.support;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.chat.textpane
{
	public class FoldingHeaderSegment : Segment
	{
		private readonly string text;
		private bool open;
		private readonly Color color;
		private readonly bool bold;
		private readonly long id;
		private readonly LinkedList<object[]> content = new LinkedList<object[]>();
		private bool notVipFirstUsed = false;
		private readonly LinkedList<object[]> nonVipContent = new LinkedList<object[]>();
		readonly TextPane textPane;

		public FoldingHeaderSegment(string text, Color color, bool bold, long id, TextPane textPane)
		{
			this.text = text;
			this.color = color;
			this.bold = bold;
			this.id = id;
			this.textPane = textPane;

			// Placeholder line shown to non-VIP users in place of the content, in black and not
			// bold.
			nonVipContent.AddLast(new object[]{Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_NON_VIP_FOLDING_MSG), Color.black, false});
		}

		public override object getLabel()
		{
			return null;
		}
		
		protected override ISegmentView CreateView()
		{
			return null;
		}

		public override string ToString()
		{
			return text;
		}

		public LinkedList<object[]> getContent()
		{
			if (Env.GetMe().hasVipOptions())
				return this.content;

			//always show content once in the chat
			if (Env.GetBoolean(com.selmeren.client.data.DefaultKeySet.NON_VIP_FOLDING_USED, false))
			{
				if (notVipFirstUsed)
					return this.content;
				else
					return nonVipContent;
			}

			return this.content;
		}
				
		/** Test if the header is open. */

		public bool isOpen()
		{
			return open;
		}

		public void setOpen(bool open)
		{
			this.open = open;

			// Only the first open without VIP options sets the flag, so only that header keeps
			// showing its real content afterwards.
			if (!Env.GetMe().hasVipOptions() && !Env.GetBoolean(com.selmeren.client.data.DefaultKeySet.NON_VIP_FOLDING_USED, false))
			{
				Env.Put(com.selmeren.client.data.DefaultKeySet.NON_VIP_FOLDING_USED, true);
				notVipFirstUsed = true;
			}
		}
		
		public long getId()
		{
			return id;
		}
		
		public void addContent(LinkedList<object[]> c)
		{
			// Items are appended by reference after existing ones; nothing is deduplicated.
			foreach (var o in c)
			{
				this.content.AddLast(o);
			}
		}
	}
}
