/*
 * Shows one buddy table for the tablet layout that mixes online buddies with pending requests.
 * accept admits buddies whose low attribute bits are 1 and who are online, plus requests with bits
 * 2 or 8. As a side effect, accept also pushes the current received-request count to the view. The
 * comparator puts pending entries first and outgoing ones after non-outgoing ones, then orders by
 * employee, admin, online status and lowercase name. updateRows resorts whenever the outgoing,
 * incoming, online or total counts change.
 */
using System.Collections.Generic;
using com.selmeren.client.content;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.list.view;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.list
{
	public class UniversalBuddyTable : BuddyTable, IPlayerTable
	{
		private int sent = 0;
		private int received = 0;

		private readonly BasicPlayer sentSeparator = new BasicPlayer ((string)null );
		private readonly BasicPlayer receivedSeparator = new BasicPlayer ((string)null  );

		public BasicPlayer SentSeparator { get { return sentSeparator; } }
		public BasicPlayer ReceivedSeparator { get { return receivedSeparator; } }

		protected override CachedScrollListView CreateView () {
			return UniversalBuddyTableViewTablet.Create ();
		}

		public override IComparer<object> CreateComparator () {
			return new UniversalBuddyComparator (this);
		}

		/// <summary>
		/// Overridden as a no-op, since pending requests are shown as rows in this table.
		/// </summary>
		protected override void createPendingBuddyTable () {
		}

		public static bool isPendingBuddy (BasicPlayer p) {
			int attr = p.getBuddyAttributes() & 0xffff;
			return (attr == 2)
				|| (attr == 8);
		}

		public static bool IsOutgoingBuddy (BasicPlayer p) {
			int attributes = p.getBuddyAttributes ();
			return (attributes & 0x20000) == 0x20000;
		}

		private class UniversalBuddyComparator  : IComparer<object> {
			private readonly UniversalBuddyTable table;

			public UniversalBuddyComparator(UniversalBuddyTable table) {
				this.table = table;
			}

			public int Compare(object obj1, object obj2) {
				BasicPlayer p1 = (BasicPlayer)obj1;
				BasicPlayer p2 = (BasicPlayer)obj2;

				// pending requests first
				if (UniversalBuddyTable.isPendingBuddy(p1) ^ UniversalBuddyTable.isPendingBuddy(p2)) return (UniversalBuddyTable.isPendingBuddy(p1)) ? -1 : 1;

				// Whatever their pending state, entries with the 0x20000 flag sort after those
				// without it.
				if (UniversalBuddyTable.IsOutgoingBuddy(p1) ^ UniversalBuddyTable.IsOutgoingBuddy(p2)) return (UniversalBuddyTable.IsOutgoingBuddy(p1)) ? 1 : -1;

				// employees first
				if (p1.isEmployee() ^ p2.isEmployee()) return p1.isEmployee() ? -1 : 1;

				// admins after employees
				if (p1.isAdmin() ^ p2.isAdmin()) return p1.isAdmin() ? -1 : 1;

				// online before offline
				if (p1.isOnline() ^ p2.isOnline()) return p1.isOnline() ? -1 : 1;

				return string.CompareOrdinal(p1.Name.ToLower(), p2.Name.ToLower());
			}
		}

		public override bool accept (BasicPlayer player) {
			// The request count is checked on every accept call. The view and
			// FireOnNumOfFriendRequests are notified only when it differs from the stored
			// numOfRequests.
			int prNum = Env.GetBuddiesList().getReceivedRequests().Count;
			if ( prNum != numOfRequests ) {
				numOfRequests = prNum;
				this.GetView<UniversalBuddyTableViewTablet>().SetTotalPendingBuddiesNum( numOfRequests );
				FireOnNumOfFriendRequests();
			}

			int attrs = player.getBuddyAttributes() & 0xffff;
			// Ordinary buddies (low bits 1) are shown only while online; offline ones are filtered
			// out of this table.
			return (attrs == 1 && player.isOnline())
				|| (attrs == 2)
				|| (attrs == 8);
		}

		public override void updateRows (BasicPlayer item) {
			int outgoing = 0;
			int incoming = 0;
			int itemsCount = Processor.GetItemsCount ();
			for (int i = 0; i < itemsCount; ++i) {
				BasicPlayer bp = (BasicPlayer) Processor.getItem (i);
				if (IsOutgoingBuddy (bp))
					++outgoing;
				else
					++incoming;
			}
			// A change in the split between outgoing and incoming rows triggers a resort and
			// updates the stored counts.
			if (this.sent != outgoing || this.received != incoming) {
				this.received = incoming;
				this.sent = outgoing;
				Processor.ResortItems ();
			}

			int onlineBuddies = 0;
			for (int i = 0; i < itemsCount; ++i) {
				BasicPlayer bp = (BasicPlayer) Processor.getItem (i);
				if (bp.isOnline ())
					++onlineBuddies;
			}
			// A second resort happens when the online count or the row total changes, keeping
			// buddiesOnline and buddiesTotal in step with the rows.
			if (this.buddiesOnline != onlineBuddies || this.buddiesTotal != Processor.GetItemsCount ()) {
				buddiesOnline = onlineBuddies;
				buddiesTotal = Processor.GetItemsCount ();
				Processor.ResortItems ();
			}
		}

		public override void SetOmniscientIsHere ( bool f ) {
			this.GetView<UniversalBuddyTableViewTablet>().SetOmniscientIsHere( f );
		}

		/// <summary>
		/// The boolean in AckAddBuddy is the only difference between accepting and declining.
		/// </summary>
		public void AcceptInvite(BasicPlayer buddy) {
			Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), buddy.getId(), true));
		}

		public void DeclineInvite(BasicPlayer buddy) {
			Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), buddy.getId(), false));
		}

		public void CancelPending(BasicPlayer buddy) {
			Env.GetClient().addMsg(new Msg.Int(366, buddy.getId()));
		}

		public void RedButtonClick(BasicPlayer buddy) {
			if (IsOutgoingBuddy(buddy))
				CancelPending(buddy);
			else
				DeclineInvite(buddy);
		}

		public void ToggleBuddy(BasicPlayer p) {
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

		/// <summary>
		/// Unlike PlayerTable.StartChat, this neither shows the chat panel nor records a tracking
		/// event.
		/// </summary>
		public void StartChat(BasicPlayer player) {
			if ( Env.GetClient().contentPane is ContentPaneTablet ) { 
				((ContentPaneTablet)Env.GetClient().contentPane).GetSidePanel().ShowChat();
			}
			else {
				((ContentPanePhone)Env.GetClient().contentPane).HidePlayersList();
			}
			Env.GetChat().openPrivatChannel(player.getName());
		}
	}
}
