/*
 * Row view for a separator entry in the player list that shows the separator item's name.
 */
using selmeren.client.list.view;
using com.selmeren.client.data.player;

using TMPro;

using UnityEngine;

namespace com.selmeren.client.list.view {
	public class PlayerTableSeparator : CachedScrollListItemView {
		[SerializeField]
		private TextMeshProUGUI text;

		public override void UpdateInfo (object item)
		{
			base.UpdateInfo(item);
			// A null item keeps the text from the previous item.
			if (item != null) {
				text.text = ((BasicPlayer)item).Name;
			}
		}
	}
}
