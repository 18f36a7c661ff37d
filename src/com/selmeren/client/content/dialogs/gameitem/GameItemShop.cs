namespace com.selmeren.client.content.dialogs.gameitem {
	using System.Collections.Generic;
	using System;
	using com.selmeren.client.content.dialogs.wallet;
	using com.selmeren.client.content.dialogs.energy.inventory.data;
	using com.selmeren.client.data;
	using com.selmeren.client.gui;
	using com.selmeren.client.content.dialogs.energy.inventory.data.view;
	using com.selmeren.client.gui.scripts;
	using com.selmeren.nio;
	using com.selmeren.client;
	using com.selmeren.client.gui.ugui;
	using TMPro;
	using UnityEngine;
	using UnityEngine.Events;
	using com.selmeren.util;

	/// <summary>
	/// Game item shop - The presenter for shop dialog
	/// </summary>
	public class GameItemShop {

		/// <summary>
		/// Message id sent to the server to equip an inventory item
		/// </summary>
		private const short MSG_EQUIP_INVENTORY_ITEM = 718;

		/// <summary>
		/// Dialog view
		/// </summary>
		private GameItemShopView view;

		/// <summary>
		/// List of shopItems displayed in the shop
		/// </summary>
		private List<ShopItem> shopItems;

		/// <summary>
		/// Types of items that have already been created
		/// </summary>
		private List<GameItem.Type> types;

		/// <summary>
		/// Current type of item to be displayed
		/// </summary>
		protected GameItem.Type current;

		/// <summary>
		/// Item that is active when user enters the shop
		/// </summary>
		protected int activeItemIdOnShow;

		/// <summary>
		/// Constructor
		/// </summary>
		public GameItemShop () {
			// The view is initialised before the lists exist; init must not call back into the
			// shop during construction.
			view = createView ();
			view.init (this);
			types = new List<GameItem.Type> ();
			shopItems = new List<ShopItem> ();
		}

		/// <summary>
		/// Create specific view of dialog.
		/// Override this method if you want to use your own default prefab
		/// </summary>
		/// <returns>The view.</returns>
		protected virtual GameItemShopView createView() {
			return GameItemShopView.Create<GameItemShopView>();
		}

		/// <summary>
		/// Creates the shop items.
		/// </summary>
		/// <param name="type">Type of items being created</param>
		/// <param name="iconPrefix">item icon prefix</param>
		private void createShopItems (GameItem.Type type, string iconPrefix, int size = 8) {
			List<GameItemInfo> list = new List<GameItemInfo> ();
			foreach (GameItem item in Env.GetCollections().getItemsByType(type)) {
				list.Add(GameItemInfo.getGameItemInfo(item));
			}
			// The setting is read each time a type is first built, so changing it later does not
			// reorder types already created.
			if(Env.GetBoolean(DefaultKeySet.SORT_GAME_ITEMS_BY_PRIORITY,false)){
				list.Sort(GameItemInfo.prioritySorting);	
			}else{
				list.Sort(GameItemInfo.defaultSorting);	
			}
			// Views are created for every item of the type at once, not per page; the size
			// argument is not used here.
			for (int i = 0; i < list.Count; i++) {
				shopItems.Add(createShopItem(this, type, iconPrefix));
				shopItems[shopItems.Count - 1].setItem(list[i]);
			}
		}

		/// <summary>
		/// Creates a specific shopItems instance
		/// Override this method if you want to use your own default ShopItem extensions
		/// </summary>
		/// <returns>The shopItem.</returns>
		/// <param name="shop">Shop.</param>
		/// <param name="type">Type.</param>
		/// <param name="iconPrefix">Icon prefix.</param>
		protected virtual ShopItem createShopItem(GameItemShop shop, GameItem.Type type, string iconPrefix) {
			return new ShopItem (this, type, iconPrefix);
		}

		/// <summary>
		/// Shows a list of items of the specified type.
		/// </summary>
		/// <param name="title">Title of section</param>
		/// <param name="type">Type of items</param>
		/// <param name="iconPrefix">item icon prefix</param>
		/// <param name="size">amount of items displayed per page</param>  
		public void show(string title, GameItem.Type type, string iconPrefix, int size = 8) {
			// Each type is built only once per shop; items added to collections later are not
			// picked up by this path.
			bool created = !types.Contains(type);
			if(created) {
				createShopItems(type, iconPrefix, size);
				types.Add(type);
			}
			bool resetPage = false;
			// Switching type removes the previous type's item views from their pages and lays out
			// the new type's views from scratch.
			if(current != type || created) {
				view.setTitle(title);
				view.clear();

				int count = 0;
				foreach(ShopItem item in shopItems) {
					if(item.getType() == current && current != type) {
						item.getView().transform.Remove();
					} else if(item.getType() == type) {
						// Item index is 1-based for the page check. Row is (count / (size/2)) % 2:
						// with size 8, items 0-3 go to row 0, 4-7 to row 1, 8-11 to row 0 of the
						// next page. size must be at least 2 or the division throws.
						view.addItem(item.getView(), count + 1, size, (count / (size / 2)) % 2);
						count++;
					}
				}
				resetPage = true;
				current = type;
			}

			// Finds the page of the active item among this type's items; with none active it stays
			// on page 0. E.g. active item at position 10 with size 8 gives page 1.
			int index = 0;
			int j = 0;
			foreach(ShopItem item in shopItems) {
				if(item.getType() == type) {
					GameItemInfo i = item.getItem();
					if(i != null && i.active) {
						index = j / size;
						break;
					}
					j++;
				}
			}

			// view.show selects page 0 first, so the page computed above must be applied after it.
			view.show(resetPage);
			view.selectCurrentPage(index, false);
			// Recorded after showing so it reflects the active item at the moment the shop opened.
			activeItemIdOnShow = Env.GetCollections().getActiveItemId(current);
		}

		/// <summary>
		/// Hide this instance.
		/// </summary>
		public virtual void hide() {
			view.hide();
		}

		/// <summary>
		/// Sets the item active. And sends a message to the server to save this item as active.
		/// </summary>
		/// <param name="item">item to be set as active</param>
		public void setActive(GameItemInfo item) {
			// The server is told first and the local collection updated immediately, without
			// waiting for a reply.
			Env.GetClient().addMsg(new Msg.Int(MSG_EQUIP_INVENTORY_ITEM, item.gameItem.id));
			Env.GetCollections().activateItem(item.gameItem.id);
			foreach(ShopItem i in shopItems) {
				GameItemInfo info = i.getItem();
				// Refreshes the previously active item and the newly chosen one so both borders
				// and modes change; info is null only if the item was never set, and then is
				// skipped unless item itself is null.
				if((info != null && info.active) || info == item) {
					i.setItem(GameItemInfo.getGameItemInfo(info.gameItem));
				}
			}
		}

		/// <summary>
		/// Selects shopItem by index. Used after current index have been bought
		/// </summary>
		/// <param name="index">Index of the item to select</param>
		public void select(int index) {
			// Clamps to the last item; an empty list gives index -1 and throws.
			index = Math.Min(index, shopItems.Count - 1);
			setActive(shopItems[index].getItem());
		}

		/// <summary>
		/// Destroy this instance.
		/// Remove items and views from memory
		/// </summary>
		public GameItemShop Destroy() {
			view.Dispose ();
			foreach(ShopItem item in shopItems) {
				item.Destroy();
			}
			shopItems.Clear();
			// Returns null so callers can clear their reference in one assignment.
			return null;
		}
	}
}
