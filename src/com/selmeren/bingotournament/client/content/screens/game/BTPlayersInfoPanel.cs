/*
 * Thin presenter over the players info view: every method forwards straight to the view, which
 * BTGameScreen drives for player setup, claim results, the round countdown, and start and phase
 * messages.
 */
using System;
using com.selmeren.nio;
using com.selmeren.client.data.player;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui;
using com.selmeren.bingotournament.client.content.screens.game.view;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.bingotournament.client.data;

namespace com.selmeren.bingotournament.client.content.screens.game {
	sealed internal class BTPlayersInfoPanel : Presenter<BTPlayersInfoPanelView> {	
		
		public BTPlayersInfoPanel(Graphic gameMessageLabel) {
			view = BTPlayersInfoPanelView.Create(this, gameMessageLabel);
		}
		
		public void Init(SRoundData.PlayerInfo me, SRoundData.PlayerInfo opp) {
			view.Init(me, opp);
		}
		
		/// <summary>
		/// prizes is the running total collected, not this claim's count. The prize display is
		/// updated before the claim message appears.
		/// </summary>
		public void Claimed(bool me, int prizes, WinType winType) {
            view.UpdatePrizes(me, prizes);
            view.ShowClaimMessage(me, prizes, winType);
		}

		public void UpdateTimer(int timeLeft) {
			view.UpdateTimer(timeLeft);
		}
		
		/// <summary>
		/// delay is passed on unchanged; BTGameScreen sends either 0 or the first phase's per-ball
		/// speed.
		/// </summary>
		public void StartTimer(int timeLeft, int delay) {
			view.StartTimer(timeLeft, delay);
		}
		
		public void ShowMessage(string msg) {
			view.ShowMessage(msg);
		}
		
		public void ShowStartMessage(WinType winType) {
			view.ShowStartMessage(winType);
		}
		
		public void ShowPhaseMessage(Phase.Type type, int time) {
			view.ShowPhaseMessage(type, time);
		}
		
		public void Reset() {
			view.Reset();
		}

		public void SetPhase(int currentPhase) {
			view.SetPhase(currentPhase);
		}

		public void GameFinished() {
			view.GameFinished();
		}
	}
}
