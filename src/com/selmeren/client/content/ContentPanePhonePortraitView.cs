/*
 * Portrait phone view whose SetChat places the chat inside chatPanel and starts it hidden, so the
 * chat appears only when SetChatVisible(true) is called later.
 */
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content
{
	public class ContentPanePhonePortraitView : ContentPanePhoneView
	{
		public ContentPanePhonePortraitView()
		{
			
		}

		public static ContentPanePhonePortraitView Create()
		{
			return Create<ContentPanePhonePortraitView>();
		}

		public override void SetChat(gui.ugui.RectTransformPanel chat)
		{
			chatPanel.RectTransform.AddChild(chat.RectTransform);
			SetChatVisible(false);
		}
	}
}
