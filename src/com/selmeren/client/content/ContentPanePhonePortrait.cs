/*
 * Portrait phone pane: after the phone setup, creates a HybridChat, stores it in the inherited
 * hybridChat field and hands it to the chat's irc.
 */
using UnityEngine;

namespace com.selmeren.client.content
{
	public class ContentPanePhonePortrait : ContentPanePhone
	{
		public ContentPanePhonePortrait(bool enableGameChat, bool showTopBar) : base(enableGameChat, showTopBar)
		{
			chat.irc.setHybridChat(hybridChat = new chat.HybridChat());
		}

		protected override ContentPaneView CreateView()
		{
			return ContentPanePhonePortraitView.Create();
		}
	}
}
