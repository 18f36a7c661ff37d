/*
 * Keeps a ranked list of at most three players from the global player list and pushes it to the
 * view after every change. Synch registers for item changes and seeds the list. itemChanged
 * admits, re-ranks or rebuilds entries, and Desynch unregisters and empties the list. Resort sorts
 * by balance, trims to three and records the lowest kept balance as the admission threshold.
 */
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.util;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.selmeren.client.data.list;

namespace games.renranex.client.hybrid
{
    public class YATop3PlayersList : Presenter<YATop3PlayersListView>, ItemListener
    {

        public const int NUM_TO_SHOW = 3;

        private readonly List<BasicPlayer> top3 = new List<BasicPlayer>(NUM_TO_SHOW);

        /// <summary>
        /// Balance of the last kept player, or -1 when the list is empty; used to skip changes from
        /// players who cannot enter a full list.
        /// </summary>
        private long minBalanceToInclude = -1;

        public YATop3PlayersList(YATop3PlayersListView peer)
        {
            view = YATop3PlayersListView.Create(peer, this);
            View.UpdatePlayers(top3);
        }

        public void OnPlayerList()
        {
            Env.GetClient().GetContentPane<ContentPanePhone>().ShowPlayersList();

            TrackerAWS.SimpleEvent(Evt.PLAYERLIST, EvtLoc.MAIN_SCREEN);
        }

        public void Synch()
        {
            Env.GetPlayerList().addListener(this);

            foreach (var p in Env.GetPlayerList().getItems())
            {
                top3.Add(p);
            }
            Resort();

            View.UpdatePlayers(top3);
        }
        public void Desynch()
        {
            Env.GetPlayerList().removeListener(this);
            minBalanceToInclude = -1;
            top3.Clear();
            View.UpdatePlayers(top3);
        }

        public void itemChanged(Item item)
        {
            var player = item as BasicPlayer;
            if (item != null)
            {
                int index = top3.IndexOf(player);
                // A change is ignored only when the list is full, the player is not in it and
                // their balance is below the third balance. An equal balance still enters and is
                // settled by the tie-break.
                if (top3.Count >= NUM_TO_SHOW && index == -1 && player.getBalance() < minBalanceToInclude) return; // not interested to such an item
                if (index == -1)
                {
                    top3.Add(player);
                }
                else if (Env.GetPlayerList().get(player.getId()) == null)
                {
                    // A listed player no longer found in the player list has left, so the ranking
                    // is rebuilt from every remaining player.
                    top3.Clear();
                    foreach (var p in Env.GetPlayerList().getItems())
                    {
                        top3.Add(p);
                    }
                }

                // Also handles a listed player whose balance changed: re-sorting moves them up or
                // drops them out.
                Resort();

                View.UpdatePlayers(top3);
            }
        }
        private void Resort()
        {
            top3.Sort(SortByBalanceDesc);
            if (top3.Count > NUM_TO_SHOW)
            {
                // Drops everything past the third entry; for example, five players sorted by
                // balance keep only the top three.
                top3.RemoveRange(NUM_TO_SHOW, top3.Count - NUM_TO_SHOW);
            }
            var lastBalance = top3.LastOrDefault();
            minBalanceToInclude = lastBalance == null ? -1 : lastBalance.getBalance();
        }

        /// <summary>
        /// Orders by balance descending, then SVip before Vip before others, then by name ignoring
        /// case. Math.Sign keeps the long difference from being truncated into an int result. For
        /// example, comparing 500 with 300 gives Sign(300-500) = -1, so the 500 player sorts first.
        /// </summary>
        private int SortByBalanceDesc(BasicPlayer p1, BasicPlayer p2)
        {
            if (p1.getBalance() == p2.getBalance())
            {
                int prio1 = GetPrio(p1);
                int prio2 = GetPrio(p2);

                if (prio1 == prio2) return string.Compare(p1.Name, p2.Name, StringComparison.InvariantCultureIgnoreCase);

                return prio1 - prio2;
            }
            return Math.Sign(p2.getBalance() - p1.getBalance());
        }
        private int GetPrio(BasicPlayer p)
        {
            if (p.isSVip())
            {
                return 1;
            }
            else if (p.isVip())
            {
                return 2;
            }
            return 3;
        }
    }
}
