/*
 * Keeps one lazily created copy of the latest tournament settings and active-player map, replacing
 * each wholesale on update and passing the new copy to that event's subscribers. GetSettings needs
 * UpdateSettings to have run first.
 */
using System;
using System.Collections.Generic;
using com.selmeren.bingotournament.client.nio.cmd;

namespace com.selmeren.bingotournament.client.data
{
	sealed class TournamentSettingsManager
	{
		List<TournamentSettings> settings;
		Dictionary<int, short> activePlayers;
		static TournamentSettingsManager instance;
		Action<List<TournamentSettings>> settingsUpdatedHandler;
		Action<Dictionary<int, short>> activePlayersUpdatedHandler;

		TournamentSettingsManager(){ }

		public static TournamentSettingsManager Instance
		{
			get
			{
				// Created on first access.
				if (instance == null) {
					instance = new TournamentSettingsManager();
				}
				return instance;
			}
		}

		public event Action<List<TournamentSettings>> settingsUpdated
		{
			add{
				settingsUpdatedHandler += value;
			}
			remove{
				settingsUpdatedHandler -= value;
			}
		}

		public event Action<Dictionary<int, short>> activePlayersUpdated
		{
			add{
				activePlayersUpdatedHandler += value;
			}
			remove{
				activePlayersUpdatedHandler -= value;
			}
		}

		public void UpdateSettings(SSettings m)
		{
			// Copies the message's items, so later changes to its collection don't alter the
			// stored list.
			settings = new List<TournamentSettings>(m.settings);
			if (settingsUpdatedHandler != null) {
				settingsUpdatedHandler(settings);
			}
		}

		public TournamentSettings GetSettings(int id)
		{
			// Returns the first entry with a matching id, or the type's default when none matches.
			return settings.Find (ts => ts.id == id);
		}

		public void UpdateActivePlayers(Dictionary<int, short> players)
		{
			// Subscribers receive this copy, not the caller's dictionary.
			activePlayers = new Dictionary<int, short> (players);
			if (activePlayersUpdatedHandler != null) {
				activePlayersUpdatedHandler (activePlayers);
			}
		}

	}
}
