namespace com.selmeren.client.content.dialogs.gameitem {
	using System.Collections.Generic;
	using System;
	using com.selmeren.client.data;
	using com.selmeren.util;
	using com.selmeren.client.gui.scripts;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.client.gui;

	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	using DG.Tweening;
	using UnityEngine.Events;

	/// <summary>
	/// Shop unity dialog view.
	/// This is a view of the dialog extension Game Item Shop. It defines the unity view elements and associated behaviors
	/// </summary>
	public class GameItemShopView : InternalDialog3D {
		/// <summary>
		/// Title of the shop section
		/// </summary>
		[SerializeField]
		private TextMeshProUGUI title;
		/// <summary>
		/// Scrollable
		/// </summary>
		[SerializeField]
		private SnapScroll scroller;
		/// <summary>
		/// Left Scroll button
		/// </summary>
		[SerializeField]
		private Button leftButton;
		/// <summary>
		/// Right scroll button
		/// </summary>
		[SerializeField]
		private Button rightButton;
		/// <summary>
		/// Button to close this entire dialog
		/// </summary>
		[SerializeField]
		private Button close;
		/// <summary>
		/// Rect transform container for next/previous buttons
		/// </summary>
		[SerializeField]
		private RectTransform pagesContainer;

		/// <summary>
		/// List of holders for each page of shop items
		/// </summary>
		private List<RectTransform> screens;
		/// <summary>
		/// List of each page next/previous buttons
		/// </summary>
		private List<Button> pages;
		private int currentPage;

		/// <summary>
		/// Creates the view.
		/// </summary>
		/// <returns>view</returns>
		/// <typeparam name="T">Generic subclass of GameItemShopView</typeparam>
		public static GameItemShopView Create<T>() where T : GameItemShopView {
			T view = Env.GetPrefab2<T>("Shop/GameItemShopView");
			return view;
		}

		/// <summary>
		/// Initializes shop dialog
		/// </summary>
		/// <param name="controller">must be instance of GameItemShop</param>
		public void init(GameItemShop controller) { 
			screens = new List<RectTransform>();
			pages = new List<Button>();

			close.onClick.AddListener(controller.hide);
			// The scroller's screen changes feed back into page selection; selectCurrentPage
			// ignores an unchanged index, which stops the loop.
			scroller.OnScreenChanged += delegate(int index) {
				selectCurrentPage (index);
			};
		}

		/// <summary>
		/// Sets the title of the shop section.
		/// </summary>
		/// <param name="title">Section title</param>
		public void setTitle(string title) {
			this.title.text = title;
		}

		/// <summary>
		/// Removes all items from the shop.
		/// </summary>
		public void clear() {
			// Screens are only dropped from the list, not destroyed; their item views are detached
			// by the shop before this.
			screens.Clear();
			foreach(Button page in pages) {
				UnityEngine.Object.Destroy(page.gameObject);
			}
			pages.Clear();
		}

		/// <summary>
		/// Adds the item to the shop.
		/// </summary>
		/// <param name="item">instance of ShopItemView</param>
		/// <param name="itemIndex">index of the item</param>
		/// <param name="pageSize">amount of items that will be displayed per page</param>
		/// <param name="layerIndex">the horizontal container group the item should be put in</param>
		public void addItem(ShopItemView item, int itemIndex, int pageSize, int layerIndex) {
			RectTransform screen;
			// A new page starts at itemIndex 1, 9, 17... for page size 8, so itemIndex must be
			// 1-based.
			if(itemIndex % pageSize == 1) {
				screen = Env.GetPrefab2<RectTransform>("Shop/item_shop_holder");
				screens.Add(screen);
				// Captured in a local so each page button keeps its own index rather than the
				// final count.
				int localIndex = screens.Count - 1;
				Button page = Env.GetPrefab2<Button>("Shop/button_page");
				page.onClick.AddListener(delegate {
					selectCurrentPage(localIndex);
				});
				pagesContainer.AddChild(page.GetComponent<RectTransform>());
				pages.Add(page);
			} else {
				screen = screens[screens.Count - 1];
			}
			Transform row = screen.GetChild(layerIndex);
			item.RectTransform.SetParent(row, false);
		}

		/// <summary>
		/// Selects the current page.
		/// Selects page according to the index and updates the view
		/// </summary>
		/// <param name="index">Index of the page to be selected</param>
		/// <param name="forceSelect">if true select even if current page is the same (update each page button appearance)</param>
		public void selectCurrentPage(int index, bool forceSelect = false) {
			// The upper bound allows index equal to pages.Count, one past the last page.
			if(index >= 0 && index <= pages.Count) {
				if(currentPage != index || forceSelect) {
					currentPage = index;

					leftButton.interactable = currentPage > 0;
					// Right is enabled only when a further page exists.
					rightButton.interactable = currentPage + 1 < pages.Count;

					for(int i = 0; i < pages.Count; i++) {
						pages[i].GetComponent<MultiImage>().SetSpriteName((i == index)?"dot_filled":"dot_empty");
					}
					scroller.SetCurrentScreen(currentPage);
				}
			}
		}

		/// <summary>
		/// Adds the scroll pages to the scroll view and checks horizontal scroller to be visible if there are more the one pages
		/// </summary>
		/// <param name="reset">If set to <c>true</c> reset.</param>
		public void show(bool reset) {
			if(reset) {
				// Screens are re-added only on reset, that is only when the item type changed.
				scroller.ClearScreenHolder();
				foreach(RectTransform screen in screens) {
					scroller.AddScreenHolder(screen);
				}
			}
			leftButton.SetVisible(pages.Count > 1);
			rightButton.SetVisible(pages.Count > 1);
			// Forces the first page and refreshes every page dot even when already on page 0.
			selectCurrentPage(0, true);
			Show();
		}

		/// <summary>
		/// Hide shop view
		/// </summary>
		public void hide() {
			Hide();
		}
	}
}
