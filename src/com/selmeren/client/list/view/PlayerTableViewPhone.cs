
/*
 * Phone layout of the player list, which picks a row prefab for each item and is created from the
 * PlayerList prefab.
 */
using UnityEngine;

namespace com.selmeren.client.list.view {
	
	public class PlayerTableViewPhone : CachedScrollListView, IPlayerTableView {
		public override string GetItemPrefabPath (object item)
		{
			// The three separator objects are matched by reference and use the empty separator
			// prefab, while every other item gets a player row.
			if (item == GetPresenter<PlayerTable>().IngameSeparator || item == GetPresenter<PlayerTable>().InlobbySeparator || item == GetPresenter<PlayerTable>().SnoopersSeparator) {
				return "PlayerList/emptySeparator";
			}
			return  "PlayerList/player_row";
		}

		public static PlayerTableViewPhone Create ()
		{
			var view = Env.GetPrefab2<PlayerTableViewPhone>("PlayerList/PlayerList");
			return view;
		}

		/// <summary>
		/// The body is empty, so this view does not show a player count.
		/// </summary>
		public void SetPlayersNumber(int playerNumber) {
		}
	}
}
