/*
 * Hybrid variant of the phone text pane: it turns off the content size fitter, zeroes the top
 * padding after base layout setup, doubles the base padding and reports IsHybrid as true.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.textpane.view
{
	public sealed class TextPaneViewPhoneHybrid : TextPaneViewPhone
	{
		public TextPaneViewPhoneHybrid() : base()
		{
		}

		protected override bool UseContentSizeFitter()
		{
			return false;
		}

		protected override void InitLayout(VerticalLayoutGroup layout)
		{
			base.InitLayout(layout);
			layout.padding.top = 0;
		}

		protected override int GetPadding()
		{
			return 2 * base.GetPadding();
		}

		public override bool IsHybrid()
		{
			return true;
		}
	}
}
