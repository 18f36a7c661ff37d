/*
 * Shows players in a scrolling table sorted by PlayerRatingComparator. The comparator first
 * applies compareBasic, which places separator rows relative to the local player's current game
 * and ranks players by role, then breaks ties by experience, status and lowercase name. While the
 * local player's game id is not -1, three separator pseudo-players are rows, and updateRows adds
 * or removes them only when that id changes, tracked in oldGameId. updateRows also reports the
 * player count, excluding separators, to the view. Row actions forward to the user tooltip, chat
 * and tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.content;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.list.view;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.client.list
{
	public class PlayerTable : SimplePlayerTable, IPlayerTable
	{
		private class PlayerRatingComparator : IComparer<object> {
			readonly PlayerTable javaParentInstance; // instance of the outer class instance
			private readonly bool nameAsc;
			private readonly bool ratingAsc;
			private readonly bool statusAsc;

			public PlayerRatingComparator(PlayerTable javaParentInstance, bool ratingAsc, bool nameAsc, bool statusAsc) {
				this.javaParentInstance = javaParentInstance;
				this.ratingAsc = ratingAsc;
				this.nameAsc = nameAsc;
				this.statusAsc = statusAsc;
			}

			public int Compare(object x, object y) {
				BasicPlayer p1 = x as BasicPlayer;
				BasicPlayer p2 = y as BasicPlayer;
				// Same reference, including two nulls from the as casts, compares equal without
				// touching any getter.
				if (p1 == p2) return 0;

				int compareRes = javaParentInstance.compareBasic(p1, p2);
				if (compareRes == 0) {
					long p1rating = p1.getExperience();
					long p2rating = p2.getExperience();
					// sortRatingAsc defaults to false, so higher experience comes first. For
					// example, with p1 at 500 and p2 at 300, signum(300 - 500) = -1 puts p1 first.
					if (p1rating != p2rating)
						return ratingAsc 
							? (int) JavaHelper.signum (p1rating - p2rating) 
							: (int) JavaHelper.signum (p2rating - p1rating);
					// The status order returns the raw difference of the two status values rather
					// than -1 or 1.
					if (p1.getStatus() != p2.getStatus())
						return statusAsc
							? p1.getStatus() - p2.getStatus()
							: p2.getStatus() - p1.getStatus();
					return nameAsc 
						? string.CompareOrdinal(p1.Name.ToLower(), p2.Name.ToLower())
						: -string.CompareOrdinal( p1.Name.ToLower(), p2.Name.ToLower());
				}
				return compareRes;
			}
		}

		private bool sortRatingAsc;
		private bool sortNameAsc = true;
		private bool sortStatusAsc = true;

		/// <summary>
		/// The three separators are matched by reference in compareBasic and counted as rows in
		/// updateRows.
		/// </summary>
		private readonly BasicPlayer ingameSeparator = new BasicPlayer(1);
		private readonly BasicPlayer snoopersSeparator = new BasicPlayer(2);
		private readonly BasicPlayer inlobbySeparator = new BasicPlayer(3);

		private int playersNumber;
		private bool separatorsVisible = true;
		private int oldGameId = -1;


		public BasicPlayer IngameSeparator { get { return ingameSeparator; } }
		public BasicPlayer SnoopersSeparator { get { return snoopersSeparator; } }
		public BasicPlayer InlobbySeparator { get { return inlobbySeparator; } }

		public PlayerTable() {
			ingameSeparator.Name = "Ingame";
			snoopersSeparator.Name = "Snoopers";
			inlobbySeparator.Name = "Lobby";
		}

		public void SetPlayersFilter(string mask) {
			FilterRows(mask);
		}


		public override IComparer<object> CreateComparator () {
			return new PlayerRatingComparator (this, this.sortRatingAsc, this.sortNameAsc, this.sortStatusAsc);
		}

		protected override CachedScrollListView CreateView() {
			return (Env.LayoutType == LayoutType.TABLET)
				? PlayerTableViewTablet.Create ()
				: PlayerTableViewPhone.Create ();
		}

		public override void updateRows (BasicPlayer item) {
			if (separatorsVisible) {
				int gameId = Env.GetMe().getGameId();
				// oldGameId starts at -1, so no separators are added until the local player first
				// has a game id other than -1; after that, any change of game id swaps them in or
				// out and resorts.
				if (gameId != oldGameId) {
					if (gameId == -1) {
						RemoveItem(ingameSeparator);
						RemoveItem(snoopersSeparator);
						RemoveItem(inlobbySeparator);
					} else {
						AddItem(ingameSeparator);
						AddItem(snoopersSeparator);
						AddItem(inlobbySeparator);
					}
					oldGameId = gameId;
					Processor.ResortItems();
				}
			}
			long maxRating = 0;
			int itemCount;
			for (itemCount = 0; itemCount < Processor.GetItemsCount(); itemCount++) {
				maxRating = Math.Max(maxRating, (Processor.getItem(itemCount) as BasicPlayer).getBalance());
			}

			itemCount = Processor.GetItemsCount();
			// When the separators are rows, three rows are subtracted from the count. For example,
			// 10 rows while in a game give 7 players. The view is updated only when this number
			// changes.
			if (separatorsVisible && Env.GetMe().getGameId() != -1)
				itemCount -= 3;
			if (playersNumber != itemCount) {
				playersNumber = itemCount;
				((IPlayerTableView)this.View).SetPlayersNumber(playersNumber);
			}
		}

		public int PlayersNumber {get{ return playersNumber; }}

		// Sorting
		protected virtual int compareBasic (BasicPlayer p1, BasicPlayer p2) {
			// ingame is always first
			if ((p1 == ingameSeparator) ^ (p2 == ingameSeparator)) return (p1 == ingameSeparator) ? -1 : 1;

			// These rules apply only while the local player is in a game. A player in the same
			// game sorts above one who is not, except that the snoopers separator goes before a
			// same-game player whose status is 1. Between two same-game players, status 1 sorts
			// after other statuses.
			int prudess = Env.GetMe().getGameId();
			if (prudess != -1) {
				if (p1.getGameId() == prudess ^ p2.getGameId() == prudess) {
					// some of them are in ingame
					if ((p1 == snoopersSeparator && p2.getStatus() == 1) || (p2 == snoopersSeparator && p1.getStatus() == 1)) {
						return (p1 == snoopersSeparator) ? -1 : 1;
					}
					return (p1.getGameId() == prudess) ? -1 : 1;
				}
				if (p1.getGameId() == prudess && p2.getGameId() == prudess) {
					if (p1.getStatus() == 1 ^ p2.getStatus() == 1) {
						return (p1.getStatus() == 1) ? 1 : -1;
					}
				} else if ((p1 == snoopersSeparator) ^ (p2 == snoopersSeparator)) {
					// some of them is snooper separator item
					return (p1 == snoopersSeparator) ? -1 : 1;
				}
			}
			// Outside the in-game cases, the snoopers separator precedes every other row, then the
			// lobby separator does, and only real players fall through to CompareStatus.
			if ((p1 == snoopersSeparator) ^ (p2 == snoopersSeparator)) {
				// some of them is snooper separator item
				return (p1 == snoopersSeparator) ? -1 : 1;
			}
			if ((p1 == inlobbySeparator) ^ (p2 == inlobbySeparator)) {
				// some of them is inlobby separator item
				return (p1 == inlobbySeparator) ? -1 : 1;
			}
			return CompareStatus(p1, p2);
		}

		/// <summary>
		/// Ranks by role in fixed priority: employee, admin, SVip, Vip. Within SVip or within Vip,
		/// a non-aspirant precedes an aspirant, and a non-guest precedes a guest. Returns 0 when
		/// none of these differ, leaving the tie to the caller.
		/// </summary>
		public static int CompareStatus (BasicPlayer p1, BasicPlayer p2) {
			if (p1.isEmployee() ^ p2.isEmployee()) return p1.isEmployee() ? -1 : 1;
			if (p1.isAdmin() ^ p2.isAdmin()) return p1.isAdmin() ? -1 : 1;
			if (p1.isSVip() ^ p2.isSVip()) return p1.isSVip() ? -1 : 1;
			if (p1.isSVip() && p2.isSVip() && p1.isAspirant() ^ p2.isAspirant()) return p2.isAspirant() ? -1 : 1;
			if (p1.isVip() ^ p2.isVip()) return p1.isVip() ? -1 : 1;
			if (p1.isVip() && p2.isVip() && p1.isAspirant() ^ p2.isAspirant()) return p2.isAspirant() ? -1 : 1;
			if (p1.isGuest() ^ p2.isGuest()) return p2.isGuest() ? -1 : 1;
			return 0;
		}

		public void ToggleBuddy(BasicPlayer p) {
			BasicPlayer currBuddy = Env.GetBuddy(p.getId());
			// If the player is already a pending buddy, message 366 with their id is sent
			// directly, which is the same message the buddy tables send to cancel a pending
			// request. Otherwise the tooltip handles the toggle.
			if (currBuddy != null && UniversalBuddyTable.isPendingBuddy(currBuddy))
				Env.GetClient().addMsg(new Msg.Int(366, p.getId()));
			else
				Env.GetClient().contentPane.GetUserTooltip(p).ToggleBuddy();
		}

		public bool IsCurrentBuddyNull(BasicPlayer p) {
			return Env.GetBuddy(p.Name) == null;
		}

		public void ToggleIgnore(BasicPlayer p) {
			Env.GetClient().contentPane.GetUserTooltip(p).ToggleIgnore();
		}

		public bool IsIgnoring(BasicPlayer p) {
			return p.isIgnoring(27);
		}

		public void StartChat(BasicPlayer player) {
			// Any content pane that is not ContentPaneTablet is cast to ContentPanePhone, so
			// another pane type would throw here before the chat opens.
			if (Env.GetClient().contentPane is ContentPaneTablet) {
				((ContentPaneTablet)Env.GetClient().contentPane).GetSidePanel().ShowChat();
			} else {
				((ContentPanePhone)Env.GetClient().contentPane).HidePlayersList();
			}
			Env.GetChat().openPrivatChannel(player.getName());
			Env.GetClient().contentPane.ShowChatPanel();
			TrackerAWS.StartPrivateChat(EvtLoc.PLAYERLIST, player.getId());
		}

		public override void ShowPlayerProfile (BasicPlayer player)
		{
			base.ShowPlayerProfile (player);
			TrackerAWS.OpenProfile (EvtLoc.PLAYERLIST, player.getId ());
		}
	}
}
