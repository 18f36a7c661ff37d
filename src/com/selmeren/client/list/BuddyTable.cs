/*
 * Buddy list table that accepts players whose buddy relation matches. It orders them with online
 * players first, then by staff, admins and name. It keeps the view's online and offline counts and
 * its pending-request count current, and a placeholder player marks where offline buddies start.
 * Each synch also rebuilds a PendingBuddyTable and wires in the invite callbacks stored through
 * the Add...Listener methods, so those callbacks must be set before synch.
 */
using com.selmeren.client.data.player;
using com.selmeren.client.list.view;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.selmeren.client.list
{
    public class BuddyTable : SimplePlayerTable
    {
        /// <summary>
        /// Relation value for plain buddies, compared against the low 16 bits of a player's buddy
        /// attributes.
        /// </summary>
        protected const int buddyAdjustment = 1;
        protected int buddiesOnline;
        protected int buddiesTotal;
        protected int numOfRequests = 0;
        private PendingBuddyTable pendingBuddies;

        public event Action<int> OnNumOfFriendRequests;
        public Action<BasicPlayer> savedAcceptInvite;
        public Action<BasicPlayer> savedDeclineInvite;
        public Action<BasicPlayer> savedCancelInvite;

        /// <summary>
        /// Placeholder row that marks the start of the offline section. The constructor gives it
        /// the buddy relation, and the comparator orders it like a player.
        /// </summary>
        protected readonly BasicPlayer offlineSeparator = new BasicPlayer(null);

        public BuddyTable()
        {
            offlineSeparator.setBuddyAttributes(buddyAdjustment);
        }

        /// <summary>
        /// A new PendingBuddyTable is made on every call. It receives the callbacks stored at that
        /// moment, and a null stored callback adds nothing.
        /// </summary>
        protected virtual void createPendingBuddyTable()
        {
            pendingBuddies = new PendingBuddyTable();
            GetView<BuddyTableViewPhone>().SetPendingBuddies(pendingBuddies.View);
            pendingBuddies.acceptInvite += savedAcceptInvite;
            pendingBuddies.declineInvite += savedDeclineInvite;
            pendingBuddies.cancelInvite += savedCancelInvite;
        }

        protected override CachedScrollListView CreateView()
        {
            return BuddyTableViewPhone.Create();
        }

        public override bool accept(BasicPlayer player)
        {
            // The received request count is read on every accept call. The view and
            // OnNumOfFriendRequests are updated only when the count differs from the last one, and
            // synch resets that last count to 0.
            var requests = Env.GetBuddiesList().getReceivedRequests().Count;
            if (requests != numOfRequests)
            {
                numOfRequests = requests;
                GetView<BuddyTableViewPhone>().SetTotalPendingBuddiesNum(numOfRequests);
                FireOnNumOfFriendRequests();
            }

            // The low 16 bits of the buddy attributes hold the relation type. Online and offline
            // buddies pass; the separator has no row of its own in the phone view.
            return (player.getBuddyAttributes() & 0xFFFF) == buddyAdjustment && player != offlineSeparator;
        }

        protected void FireOnNumOfFriendRequests()
        {
            if (OnNumOfFriendRequests != null)
            {
                OnNumOfFriendRequests(numOfRequests);
            }
        }

        /// <summary>
        /// Counts online rows across the whole list on each call. Only when the online or total
        /// count has changed does it refresh the separator row and the header counts. With 12 rows,
        /// 5 of them online, the view gets 5 online and 7 offline.
        /// </summary>
        public override void updateRows(BasicPlayer item)
        {
            var online = 0;
            for (int i = 0, sz = Processor.GetItemsCount(); i < sz; i++)
            {
                if (((BasicPlayer)Processor.getItem(i)).isOnline())
                    ++online;
            }
            if (online != buddiesOnline || buddiesTotal != Processor.GetItemsCount())
            {
                buddiesOnline = online;
                buddiesTotal = Processor.GetItemsCount();

                // getRow gives -1 when the separator is not in the list, and then the row update
                // is skipped.
                int offlineSep = Processor.getRow(offlineSeparator);
                if (offlineSep >= 0)
                {
                    Processor.fireTableRowsUpdated(offlineSep, offlineSep);
                }

                GetView<BuddyTableViewPhone>().SetBuddiesNumber(buddiesOnline, buddiesTotal - buddiesOnline);
            }
        }

        public override IComparer<object> CreateComparator()
        {
            return new BuddyComparator(this);
        }
        private class BuddyComparator : IComparer<object>
        {
            private readonly BuddyTable table;

            public BuddyComparator(BuddyTable table)
            {
                this.table = table;
            }

            /// <summary>
            /// Keys in order: online before offline, then the separator before other rows of the
            /// same online status, then employees, then admins, then lower-cased names by ordinal
            /// comparison. Each step decides only when exactly one side has the trait.
            /// </summary>
            public int Compare(object obj1, object obj2)
            {
                var lhs = (BasicPlayer) obj1;
                var rhs = (BasicPlayer) obj2;

                if (lhs.isOnline() ^ rhs.isOnline())
                {
                    if (lhs.isOnline())
                        return -1;
                    return 1;
                }

                if (lhs == table.offlineSeparator ^ rhs == table.offlineSeparator)
                {
                    if (lhs == table.offlineSeparator)
                        return -1;
                    return 1;
                }
                
                if (lhs.isEmployee() ^ rhs.isEmployee())
                {
                    if (lhs.isEmployee())
                        return -1;
                    return 1;
                }

                if (lhs.isAdmin() ^ rhs.isAdmin())
                {
                    if (lhs.isAdmin())
                        return -1;
                    return 1;
                }

                return string.CompareOrdinal(lhs.Name.ToLower(), rhs.Name.ToLower());
            }
        }

        public virtual void SetOmniscientIsHere(bool f)
        {
            GetView<BuddyTableViewPhone>().SetOmniscientIsHere(f);
        }

        /// <summary>
        /// The counters are reset first so that the first accept and updateRows calls after the
        /// reload see a change and push fresh numbers to the view.
        /// </summary>
        public override void synch(PlayerList<BasicPlayer> items)
        {
            buddiesOnline = 0;
            buddiesTotal = 0;
            numOfRequests = 0;
            base.synch(items);

            createPendingBuddyTable();
            if (pendingBuddies != null)
            {
                pendingBuddies.synch(items);
            }

            itemChanged(offlineSeparator);
        }

        public override void desynch()
        {
            base.desynch();
            if (pendingBuddies != null)
            {
                pendingBuddies.desynch();
            }
        }

        /// <summary>
        /// Does nothing while the client is reconnecting. Otherwise it switches to the room found
        /// by the buddy's port.
        /// </summary>
        public void JoinRoom(BasicPlayer buddy)
        {
            if (Env.IsReconnecting())
                return;

            Env.GetClient().listener.SwitchRoom(Env.GetRoomList().getRoom(buddy.getPort()), false, true);
        }

        /// <summary>
        /// These are assignments, not +=, so a later call replaces the earlier listener. The new
        /// listener reaches only pending tables created by later synch calls.
        /// </summary>
        public void AddAcceptInviteListener(Action<BasicPlayer> listener)
        {
            savedAcceptInvite = listener;
        }

        public void AddDeclineInviteListener(Action<BasicPlayer> listener)
        {
            savedDeclineInvite = listener;
        }

        public void AddCancelInviteListener(Action<BasicPlayer> listener)
        {
            savedCancelInvite = listener;
        }
    }
}
