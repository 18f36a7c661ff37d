/*
 * Shared base for chat views. It holds the inspector-assigned header, tab strip, scroll area and
 * input field, plus the Chat presenter that subclasses set. It switches which text pane is shown,
 * enables, disables and selects tabs, and reports tab selection to the presenter. Subclasses
 * supply the private message panel, the input field, the status icon and any layout or status
 * panel behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

using com.selmeren.client.data;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.view
{
	public abstract class ChatViewBase : RectTransformPanel 
	{	
		[SerializeField]
		private HeaderViewBase header;			
		
		[SerializeField]
        protected TabsViewBase tabs;

		[SerializeField]
		protected ScrollRect scroll;

		[SerializeField]
		protected InputField inputField;
        
		/// <summary>
		/// Must be set before setTextPane runs or a tab listener fires, since both read it.
		/// </summary>
		protected Chat presenter;

		public abstract PrivateMsgPanelView getPrivateMsgPanel ();
        public abstract InputField getTextInput ();
        public abstract void SetStatusIcon (string spriteName);

        public virtual void UpdateLayout()
		{}
        
		public virtual void HideStatusPanel()
		{}
		
		public void SetHeaderVisible(bool visible) {
			header.SetVisible(visible);
		}
		
		public virtual void setTextPane(TextPane text)
		{
			// Hides every text pane in the scroll, inactive ones included, by setting alpha to 0
			// rather than deactivating it; each pane needs a CanvasGroup.
			TextPaneViewPhone[] texts = scroll.GetComponentsInChildren<TextPaneViewPhone>(true);
			foreach(TextPaneViewPhone t in texts) {
				t.GetComponent<CanvasGroup>().alpha=0;
			}
			text.GetView<TextPaneViewPhone>().gameObject.GetComponent<CanvasGroup>().alpha=1;
			text.SetSize(presenter.TEXT_AREA.width, presenter.TEXT_AREA.height);
			// The chosen pane becomes the ScrollRect content, is parented under the scroll pinned
			// to the top and stretched horizontally, and then AutoScrollDown is reinitialized for
			// it.
			scroll.content = text.GetView<TextPaneViewPhone>().RectTransform;					
			scroll.GetComponent<RectTransform>().AddChildAndReset(scroll.content, AnchorVertical.Top, AnchorHorizontal.Stretch);					
			scroll.GetComponent<AutoScrollDown>().ReInit();
		}

        public void showLangWarningScreen(String text)
		{}

		public void hideLangWarningScreen() {}
		
		public void highlightTab(int index, bool active, int unreadMsg) {}
		
		public void addTab(int index, string icon) 
		{			
			// Index must lie within the toggles array; a null slot makes the call do nothing.
			if (tabs.toggles[index] != null)
			{
				tabs.toggles[index].interactable=true;
				tabs.toggles[index].group = tabs.group;			
				tabs.icons[index].SetSpriteName(icon);
				tabs.icons[index].SetNativeSize();
			
				// Tab 0 is also made visible and selected as soon as it is added.
				if (index == 0) 
				{
					tabs.toggles[index].SetVisible(true);
					selectTab(index);
				}
			
				addEventListener(index);
			}
		}
		
		public void removeTab(int index) 
		{
			if (tabs.toggles[index] != null)
			{
				tabs.toggles[index].interactable=false;
				tabs.toggles[index].group = null;
				// Removing tab 3 shows a locked icon and moves selection to tab 2 if tab 3 was on;
				// removing tab 0 hides it.
				if (index == 3)
				{
					tabs.icons[index].SetSpriteName("icon_vip_locked_smallextra");
					tabs.icons[index].SetNativeSize();
					if (tabs.toggles[index].isOn)
						selectTab(2);
				}
				if (index == 0)
					tabs.toggles[index].SetVisible(false);
			}
		}
		
		public void selectTab(int index) 
		{
			// Setting a toggle on fires the listener from addEventListener, so selecting a tab
			// also informs the presenter.
			for (int i=0; i < tabs.toggles.Length; i++)
			{
				if (tabs.toggles[i] != null)
					tabs.toggles[i].isOn = (i == index);
			}
		}

		private void addEventListener(int tab) 
		{			
			// Acts only on the switch to on: it passes the tab and whether the input lies inside
			// the toggle's rect, then calls closePrivateChat.
			tabs.toggles[tab].onValueChanged.AddListener((isOn) =>{
				if (isOn){					
					presenter.setSelectedTab(tab, UIUtils.IsInputInsideRect(tabs.toggles[tab].transform as RectTransform));  
					presenter.closePrivateChat();	
				}
			});			
		}
		
		public void SetTitle(string title) 
		{
			header.title.text = title;
		}
		
		/// <summary>
		/// Unchecked cast: throws InvalidCastException if the assigned header is a different
		/// subtype.
		/// </summary>
		protected T GetHeaderOfType<T>() where T : HeaderViewBase
		{
			return (T)header;
		}
	}
}
