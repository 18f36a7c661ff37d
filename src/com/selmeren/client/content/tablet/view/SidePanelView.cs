/*
 * Builds the right-side tablet panel from prefabs and switches between its tab contents. Create
 * loads the root prefab, raises its canvas sorting and copies the presenter's tab names. Init then
 * adds the content container and a tab strip whose toggles are looked up by those names. Each
 * toggle's listener shows only the content stored at its own index, so AddTab, which fills the
 * array Init sizes, must run after Create.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.client.content.tablet.view{
	public sealed class SidePanelView : RectTransformPanel{
		private const int CHAT_TAB_INDEX = 0;
		private const int PLAYER_LIST_TAB_INDEX = 1;
		private const int FRIEND_LIST_TAB_INDEX = 2;
		private const int BALL_OVERVIEW_TAB_INDEX = 3;

		private const string FRIEND_REQUESTS_BADGE_PATH = "toggle_friendslist/badge/text";

		/// <summary>
		/// Tabs names.
		/// </summary>
		private string[] tabNames;

		/// <summary>
		/// Holder transform.
		/// </summary>
		private RectTransform container;

		/// <summary>
		/// Tabs holders.
		/// </summary>
		private RectTransform[] tabs;

		/// <summary>
		/// Tab buttons.
		/// </summary>
		private Toggle[] tabButtons;

		private TextMeshProUGUI friendRequestsBadge;

		public static SidePanelView Create(SidePanel presenter){
			SidePanelView view = Env.GetPrefab2<SidePanelView>("holder_rightside");

			Canvas canvas = view.GetComponent<Canvas>();
			canvas.overrideSorting = true;
			// With override sorting and order 1100, this canvas draws above canvases with a lower
			// sorting order.
			canvas.sortingOrder = 1100;

			view.tabNames = presenter.GetTabNames().ToArray();

			view.Init(view.RectTransform);
			return view;
		}

		public void AddPlayerInfoPanel(RectTransformPanel view){
			RectTransform.AddChild(view.RectTransform);
			// uGUI renders earlier siblings first, so the added panel sits behind the root's
			// existing children.
			view.RectTransform.SetAsFirstSibling();
		}

		public void AddRoomInfoPanel(RectTransformPanel view){
			container.AddChild(view.RectTransform);
			view.RectTransform.SetAsFirstSibling();
		}

		public void AddTab(int index, RectTransform view){
			// Only the chat tab starts selected, and every other content starts hidden until its
			// toggle is turned on.
			if(index == CHAT_TAB_INDEX){
				tabButtons[index].isOn = true;
			} else{
				view.SetVisible(false);
			}

			view.SetParent(container, false);
			tabs[index] = view;
		}

		private void Init(RectTransform viewTransform){

			viewTransform.AddChild(container = Env.GetPrefab2<RectTransform>("panel/panel_hud"));

			tabs = new RectTransform[tabNames.Length];
			tabButtons = new Toggle[tabNames.Length];

			RectTransform panelTab = Env.GetPrefab2<RectTransform>("panel/panel_tab");

			friendRequestsBadge = panelTab.gameObject.GetChild<TextMeshProUGUI>(FRIEND_REQUESTS_BADGE_PATH);

			container.AddChild(panelTab);
			for(int i = 0; i < tabNames.Length; i++){
				string name = tabNames[i];
				// All iterations share the for-loop variable, so each listener captures its own
				// copy of the index.
				int currentIndex = i;
				tabButtons[i] = panelTab.gameObject.GetChild<Toggle>(name);
				tabButtons[i].onValueChanged.AddListener((value) => {
					// The listener acts only when this toggle turns on, and turning a toggle off
					// changes nothing. Slots that AddTab has not filled yet are still null and are
					// skipped.
					if(tabButtons[currentIndex].isOn){
						for(int j = 0; j < tabs.Length; j++){
							if(tabs[j] != null){
								tabs[j].SetVisible(j == currentIndex);
							}
						}
					}
				});
			}
		}

		/// <summary>
		/// Show the specified tab.
		/// </summary>
		/// <param name="index">Tab index.</param>
		public void ShowTab(int index){
			tabButtons[index].isOn = true;
		}
		public TextMeshProUGUI GetFriendRequestsBadge()
		{
			return friendRequestsBadge;
		}
	}
}
