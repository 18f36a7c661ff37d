/*
 * Presents a popup for challenging players. The constructor builds the view and two tables, one
 * for all players and one for buddies, and places both tables in the view. Show syncs both tables
 * with the lists from Env and opens the friends tab. Hide desyncs them. A challenge press in
 * either table goes through Invite, which sends one message per player and closes the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.data.player;
using com.selmeren.client.list;
using com.selmeren.client.list.view;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.game.creategame {
	public class ChallengePopup : Presenter<ChallengePopupView> {
		public bool isShowingFriends;
		private ChallengePlayerTable playerTable;
		private ChallengeBuddyTable buddyTable;

		/// <summary>
		/// The view must exist before the tables, because the tables' views are added to it right
		/// after.
		/// </summary>
		public ChallengePopup() {
			view = ChallengePopupView.Create(this);
			playerTable = new ChallengePlayerTable(this);
			buddyTable = new ChallengeBuddyTable(this);
			View.AddPlayerTable(playerTable.View);
			View.AddBuddyTable(buddyTable.View);
		}

		public void Show () {
			playerTable.synch(Env.GetPlayerList());
			buddyTable.synch(Env.GetBuddiesList());
            ShowCategory(true);
		    view.Show();
		}

		public void Hide () {
			playerTable.desynch();
			buddyTable.desynch();
		    view.Hide();
		}

        /// <summary>
        /// The flag is stored before the view switches tabs.
        /// </summary>
        public void ShowCategory(bool showFriends) {
            isShowingFriends = showFriends;
            GetView<ChallengePopupView>().SelectTab(showFriends);
        }

        /// <summary>
        /// One message with code 900 and the player's id is sent for each player. An empty list
        /// only hides the view. Hide is not called here, so the tables stay synced.
        /// </summary>
        public void Invite(List<BasicPlayer> players) {
			foreach (var p in players)
				Env.GetClient().addMsg(new Msg.Int((short)900, p.getId()));
            view.Hide();
		}

		private class ChallengePlayerTable : SimplePlayerTable, IChallengeHandler {
			private ChallengePopup challengePopup;

			public ChallengePlayerTable(ChallengePopup challengePopup) {
				this.challengePopup = challengePopup;
			}

			protected override CachedScrollListView CreateView() {
				return ChallengePlayerTableView.Create();
			}

			public void OnChallengePressed(BasicPlayer p) {
				challengePopup.Invite(new List<BasicPlayer> {p});
			}

			/// <summary>
			/// Only players who allow invites are listed.
			/// </summary>
			public override bool accept(BasicPlayer player) {
				return player.isInviteAllowed();
			}
		}

		private class ChallengeBuddyTable : UniversalBuddyTable, IChallengeHandler {
			private ChallengePopup challengePopup;

			public ChallengeBuddyTable(ChallengePopup challengePopup) {
				this.challengePopup = challengePopup;
			}

			protected override CachedScrollListView CreateView() {
				return ChallengeBuddyTableView.Create();
			}

			public void OnChallengePressed(BasicPlayer p) {
				challengePopup.Invite(new List<BasicPlayer> {p});
			}

			/// <summary>
			/// Only the low 16 bits of the buddy attributes are compared with 1. For example,
			/// 0x00010001 passes and 0x00000002 fails. A passing buddy is then looked up by id in
			/// Env's player list and accepted only if it is found there and allows invites.
			/// </summary>
			public override bool accept(BasicPlayer player) {
				if ((player.getBuddyAttributes() & 65535) == 1) {
					player = Env.GetPlayer(player.getId());
					if (player != null && player.isInviteAllowed()) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Implemented by both tables so that a press in either one reaches Invite.
		/// </summary>
		public interface IChallengeHandler {
			void OnChallengePressed(BasicPlayer p);
		}
	}
}
