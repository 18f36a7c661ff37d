/*
 * Phone chat panel loaded from the Chat/chat prefab. Create binds the presenter and runs Init,
 * which wires the close, send, status and player-list buttons and a header toggle that slides the
 * status panel in and out. The status panel's y position depends on whether the private message
 * header is visible. Closing notifies the content pane, plays the close animation with haptics for
 * half a second, then hides the status panel and the chat.
 */
using com.selmeren.client.gui.unity;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.content.chat.textpane.view;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using com.selmeren.client.gui;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using UnityEngine.Events;

namespace com.selmeren.client.content.chat.view
{
	public class ChatViewPhone : ChatViewBase
	{	
		/// <summary>
		/// Status panel y while the private message header is visible; STATUS_PANEL_Y_TOP is used
		/// when it is hidden.
		/// </summary>
		private const int STATUS_PANEL_Y_LOW = -143;
		
		private const int STATUS_PANEL_Y_TOP = -57;
		
		[SerializeField]
		private StatusPanelViewPhone statusPanel;
		
		[SerializeField]
		private Button closeChat;
		
		[SerializeField]
		private Button chat;

		[SerializeField]
		private PrivateMsgPanelView privateHeaderPanel;


		[SerializeField]
		private RectTransform privateChatOverlay;
		
		public static ChatViewBase Create(Chat presenter)
		{
			ChatViewPhone view = Env.GetPrefab2("Chat/chat", false).GetComponent<ChatViewPhone>();
			// Set before Init, because Init builds a delegate from presenter.sendText and would
			// throw on a null presenter.
			view.presenter = presenter;
			view.Init();
			if (Env.GetClient().IsPortrait)
			{
				view.getPrivateMsgPanel().OnVisiblePrivatePanel += (visible)=> {
					// In portrait only: offsetMax y of -86 lowers the scroll's top edge while the
					// private panel is visible, and 0 restores it.
					view.scroll.GetComponent<RectTransform>().offsetMax = new Vector2(0, (!visible) ? 0 : -86);
				};
			}
			return view;
		}
		
		public override PrivateMsgPanelView getPrivateMsgPanel ()
		{
			return privateHeaderPanel;
		}
		
		public override InputField getTextInput ()
		{
			return inputField;
		}
		
		public override void UpdateLayout()
		{
			AdjustStatusPanelPos();
		}
		
		public override void setTextPane(TextPane text)
		{
			base.setTextPane(text);
			// A newly shown pane hides the private chat overlay and re-enables the header toggle.
			privateChatOverlay.SetVisible(false);
			GetHeaderOfType<HeaderViewPhone>().Button.interactable = true;
		}

        public override void SetStatusIcon(string spriteName)
        {
			// The status icon is the child named icon on the status button.
			MultiImage bola = statusPanel.status.GetChild<MultiImage>("icon");
			bola.SetSpriteName(spriteName);
        }
        
        private void Init ()
		{			
			closeChat.onClick.AddListener(Hide);
			// The back hot key also triggers the close button.
			closeChat.AddBackHotKeyToButton(false, KeyBinder.ExecuteSetting.ENABLED);			
			
			// Every toggle change repositions and shows the panel; the animator flag is true when
			// the toggle is off, so the panel plays its disappear state.
			GetHeaderOfType<HeaderViewPhone>().Button.onValueChanged.AddListener((bool value)=>
			{
				AdjustStatusPanelPos();
				statusPanel.SetVisible(true);
				statusPanel.GetComponentInChildren<Animator>().SetBool("statuspaneldissapear", !GetHeaderOfType<HeaderViewPhone>().Button.isOn);
			});
			
			chat.onClick.AddListener(presenter.sendText);
			// The status and player-list buttons both switch the header toggle off and play the
			// disappear animation before acting and logging their tracking event.
			statusPanel.status.onClick.AddListener( () => {				
				GetHeaderOfType<HeaderViewPhone>().Button.isOn = false;
				statusPanel.GetComponentInChildren<Animator>().SetBool("statuspaneldissapear", true);
				presenter.ChangePlayerStatus();
				TrackerAWS.ChatEvent(Evt.STATUS);
			});
			statusPanel.playerList.onClick.AddListener( () => {				
				GetHeaderOfType<HeaderViewPhone>().Button.isOn = false;
				statusPanel.GetComponentInChildren<Animator>().SetBool("statuspaneldissapear", true);
				Env.GetClient().GetContentPane<ContentPanePhone>().ShowPlayersList();
				TrackerAWS.ChatEvent(Evt.PLAYERLIST);
			});
			// Both start hidden until a private chat or the status toggle shows them.
			privateHeaderPanel.SetVisible(false);
			privateChatOverlay.SetVisible(false);
		}
		
		private void AdjustStatusPanelPos()
		{
			RectTransform statusPanelTr = statusPanel.transform as RectTransform;
			// E.g. with the private header hidden the panel goes to y -57; with it shown, to y
			// -143.
			statusPanelTr.anchoredPosition = (!privateHeaderPanel.IsVisible()) ? new Vector2(statusPanelTr.anchoredPosition.x, STATUS_PANEL_Y_TOP):  new Vector2(statusPanelTr.anchoredPosition.x, STATUS_PANEL_Y_LOW);
		}
		
		/// <summary>
		/// The content pane is told the hide has started before the animation coroutine runs.
		/// </summary>
		private void Hide()
		{
			Env.GetClient().GetContentPane<ContentPanePhone>().HideChatAnimationStarted();
			StartCoroutine(HideCoroutine());
			TrackerAWS.ChatEvent(Evt.CLOSE);
		}
		
		private IEnumerator HideCoroutine()
		{
			GetComponent<Animator>().SetInteger("chat_animation_trigger", 100);
			presenter.closeChatStartHapticEffect();
			// Haptics run for the half-second close animation; only after it does the chat
			// actually hide.
			yield return new WaitForSeconds(0.50f);
			presenter.closeChatStopHapticEffect();
			HideStatusPanel();
			Env.GetClient().GetContentPane<ContentPanePhone>().HideChat();
		}			

		public override void HideStatusPanel()
		{
			// Switching the toggle off fires its listener, which shows the panel again, so
			// SetVisible(false) must come after it.
			GetHeaderOfType<HeaderViewPhone>().Button.isOn = false;
			statusPanel.SetVisible(false);	
		}


		/// <summary>
		/// Passes the finished pop-up animation on to the presenter.
		/// </summary>
		public void OnChatPopUpAnimationCompleted()
		{
			presenter.ChatPopUpAnimationCompleted();			
		}
	}
}
