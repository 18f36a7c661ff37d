/*
 * Keeps a scrolling table of pending buddy requests, split into incoming and outgoing groups, each
 * headed by a separator pseudo-player that is present only while its group has members. After each
 * change, updateRows recounts the groups, adds or removes the separators and resorts through
 * PendingBuddyComparator. The resulting order is: received separator, incoming requests, sent
 * separator, outgoing requests, with each group ordered by lowercase name. The action methods
 * queue an AckAddBuddy or Msg.Int message on the client and then call the matching optional
 * callback.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.list.view;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.list
{
	public class PendingBuddyTable : SimplePlayerTable
	{
		private int sent = 0;
		private int received = 0;

		public Action<BasicPlayer> acceptInvite;
		public Action<BasicPlayer> declineInvite;
		public Action<BasicPlayer> cancelInvite;

		/// <summary>
		/// Separators are ordinary BasicPlayer rows that are matched by reference everywhere, so
		/// two players with equal data can never be mistaken for them; their display names are
		/// filled in by the constructor.
		/// </summary>
		private readonly BasicPlayer sentSeparator = new BasicPlayer ((string)null );
		private readonly BasicPlayer receivedSeparator = new BasicPlayer ((string)null );

		public BasicPlayer SentSeparator { get { return sentSeparator; } }
		public BasicPlayer ReceivedSeparator { get { return receivedSeparator; } }

		public PendingBuddyTable () {
			sentSeparator.Name = Env.GetString ( DefaultKeySet.LB_BUDDY_REQUESTS_SENT );
			receivedSeparator.Name = Env.GetString ( DefaultKeySet.LB_BUDDY_REQUESTS_RECEIVED );
		}

		protected override CachedScrollListView CreateView () {
			return PendingBuddyTableViewPhone.Create ( Env.GetClient ().contentPane.BuddyTable.View );
		}

		public override bool accept (BasicPlayer player) {
			// The 0xffff mask drops the high bits, including the 0x20000 outgoing flag, so an
			// outgoing request whose low bits are 2 or 8 is still accepted.
			int attr = player.getBuddyAttributes() & 0xffff;
			return (attr == 2)
				|| (attr == 8);
		}

		public override void updateRows (BasicPlayer item) {
			int outgoing = 0;
			int incoming = 0;
			for (int i = 0, n = Processor.GetItemsCount (); i < n; ++i) {
				BasicPlayer bp = (BasicPlayer) Processor.getItem (i);
				// Separators are skipped so that they never count toward either group.
				if (bp == sentSeparator || bp == receivedSeparator) continue;
				if (IsOutgoingBuddy (bp))
					++outgoing;
				else
					++incoming;
			}
			// Work is done only when a count changed: a separator is added when its group becomes
			// non-empty and it is not yet a row, and removed when its group is empty.
			if (this.sent != outgoing || this.received != incoming) {
				if (outgoing>0 && Processor.getRow(sentSeparator) == -1)
					AddItem (sentSeparator);
				else if (outgoing <= 0)
					RemoveItem (sentSeparator);
				if (incoming>0 && Processor.getRow(receivedSeparator) == -1)
					AddItem (receivedSeparator);
				else if (incoming <= 0)
					RemoveItem (receivedSeparator);

				// The stored counts let the next call skip separator changes and resorting when
				// nothing moved between groups.
				this.received = incoming;
				this.sent = outgoing;
				Processor.ResortItems ();
			}
		}

		public static bool IsOutgoingBuddy (BasicPlayer p) {
			int attributes = p.getBuddyAttributes ();
			return (attributes & 0x20000) == 0x20000;
		}

		public void AcceptInvite(BasicPlayer buddy) {
			Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), buddy.getId(), true));
			if (acceptInvite != null)
				acceptInvite(buddy);
		}

		private void DeclineInvite(BasicPlayer buddy) {
			Env.GetClient().addMsg(new AckAddBuddy(394, Env.GetMe().getId(), buddy.getId(), false));
			if (declineInvite != null)
				declineInvite(buddy);
		}

		private void CancelPending(BasicPlayer buddy) {
			Env.GetClient().addMsg(new Msg.Int(366, buddy.getId()));
			if (cancelInvite != null)
				cancelInvite(buddy);
		}

		/// <summary>
		/// Cancels the request if it was sent by us; otherwise it is treated as an incoming request
		/// and declined.
		/// </summary>
		public void RedButtonClick(BasicPlayer buddy) {
			if (IsOutgoingBuddy(buddy))
				CancelPending(buddy);
			else
				DeclineInvite(buddy);
		}

		public override IComparer<object> CreateComparator () {
			return new PendingBuddyComparator (this);
		}

		class PendingBuddyComparator : IComparer<object> {
			readonly PendingBuddyTable enclosing; // instance of the outer class instance

			public PendingBuddyComparator(PendingBuddyTable enclosing)
			{
				this.enclosing = enclosing; 
			}

			public int Compare(object obj1, object obj2) {
				BasicPlayer p1 = (BasicPlayer)obj1;
				BasicPlayer p2 = (BasicPlayer)obj2;

				// The received separator sorts above everything. The sent separator sorts above
				// outgoing players and below incoming ones, and incoming players sort above
				// outgoing ones. For example, incoming "Bob", outgoing "Amy" and the two
				// separators sort as received separator, Bob, sent separator, Amy.
				if (p1 == enclosing.receivedSeparator) return -1;
				if (p2 == enclosing.receivedSeparator) return 1;

				if (p1 == enclosing.sentSeparator) {
					if (PendingBuddyTable.IsOutgoingBuddy (p2)) return -1; else return 1;
				}
				if (p2 == enclosing.sentSeparator) {
					if (PendingBuddyTable.IsOutgoingBuddy (p1)) return 1; else return -1;
				}

				if (PendingBuddyTable.IsOutgoingBuddy (p1) ^ PendingBuddyTable.IsOutgoingBuddy (p2)) {
					if (PendingBuddyTable.IsOutgoingBuddy (p1)) return 1; else return -1;
				}
				return string.CompareOrdinal (p1.Name.ToLower(), p2.Name.ToLower ());
			}
		}
	}
}
