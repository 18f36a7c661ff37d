/*
 * Builds the tournament lobby home screen and connects it to live data. The constructor creates
 * the info dialog and the two tournament list views, moves each list into its panel on the screen
 * view, and subscribes the lists to the tournament and settings managers. Running-tournament
 * events feed ActiveTournamentsView, while settings and active-player counts feed
 * NewTournamentsView. The first full tournament list also triggers firstShow. After one frame it
 * opens the running panel if the player has tournaments, and the new panel otherwise. It then
 * stops listening for list updates.
 */
using com.selmeren.bingotournament.client.content.screens.lobby.view;
using com.selmeren.bingotournament.client.data;
using com.selmeren.client;
using com.selmeren.client.content.dialogs.gameerrors;
using com.selmeren.client.content.screens.main.lobby.home;
using com.selmeren.client.gui.ugui;
using UnityEngine;

namespace com.selmeren.bingotournament.client.content.screens.lobby
{
	internal sealed class BTHomeScreen : HomeScreen
	{
		private BTWelcomeScreen welcomeScreen;

		private NewTournamentsView newTournamentsView;

		private ActiveTournamentsView activeTournamentsView;

		private TournamentInfoDialog tournamentInfoDialog;

		public BTHomeScreen()
		{
			tournamentInfoDialog = new TournamentInfoDialog(this);
			newTournamentsView = NewTournamentsView.Create(this);
			GetView<BTHomeScreenView>().AddNewTournamentsView(newTournamentsView.transform);
			activeTournamentsView = ActiveTournamentsView.Create(this);
			GetView<BTHomeScreenView>().AddRunningTournamentsView(activeTournamentsView.transform);
			// Single add, update and remove events patch the running list in place, while
			// tournamentsUpdated rebuilds it from the full list.
			TournamentManager.Instance.tournamentAdded += activeTournamentsView.AddTournament;
			TournamentManager.Instance.tournamentUpdated += activeTournamentsView.UpdateTournament;
			TournamentManager.Instance.tournamentRemoved += activeTournamentsView.RemoveTournament;
			TournamentManager.Instance.tournamentsUpdated += activeTournamentsView.UpdateTournaments;
			// firstShow is added after UpdateTournaments, so on a list update the running list is
			// rebuilt before the panel switch is scheduled.
			TournamentManager.Instance.tournamentsUpdated += firstShow;
			TournamentSettingsManager.Instance.settingsUpdated += newTournamentsView.UpdateSettings;
			TournamentSettingsManager.Instance.activePlayersUpdated += newTournamentsView.UpdatePlayers;
		}

		protected override HomeScreenView CreateView() => BTHomeScreenView.Create(this);

		public void AddChat(RectTransformPanel chat)
		{
			GetView<BTHomeScreenView>().AddChat(chat);
		}

		public void ShowWelcomeScreen()
		{
		}

		public void ShowTournamentDialog(Tournament tournament)
		{
			tournamentInfoDialog.Show(tournament);
		}

		public void ShowTournamentDialog(TournamentSettings tournamentSettings)
		{
			tournamentInfoDialog.Show(tournamentSettings);
		}

		/// <summary>
		/// reason is used directly as an index into the failure key table, so it must fall within
		/// that table's range.
		/// </summary>
		public void StartTournamentFailed(int reason)
		{
			// The info dialog is hidden first so the error dialog is not stacked over it.
			tournamentInfoDialog.Hide();
			DefaultErrorDialog.ShowCustomError("Error", Env.GetString(BTKeySet.START_TOURNAMENT_FAILED_RESONS[reason]), "OK", null, true, null);
		}

		public void ShowNewTournaments()
		{
			GetView<BTHomeScreenView>().ShowNewTournaments();
		}

		public void ShowRunningTournaments()
		{
			GetView<BTHomeScreenView>().ShowRunningTournaments();
		}

		private void firstShow(System.Collections.Generic.List<Tournament> tournaments)
		{
			// The count is captured now as a bool, so later changes to the list do not affect the
			// choice. The client's parentBehaviour hosts the coroutine because coroutines need a
			// MonoBehaviour to run on.
			Env.GetClient().parentBehaviour.StartCoroutine(DelayedShow(tournaments.Count > 0));
		}

		private System.Collections.IEnumerator DelayedShow(bool hasStartedTournaments)
		{
			// Waits until the end of the current frame before switching the swipe panel.
			yield return new WaitForEndOfFrame();
			if (hasStartedTournaments)
			{
				ShowRunningTournaments();
			}
			else
			{
				ShowNewTournaments();
			}
			// Unsubscribing here means later list updates no longer move the player's chosen
			// panel.
			TournamentManager.Instance.tournamentsUpdated -= firstShow;
		}
	}
}
