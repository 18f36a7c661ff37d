/*
 * Shop entry that keeps the base item behaviour and only replaces the view factory, so each entry
 * gets a YAShopItemView for its type.
 */
using com.selmeren.client.content.dialogs.gameitem;

using com.selmeren.client.content.dialogs.energy.inventory.data;

namespace games.renranex.client.content.dialogs.gameitem
{
	public class YAShopItem : ShopItem
	{
			public YAShopItem(GameItemShop shop, GameItem.Type type, string iconPrefix) : base(shop, type, iconPrefix)
			{
			}

			protected override ShopItemView createView(GameItem.Type type)
			{
				return YAShopItemView.Create(type);
			}

	}
}
