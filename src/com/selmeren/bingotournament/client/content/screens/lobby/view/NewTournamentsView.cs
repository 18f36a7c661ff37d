using com.selmeren.bingotournament.client.data;
using com.selmeren.client;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;
using System.Collections.Generic;
using UnityEngine;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
    /// <summary>
    /// Scrolling list of tournament offer cards, holding one BTTournamentCardView per
    /// TournamentSettings in cards, keyed by settings id. BTHomeScreen subscribes UpdateSettings
    /// and UpdatePlayers to the settings manager. A full update clears the cards, sorts the
    /// settings by sortId, and adds a card for each one that is not closed or hidden. It then has
    /// the SnapScroll recount its children. Active-player counts are pushed into the existing cards
    /// by id.
    /// </summary>
    internal sealed class NewTournamentsView : RectTransformPanel
    {
        [SerializeField]
        private RectTransform content;

        [SerializeField]
        private SnapScroll snapScroll;

        private BTHomeScreen homeScreen;

        /// <summary>
        /// Holds only listed settings; closed and hidden settings never get an entry.
        /// </summary>
        private Dictionary<int, BTTournamentCardView> cards;

        public static NewTournamentsView Create(BTHomeScreen presenter)
        {
            NewTournamentsView newTournamentsView = Env.GetPrefab2<NewTournamentsView>("Stage/panel_BT_scroll");
            newTournamentsView.homeScreen = presenter;
            newTournamentsView.cards = new Dictionary<int, BTTournamentCardView>();
            // Parented to the home view for now; BTHomeScreen then moves it into the
            // new-tournaments panel.
            newTournamentsView.transform.SetParent(presenter.getView().transform);
            return newTournamentsView;
        }

        public void AddSettings(TournamentSettings ts)
        {
            BTTournamentCardView btTournamentCardView = BTTournamentCardView.Create();
            btTournamentCardView.RectTransform.SetParent(content, false);
            btTournamentCardView.Init(ts, homeScreen);
            cards.Put(ts.id, btTournamentCardView);
        }

        public void UpdateSettings(TournamentSettings ts)
        {
            // Re-running Init updates the card in place and replaces its enter-button listener.
            cards.Get(ts.id).Init(ts, homeScreen);
        }

        public void RemoveSettings(int id)
        {
            BTTournamentCardView btTournamentCardView = cards.Get(id);
            if (btTournamentCardView != null)
            {
                Destroy(btTournamentCardView.gameObject);
                cards.Remove(id);
            }
        }

        public void UpdateSettings(List<TournamentSettings> settings)
        {
            Clear();
            // List.Sort reorders the caller's list in place, and cards are then added in ascending
            // sortId.
            settings.Sort((TournamentSettings a, TournamentSettings b) =>
			{
				return a.sortId.CompareTo(b.sortId);
			});
            using (List<TournamentSettings>.Enumerator enumerator = settings.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    TournamentSettings current = enumerator.Current;
                    // Skipping closed and hidden settings keeps them off the scroll, and
                    // UpdatePlayers then ignores their counts.
                    if (current.status != TournamentSettings.Status.closed && current.status != TournamentSettings.Status.hidden)
                    {
                        AddSettings(current);
                    }
                }
            }
            // The snap positions depend on the number of children, so they are recounted after
            // every rebuild.
            snapScroll.UpdateChildCount();
        }

        public void Clear()
        {
            // Destroys only the tracked cards, then empties the dictionary so ids can be added
            // again.
            using (Dictionary<int, BTTournamentCardView>.ValueCollection.Enumerator enumerator = cards.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BTTournamentCardView current = enumerator.Current;
                    Destroy(current.gameObject);
                }
            }
            cards.Clear();
        }

        public void UpdatePlayers(Dictionary<int, short> activePlayers)
        {
            foreach (KeyValuePair<int, BTTournamentCardView> card in cards)
            {
                // Each count is looked up by the card's settings id, and the short widens to int
                // for display.
                card.Value.SetPlayers(activePlayers.Get(card.Key));
            }
        }
    }

}
