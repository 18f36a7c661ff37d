namespace com.selmeren.client.content.dialogs.gameitem {
	using System;
	using com.selmeren.client.gui;
	using com.selmeren.client.content.dialogs.energy.inventory.data.view;
	using com.selmeren.client.data;
	using com.selmeren.client.content.dialogs.energy.inventory.data;
	using com.selmeren.client.content.dialogs.wallet;
	using TMPro;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.EventSystems;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.client;
	using com.selmeren.nio;
	using UnityEngine.UI;
	using com.selmeren.util;


	/// <summary>
	/// Shop dialog item.
	/// Defines the common operations and behaviors of items in the in-game store, such as purchasing, buying, etc.
	/// </summary>
	public class ShopItem {

		/// <summary>
		/// Message id sent to the server to buy a game item
		/// </summary>
		private const short MSG_BUY_GAME_ITEM = 715;

		/// <summary>
		/// Reference to the view defining the client-side representation of the item
		/// </summary>
		/// <returns>view</returns>
		private ShopItemView view;
		/// <summary>
		/// Gets an item defining the server-side representation of the item
		/// </summary>
		/// <returns>item</returns>
		private GameItemInfo item;
		/// <summary>
		/// The inventory store the item is displayed in
		/// </summary>
		private GameItemShop shop;
		/// <summary>
		/// Type of item
		/// </summary>
		private GameItem.Type type;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="shop">The inventory store this item is displayed in</param>
		/// <param name="type">This item's type</param>
		/// <param name="iconPrefix">Icon prefix for the itme's icon image</param>
		public ShopItem(GameItemShop shop, GameItem.Type type, string iconPrefix) {
			this.shop = shop;
			this.type = type;
			this.view = createView(type);
			this.view.init(this, iconPrefix);
			// Subscribed for the object's lifetime; Destroy unsubscribes, so the handler
			// does not run after the view is destroyed.
			Env.GetCollections().gameItemAddedEvent += gameItemAdded;
		}

		/// <summary>
		/// Creates the view for the item. Override this method to customize the view, behavior, etc
		/// </summary>
		/// <returns>A view instance for the item</returns>
		/// <param name="type">Type of the item the view is being created for</param>
		protected virtual ShopItemView createView(GameItem.Type type) {
			return ShopItemView.Create<ShopItemView>(type);
		}

		/// <summary>
		/// Gets the type of this shopItem.
		/// </summary>
		/// <returns>The type.</returns>
		public GameItem.Type getType() {
			return this.type;
		}

		/// <summary>
		/// Gets the view of this shopItem.
		/// </summary>
		/// <returns>The view.</returns>
		public ShopItemView getView() {
			return view;
		}

		/// <summary>
		/// gameItemAdded event callback. This is called when an item is successfully purchased and added to a user's object collection on the server
		/// </summary>
		/// <param name="changedId">The item's server-side id value</param>
		private void gameItemAdded(int changedId) {
			// Reacts only to the id of this entry; all entries receive every added-item event.
			if(item != null && changedId == item.gameItem.id) {
				view.selectMode(item.gameItem.accountRequirement);
				if(item.active) {
					setItem(item);
				} else {
					// A newly bought item that is not active is equipped straight away through the
					// shop.
					shop.setActive(item);
				}
			}
		}

		/// <summary>
		/// Sets the item.
		/// </summary>
		/// <param name="item">gameItem instance</param>
		public void setItem(GameItemInfo item) {
			// Bit 8 of accountRequirement marks a sale item; bit 4 an event item, bit 1 requires
			// VIP options and bit 2 requires SVIP, which admins also pass.
			bool vip = (item.gameItem.accountRequirement & 8) > 0;
			this.item = item;

			if(item.active) {
				view.activeMode();
			} else if(item.levelReq) {
				view.lockedMode();
			} else if(item.needToBuy) {
				view.buyMode(item.gameItem.price, vip);
			} else {
				view.selectMode(item.gameItem.accountRequirement);
			}

			// Membership borders and locks apply only to items that are locked, must be bought,
			// are free, or are on sale; owned non-free items always get the normal border.
			if(item.levelReq || item.needToBuy || item.gameItem.price == 0 || vip) {
				if(item.gameItem.accountRequirement > 0) {
					if(vip) {
						// Combined bits: 9 needs VIP options, 10 needs SVIP or admin; failing
						// either locks the item as VIP-only.
						if(((item.gameItem.accountRequirement & 1) > 0 && !Env.GetMe().hasVipOptions()) ||
							((item.gameItem.accountRequirement & 2) > 0 && !Env.GetMe().isSVip() && !Env.GetMe().isAdmin())) {
							view.vipOnlyMode();
							view.showSaleBorder(false);
						} else {
							view.showSaleBorder(item.active);
						}
					} else if((item.gameItem.accountRequirement & 4) > 0) {
						if(((item.gameItem.accountRequirement & 1) > 0 && !Env.GetMe().hasVipOptions()) ||
							((item.gameItem.accountRequirement & 2) > 0 && !Env.GetMe().isSVip() && !Env.GetMe().isAdmin())) {
							view.vipOnlyMode();
							view.showEventBorder(false);
						} else {
							view.showEventBorder(item.active);
						}
					} else if((item.gameItem.accountRequirement & 1) > 0 && !Env.GetMe().hasVipOptions()
						|| (item.gameItem.accountRequirement & 2) > 0 && !Env.GetMe().isSVip() && !Env.GetMe().isAdmin()) {
						view.vipOnlyMode();
						view.showVIPBorder((item.gameItem.accountRequirement & 2) > 0);
					} else {
						view.showNormaBorder(item.active, true, (item.gameItem.accountRequirement & 2) > 0);
					}
				} else {
					view.showNormaBorder(item.active, !(item.gameItem.accountRequirement == 0), (item.gameItem.accountRequirement & 2) > 0);
				}
			} else {
				view.showNormaBorder(item.active, !(item.gameItem.accountRequirement == 0), (item.gameItem.accountRequirement & 2) > 0);
			}

			// The localized key is built from LB_ plus the item name, so each item name needs a
			// matching key.
			view.setName(Env.GetString(DefaultKeySet.LB_ + item.gameItem.name));
			view.setIcon(item.gameItem.id, Env.GetMe());
		}

		/// <summary>
		/// Sets the item to not be visible
		/// </summary>
		/// <param name="visible">If set to <c>true</c> visible.</param>
		public void setVisible(bool visible) {
			view.setVisible(visible);
		}

		/// <summary>
		/// Buy this item as represented by the instance item (gameItem)
		/// </summary>
		public void buy() {

			// Only the two listed types get a name; any other type leaves the prompt's name empty.
			string itemName = string.Empty;
			if(type == GameItem.Type.renranexCup){
				itemName = Env.GetString(DefaultKeySet.LB_CUP_SHOP);
			}
			if(type == GameItem.Type.royaldiceDice){
				itemName = Env.GetString(DefaultKeySet.LB_DICE_SHOP);
			}

			string text = Env.GetString(DefaultKeySet.LB_WANT_TO_BUY).
				Replace("<item_name>", itemName.ToLower()).Replace("<coins>",
					UIUtils.moneyToString(item.gameItem.price, false));
			// Only the first button gets an action; Cancel just closes the panel.
			new OverlayPanel(Env.GetString(string.Empty),
				text, new string[] { Env.GetString(DefaultKeySet.LB_BUY), Env.GetString(DefaultKeySet.LB_CANCEL) }, null, 300, new int[] { 0, 2 }, new Action[] { () => { PurchaseItem(); } }).showPanel(true);
		}

		private void PurchaseItem(){
			// Re-reads the price from collections at confirm time, since the panel may stay open a
			// while.
			if(item != null && Env.GetCollections().getItem(item.gameItem.id) != null) {
				// A balance that would go below zero opens the coin wallet instead; exact balance
				// is allowed.
				if(Env.GetMe().getBalance() - Env.GetCollections().getItem(item.gameItem.id).price < 0) {
					Env.GetClient().ShowWalletDialog(true, true, WalletDialog.dialogs.COINS);
				} else {
					Env.GetClient().addMsg(new Msg.Int(MSG_BUY_GAME_ITEM, item.gameItem.id));
				}
			}
		}

		/// <summary>
		/// Selects this item, that is, set this item as the active one for it's type
		/// </summary>
		public void select() {
			shop.setActive(item);
		}

		/// <summary>
		/// Buy VIP using the same workflow as any normal VIP buying
		/// </summary>
		public void buyVIP() {
			Env.GetClient().ShowWalletDialog(false, true, WalletDialog.dialogs.MEMBERSHIP);
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <returns>The item.</returns>
		public GameItemInfo getItem() {
			return item;
		}

		/// <summary>
		/// Destroy this instance.
		/// </summary>
		public void Destroy() {
			Env.GetCollections().gameItemAddedEvent -= gameItemAdded;
			UnityEngine.Object.Destroy(view.gameObject);
		}
	}
}
