/*
 * Row view for one player in the tablet player list, with an action menu that expands the row.
 * Clicking the menu button collapses any other visible row's open menu, toggles this row's menu
 * and asks the list to refresh its visible rows. The row's height is set through its LayoutElement
 * by switching minHeight between menuOffHeight and menuOnHeight, and each change is passed to the
 * list's UpdateItemPrototype. The action buttons forward to the IPlayerTable presenter, and
 * UpdateInfo chooses which of them are visible for the current player.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.util;

using System.Linq;

using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view {
	public class PlayerTableItemViewTablet : PlayerTableItemView {
		[SerializeField]
		private GameObject menu;
		[SerializeField]
		private Button menuButton;
		[SerializeField]
		private int menuOffHeight;
		[SerializeField]
		private int menuOnHeight;
		[SerializeField]
		public Button profile;
		[SerializeField]
		public Button addBuddy;
		[SerializeField]
		public Button removeBuddy;
		[SerializeField]
		public Button ignore;
		[SerializeField]
		public Button unIgnore;
		[SerializeField]
		public Button chat;

		protected LayoutElement layout;

		public bool IsMenuShowed {
			get;
			set;
		}

		protected CachedScrollListView parent;

		public override void Init (object item, CachedScrollListView parent)
		{
			// Stored for the menu handlers, UpdateInfo and hideMenu, which all reach the list
			// through this field.
			this.parent = parent;
			base.Init(item, parent);
			layout = GetComponent<LayoutElement>();
			menuButton.onClick.AddListener(()=>{
				// Works on a list copy of the visible rows while it collapses the other open
				// menus.
				var items = parent.VisibleRowViews.ToList();
				for (int i = 0; i < items.Count; i++) {
					var item_view = items[i].Value as PlayerTableItemViewTablet;
					if (item_view != null && item_view != this && item_view.IsMenuShowed) {
						item_view.hideMenu();
					}
				}
				// showMenu toggles the menu, so clicking the button of a row whose menu is already
				// open closes it.
				showMenu();
				parent.UpdateVisibleRows();
			});

			IPlayerTable presenter = parent.GetPresenter<CachedScrollList>() as IPlayerTable;
			profile.onClick.AddListener(()=>{
				// The handlers read the player field at click time, so a row reused for another
				// item acts on the player it shows now.
				presenter.ShowPlayerProfile(player);
			});

			// The player's own row shows no friend, ignore or chat actions; UpdateInfo hides those
			// buttons for it, so the listeners are added for every row.
			{
				// friends
				addBuddy.onClick.AddListener(()=>{
					presenter.ToggleBuddy(player);
				});
				removeBuddy.onClick.AddListener(()=>{
					presenter.ToggleBuddy(player);
				});
				ignore.onClick.AddListener(()=>{
					presenter.ToggleIgnore(player);
				});
				unIgnore.onClick.AddListener(()=>{
					presenter.ToggleIgnore(player);
				});
				chat.onClick.AddListener(()=>{
					presenter.StartChat(player);
				});
			}
		}

		public override void UpdateInfo (object item)
		{
			base.UpdateInfo(item);
			if (player != null) {
				// Buddies do not show a coin count.
				playerCoins.gameObject.SetActive(!player.isBuddy());
				if (player == Env.GetMe()) {
					addBuddy.SetVisible(false);
					removeBuddy.SetVisible(false);
					ignore.SetVisible(false);
					unIgnore.SetVisible(false);
					chat.SetVisible(false);
				} else {
					chat.SetVisible(true);
					var controller = parent.GetPresenter<CachedScrollList>() as IPlayerTable;
					// Both buddy buttons call ToggleBuddy, and only one of them is visible at a
					// time, chosen from the presenter's state.
					if (controller.IsCurrentBuddyNull(player)) {
						addBuddy.SetVisible(true);
						removeBuddy.SetVisible(false);
					} else {
						addBuddy.SetVisible(false);
						removeBuddy.SetVisible(true);
					}
					if (controller.IsIgnoring(player)) {
						unIgnore.SetVisible(true);
						ignore.SetVisible(false);
					} else {
						unIgnore.SetVisible(false);
						ignore.SetVisible(true);
					}
				}
			}
		}

		private void hideMenu() {
			menu.SetActive(false);
			// The menu is hidden in every case, but the height is only reset and reported when a
			// player is set.
			if (layout != null && player != null) {
				layout.minHeight = menuOffHeight;
				parent.UpdateItemPrototype(player, this);
			}
			IsMenuShowed = menu.activeSelf;
		}

		private void showMenu() {
			menu.SetActive(!menu.activeSelf);
			if (layout != null) {
				// Flips the height: a row at menuOffHeight goes to menuOnHeight, and any other
				// value, including menuOnHeight, goes back to menuOffHeight.
				layout.minHeight = (layout.minHeight != menuOffHeight ? menuOffHeight : menuOnHeight);
				parent.UpdateItemPrototype(player, this);
			}
			IsMenuShowed = menu.activeSelf;
		}

		public override void Reset ()
		{
			base.Reset();
			// Collapses the menu so that a recycled row starts closed.
			hideMenu();
		}

	}
}
