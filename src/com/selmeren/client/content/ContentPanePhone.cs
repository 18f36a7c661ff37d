/*
 * Phone layout of the content pane. Its constructor runs after the base constructor, so chat and
 * the tables already exist; it places the chat view in the phone view and wraps the buddy and
 * player tables in their own dialogs. ShowChat tells ChatVisibilityChanged listeners true, runs a
 * half-second haptic effect in a coroutine and makes the chat visible. HideChat only hides the
 * chat; listeners receive false from HideChatAnimationStarted instead.
 */
using System.Collections;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.phone;
using UnityEngine;

namespace com.selmeren.client.content
{
	
	public class ContentPanePhone : ContentPane
	{
		
		public delegate void ChatVisibilityChangedHandler(bool visible);
		
		public event ChatVisibilityChangedHandler ChatVisibilityChanged;
		
		private readonly FriendsListDialog friendListDialog;
		private readonly PlayerListDialog playerListDialog;
		
		public ContentPanePhone(bool enableGameChat, bool showTopBar) : base(enableGameChat, showTopBar)
		{
			View.SetChat(chat.GetView<ChatViewPhone>());
			
			friendListDialog = new FriendsListDialog(buddyTable);
			playerListDialog = new PlayerListDialog(playerTable.View);
		}
		
		protected override ContentPaneView CreateView()
		{
			return ContentPanePhoneView.Create();
		}

		public void ShowChat()
		{
			if (ChatVisibilityChanged != null)
			{
				ChatVisibilityChanged(true);
			}

			Env.StartCoroutine(HapticCoroutine());

			View.SetChatVisible(true);
			chat.UpdateTitle();
		}

		/// <summary>
		/// Starts the chat's haptic effect, waits 0.5 seconds inside the coroutine started by
		/// ShowChat, then stops the effect.
		/// </summary>
		IEnumerator HapticCoroutine() {
			chat.closeChatStartHapticEffect();
			yield return new WaitForSeconds(0.5f);
			chat.closeChatStopHapticEffect();
		}

		public void HideChat()
		{
			View.SetChatVisible(false);
			chat.UpdateTitle();
		}

		public void HideChatAnimationStarted()
		{
			if (ChatVisibilityChanged != null)
			{
				ChatVisibilityChanged(false);
			}
		}

		public void ShowFriendsList()
		{
			friendListDialog.Show();
		}

		public void ShowPlayersList()
		{
			playerListDialog.Show();
		}
		
		public void HidePlayersList()
		{
			playerListDialog.Hide();
		}
		
		public void ShowAddBuddyErrorMessage(string message)
		{
			friendListDialog.friendSearchingDialog.ShowAddBuddyErrorMessage(message);
		}
	}

}
