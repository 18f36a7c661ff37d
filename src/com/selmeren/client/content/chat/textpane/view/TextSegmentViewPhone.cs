/*
 * Builds a new Text object on every read of Label, taking font style, colour and tag-stripped text
 * from the presenter.
 */
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.textpane.view
{
	public class TextSegmentViewPhone : AbstractSegmentViewPhone
	{
		protected readonly TextSegment presenter;

		public TextSegmentViewPhone(TextSegment presenter)
		{
			this.presenter = presenter;
		}

		public override object Label
		{
			get 
			{
				Text text = GameObjectUtils.CreateWithComponent<Text>(presenter.GetType().Name);
				text.rectTransform.pivot = Pivot2.TopLeft;
				text.font = FontManager.Instance.MyriadProRegular;                
				// Tablets get 14, phones in portrait the configured portrait size, and phones in
				// landscape 24.
				text.fontSize = (ScreenUtils.IsTablet())? 14 : (Env.GetClient().IsPortrait ? Env.GetInt(DefaultKeySet.TEXT_SEGMENT_FONT_SIZE_PORTRAIT) : 24);
				text.alignment = TextAnchor.MiddleLeft;
				// Bold is only switched on here, never off, so a non-bold segment keeps the
				// default style.
				if (presenter.bold) 
				{
					text.fontStyle = FontStyle.Bold;
				}
				text.rectTransform.sizeDelta = new Vector2(100000, 100);
				text.color = presenter.color;
				text.text = UIUtils.StripTagsCharArray(presenter.text);
				return text;
			}
		}
	}
}
