/*
 * Chat segment for a link to an item, holding its type, id and icon for the view. Its string form
 * is the tag "[LINK=type:id]", so type "a" and id "7" give "[LINK=a:7]".
 */
using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.textpane
{
	public class ItemLinkSegment : Segment
	{
		internal readonly string type;
		internal readonly string id;
		internal readonly object icon;

		public ItemLinkSegment(string type, string id, object icon)
		{
			this.type = type;
			this.id = id;
			this.icon = icon;
		}
		
		protected override ISegmentView CreateView()
		{
			return new ItemLinkSegmentViewPhone(this);
		}
		
		
		public override object getLabel()
		{
			return this.view.Label;
		}

		public override string ToString()
		{
			return "[LINK=" + type + ":" + id + "]";
		}
	}
}
