/*
 * Swaps in YAShopItem entries, and on hide reports a selection to the tracker only when current's
 * active item id differs from activeItemIdOnShow.
 */
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.client.content.dialogs.gameitem;

using com.selmeren.client.data.tracking.aws;
using com.selmeren.util;

namespace games.renranex.client.content.dialogs.gameitem
{
	internal class YAGameItemShop : GameItemShop
	{
		public YAGameItemShop()
		{
		}

		protected override ShopItem createShopItem(GameItemShop shop, GameItem.Type type, string iconPrefix)
		{
			return new YAShopItem(shop, type, iconPrefix);
		}

		public override void hide()
		{
			base.hide();
			var aType = com.selmeren.client.Env.GetCollections().getActiveItemId(current);
			// An unchanged choice sends no tracking event.
			if (activeItemIdOnShow != aType)
			{
				TrackerAWS.InventorySelect(current, aType);
			}
		}
	}
}
