
/*
 * Tablet layout of the player list, which picks a prefab for each row and shows a player count in
 * a text component that is supplied from outside after creation.
 */
using TMPro;

using UnityEngine;

namespace com.selmeren.client.list.view {
	public class PlayerTableViewTablet : CachedScrollListView, IPlayerTableView {
		/// <summary>
		/// Null until SetPlayersCountComponent is called.
		/// </summary>
		private TextMeshProUGUI playersCountComponent;

		public override string GetItemPrefabPath (object item)
		{
			if (item == GetPresenter<PlayerTable>().IngameSeparator || item == GetPresenter<PlayerTable>().InlobbySeparator || item == GetPresenter<PlayerTable>().SnoopersSeparator) {
				return "PlayerList/emptySeparator";
			}
			// Non-separator items use the tablet list_player prefab.
			return  "panel/list_player";
		}

		public static PlayerTableViewTablet Create ()
		{
			var view = Env.GetPrefab2<PlayerTableViewTablet>("panel/panel_playerlist");
			return view;
		}

		public void SetPlayersNumber(int playerNumber) {
			// Updates are ignored until a component has been supplied.
			if (playersCountComponent != null) {
				playersCountComponent.text = playerNumber.ToString();
			}
		}

		public void SetPlayersCountComponent(TextMeshProUGUI playersCountComponent) {
			this.playersCountComponent = playersCountComponent;
		}
	}
}
