/*
 * Loads shop item views from prefabs: renranexCup items use the cup prefab path and every other
 * item type uses the dice prefab path.
 */
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.client.content.dialogs.gameitem;

namespace games.renranex.client.content.dialogs.gameitem
{
	internal class YAShopItemView : ShopItemView
	{
		public YAShopItemView() 
		{
		}

		public static YAShopItemView Create(GameItem.Type type)
		{
			var view = com.selmeren.client.Env.GetPrefab2<YAShopItemView>(type == GameItem.Type.renranexCup ? "Shop/CupShopItemView" : "Shop/DiceShopItemView");
			return view;
		}
	}
}
