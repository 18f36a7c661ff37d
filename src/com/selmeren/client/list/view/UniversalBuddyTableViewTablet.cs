/*
 * Tablet friend list that shows separators, pending requests and buddies with different prefabs. A
 * title carrying the no-friends text is shown only while the list has no visible rows, and a
 * badge, supplied after creation, shows the number of pending requests.
 */
using com.selmeren.client.data;
using com.selmeren.util;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view {
	public class UniversalBuddyTableViewTablet : CachedScrollListView {
		private TextMeshProUGUI friendRequestsBadge;
		[SerializeField]
		private Text title;

		public override string GetItemPrefabPath (object item)
		{
			if (item == GetPresenter<UniversalBuddyTable>().ReceivedSeparator || item == GetPresenter<UniversalBuddyTable>().SentSeparator) {
				return "PlayerList/emptySeparator";
			}
			// Every non-separator item is cast to BasicPlayer. Pending buddies get the
			// list_request prefab, and all others get list_player.
			return UniversalBuddyTable.isPendingBuddy((data.player.BasicPlayer)item) ? "panel/list_request" : "panel/list_player";
		}

		public override void UpdateVisibleRows ()
		{
			base.UpdateVisibleRows();
			// Runs after the base refresh, so the count reflects the rows that were just laid out.
			if (title != null && VisibleRowViews.Count > 0) {
				title.SetVisible(false);
			} else {
				title.SetVisible(true);
			}
		}

		public static UniversalBuddyTableViewTablet Create() {
			UniversalBuddyTableViewTablet view = Env.GetPrefab2<UniversalBuddyTableViewTablet>("panel/panel_friendlist");
			// The title text is set once here, from the localized no-friends string.
			view.title.text = Env.GetString(DefaultKeySet.LB_NO_FRIENDS);
			return view;
		}

		public void SetTotalPendingBuddiesNum(int totalPendingNum) {
			if (friendRequestsBadge != null) {
				// A count of zero hides the badge's parent object; any other count shows it and
				// writes the number. Nothing happens until SetFriendRequestsBadge has been called.
				if (totalPendingNum == 0) {
					friendRequestsBadge.transform.parent.SetVisible(false);
				} else {
					if (!friendRequestsBadge.transform.parent.IsVisible()) {
						friendRequestsBadge.transform.parent.SetVisible(true);
					}
					friendRequestsBadge.text = totalPendingNum.ToString();
				}
			}
		}

		public void SetFriendRequestsBadge(TextMeshProUGUI component) {
			friendRequestsBadge = component;
		}

		/// <summary>
		/// The body is empty, so the flag has no effect on this view.
		/// </summary>
		public void SetOmniscientIsHere(bool f) {

		}
	}
}
