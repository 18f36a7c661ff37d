/*
 * Chat segment showing an icon such as a smile, carrying its id, icon object, tint color and
 * whether it animates for the view to draw. Its string form is the icon id, so paragraph text
 * keeps the id where the picture stands.
 */
using UnityEngine;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.util.support;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.chat.textpane
{
	public class IconSegment : Segment
	{
		internal readonly string iconId;
		internal readonly object icon;
		internal readonly Color color;
		private readonly TextPane textPane;
		internal readonly bool animated;

		public IconSegment(string iconId, object icon, Color color, TextPane textPane, bool animated = false)
		{
			this.iconId = iconId;
			this.icon = icon;
			this.color = color;
			this.textPane = textPane;
			this.animated = animated;
		}
		
		
		protected override ISegmentView CreateView()
		{
			return new IconSegmentViewPhone(this);
		}
		
		
		public override object getLabel()
		{
			return this.view.Label;
		}
		
		public override string ToString()
		{
			return iconId;
		}
	}
}
