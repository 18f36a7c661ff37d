/*
 * Keeps a client-side table of tournaments keyed by id and tells subscribers when it changes. An
 * STournaments message replaces the whole table and raises the list event. Single add, update and
 * remove calls each raise their own event with the affected tournament or id. One shared instance
 * is created on demand through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.bingotournament.client.data
{
    internal sealed class TournamentManager
    {
        /// <summary>
        /// Tournaments by id; every mutator uses the tournament's own id field as the key.
        /// </summary>
        private Dictionary<long, Tournament> tournaments;

        private static TournamentManager instance;
        public static TournamentManager Instance
        {
            get
            {
                // The instance is created on first access, and no lock guards this check.
                if (instance == null)
                {
                    instance = new TournamentManager();
                }
                return instance;
            }
        }

        private TournamentManager()
        {
            tournaments = new Dictionary<long, Tournament>();
        }

        #region Event Handlers

        /// <summary>
        /// Backing delegates for the events below; each stays null until something subscribes,
        /// which is why every raiser checks it first.
        /// </summary>
        private Action<List<Tournament>> _tournamentsUpdated;

        private Action<Tournament> _tournamentAdded;

        private Action<Tournament> _tournamentUpdated;

        private Action<long> _tournamentRemoved;

        public event Action<List<Tournament>> tournamentsUpdated
        {
            // Synchronized locks on the manager for adding and removing handlers only; raising an
            // event reads the field without that lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _tournamentsUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _tournamentsUpdated -= value; }
        }
        public event Action<Tournament> tournamentAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _tournamentAdded += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _tournamentAdded -= value; }
        }
        public event Action<Tournament> tournamentUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _tournamentUpdated += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _tournamentUpdated -= value; }
        }
        public event Action<long> tournamentRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _tournamentRemoved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _tournamentRemoved -= value; }
        }

        #endregion

        public void UpdateTournaments(STournaments m)
        {
            // Clearing first means ids absent from the message are dropped rather than kept.
            tournaments.Clear();

            foreach (Tournament t in m.tournaments)
            {
                tournaments.Put(t.id, t);
            }

            if (_tournamentsUpdated != null)
            {
                // ToList copies the values, so listeners get a snapshot apart from the dictionary.
                _tournamentsUpdated(Enumerable.ToList(tournaments.Values));
            }
        }

        public void AddTornament(Tournament t)
        {
            // Dictionary.Add throws ArgumentException if the id is already present, and then no
            // event fires.
            tournaments.Add(t.id, t);
            if (_tournamentAdded != null)
            {
                _tournamentAdded(t);
            }
        }

        public void UpdateTournament(Tournament t)
        {
            // An update for a tournament not already held is ignored, and no event fires.
            if (tournaments.Get(t.id) != null)
            {
                tournaments[t.id] = t;
                if (_tournamentUpdated != null)
                {
                    _tournamentUpdated(t);
                }
            }
        }

        public void RemoveTournament(long id)
        {
            // Removing an unknown id leaves the dictionary as it is, yet the removed event still
            // fires with that id.
            tournaments.Remove(id);
            if (_tournamentRemoved != null)
            {
                _tournamentRemoved(id);
            }
        }

        public Tournament GetTournament(long id)
        {
            return tournaments.Get(id);
        }

        public int GetTournamentsCount()
        {
            return tournaments.Count;
        }

        public void Reset()
        {
            tournaments.Clear();
            // Listeners get an empty list, the same signal as a snapshot that holds no
            // tournaments.
            if (_tournamentsUpdated != null)
            {
                _tournamentsUpdated(Enumerable.ToList(tournaments.Values));
            }
        }
    }
}
