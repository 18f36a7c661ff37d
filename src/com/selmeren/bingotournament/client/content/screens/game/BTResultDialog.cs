/*
 * End-of-stage dialog. Init stores the tournament id and fills the view with the stage result and
 * the tournament's settings. Show and Hide go through Env's dialog handling, and both actions
 * return to the lobby.
 */
using UnityEngine;
using com.selmeren.util;
using com.selmeren.client.content.screens;
using com.selmeren.nio;
using com.selmeren.client.content.screens.main;
using com.selmeren.bingotournament.client.content.screens.game.view;
using com.selmeren.bingotournament.client.content.screens.game.view.gamecard;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.util.support;
using com.selmeren.bingotournament.client.content.screens.lobby;

namespace com.selmeren.bingotournament.client.content.screens.game {
	internal sealed class BTResultDialog : Presenter<BTResultDialogView> {
		
		private long tournamentId;

		public BTResultDialog() {
			view = BTResultDialogView.Create(this);
		}

		public void Init(SStageFinished m, SRoundData.PlayerInfo me, SRoundData.PlayerInfo opp) {
			// Init must run while the tournament is still registered, since its settings are found
			// through it; BTGameScreen calls Init before removing a finished tournament.
			Tournament tor = TournamentManager.Instance.GetTournament(m.tournamentId);
			TournamentSettings settings = TournamentSettingsManager.Instance.GetSettings(tor.settingsId);
			tournamentId = m.tournamentId;
			view.Init(m, settings, me, opp);
		}
		
		public void Show() {
			com.selmeren.client.Env.ShowDialog(view);
		}
		
		public void Hide() {
			com.selmeren.client.Env.HideDialog(view);
		}
		
		public void ReturnToLobby() {
			com.selmeren.client.Env.GetClient().contentPane.showScreen(MainScreenType.LOBBY);
			Hide();
		}
		
		public void NextStage() {
			com.selmeren.client.Env.GetClient().contentPane.showScreen(MainScreenType.LOBBY);
			// A finished tournament has been removed by this point, so tor is null and only the
			// lobby is shown.
			Tournament tor = TournamentManager.Instance.GetTournament(tournamentId);
			if (tor != null) {
				((BTHomeScreen)com.selmeren.client.Env.GetClient().contentPane.homeScreen).ShowTournamentDialog(tor);
			}
			Hide();
		}
	}
}
