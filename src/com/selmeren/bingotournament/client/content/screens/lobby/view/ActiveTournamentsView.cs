/*
 * List panel of the player's running tournaments, holding one TournamentItemView per tournament in
 * items, keyed by tournament id. BTHomeScreen routes TournamentManager events here. Single adds,
 * updates and removals patch the dictionary, and a full list update clears everything and rebuilds
 * it in list order. After each add, removal or rebuild, the "no tournaments" text is shown only
 * while items is empty.
 */
using com.selmeren.bingotournament.client.data;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
    internal sealed class ActiveTournamentsView : RectTransformPanel
    {
        [SerializeField]
        private RectTransform content;

        [SerializeField]
        private Graphic TextNoTournaments;

        private BTHomeScreen presenter;

        /// <summary>
        /// Keys are tournament ids and must stay in step with the rows under content.
        /// </summary>
        private Dictionary<long, TournamentItemView> items;

        public static ActiveTournamentsView Create(BTHomeScreen presenter)
        {
            ActiveTournamentsView activeTournamentsView = Env.GetPrefab2<ActiveTournamentsView>("Main/previous_tournaments");
            activeTournamentsView.presenter = presenter;
            activeTournamentsView.items = new Dictionary<long, TournamentItemView>();
            // Parented to the home view for now; BTHomeScreen then moves it into the running
            // panel.
            activeTournamentsView.transform.SetParent(presenter.getView().transform);
            activeTournamentsView.TextNoTournaments.SetText(Env.GetString(BTKeySet.LB_NO_TOURNAMENTS_STARTED));
            return activeTournamentsView;
        }

        public void AddTournament(Tournament t)
        {
            TournamentItemView tournamentItemView = TournamentItemView.Create(presenter, false);
            tournamentItemView.RectTransform.SetParent(content, false);
            tournamentItemView.Init(t);
            items.Put(t.id, tournamentItemView);
            // After the Put, the dictionary holds at least this entry, so this call hides the
            // empty-list text.
            TextNoTournaments.SetVisible(items.Count < 1);
        }

        public void UpdateTournament(Tournament t)
        {
            // Reinitialises the existing row in place instead of recreating it, so its position in
            // the list is kept.
            items.Get(t.id).Init(t);
        }

        public void RemoveTournament(long id)
        {
            TournamentItemView tournamentItemView = items.Get(id);
            // Get yields null for an unknown id, so removing an id that has no row only refreshes
            // the empty-list text.
            if (tournamentItemView != null)
            {
                Destroy(tournamentItemView.gameObject);
                items.Remove(id);
            }
            TextNoTournaments.SetVisible(items.Count < 1);
        }

        public void UpdateTournaments(List<Tournament> tournaments)
        {
            // Clearing first avoids duplicate rows when the full list repeats tournaments already
            // shown.
            Clear();
            using (List<Tournament>.Enumerator enumerator = tournaments.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Tournament current = enumerator.Current;
                    AddTournament(current);
                }
            }
            TextNoTournaments.SetVisible(items.Count < 1);
        }

        public void Clear()
        {
            RectTransform rectTransform = content;
            // Destroys every child of content, not only the rows tracked in items. Unity defers
            // Destroy to the end of the frame, so the transforms being iterated stay valid during
            // the loop.
            foreach (Transform item in rectTransform)
            {
                Destroy(item.gameObject);
            }
            items.Clear();
        }
    }

}
