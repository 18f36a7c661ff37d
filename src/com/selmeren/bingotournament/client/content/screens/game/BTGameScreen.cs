/*
 * Runs one bingo round between the local player and one opponent. Server events arrive as
 * StartRound or RestartRound, NewBall, Claimed, FalseClaim and GameFinished, and each one updates
 * the child presenters built in the constructor. The shared state is the list of drawn balls and
 * the phase settings. A phase lookup picks the first phase whose ball threshold reaches the
 * current count. initScreen, reached through StartRound or RestartRound, must run before the other
 * handlers, because they read settings, me and opp.
 */
using System;
using System.Collections.Generic;
using System.Collections;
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
	
	public sealed class BTGameScreen : Presenter<BTGameScreenView> {
		
		// presenters
		private BTBallsTube ballsTube;
		private BTCard card;
		private BTBallOverview ballOverview;
		private BTOppCard oppCard;
		private BTPlayersInfoPanel playersPanel;
		private BTControlsPanel controlsPanel;
		private BTResultDialog resultDialog;
		
		// data keeping
		
		private SRoundData.PlayerInfo me;
		// соперник
		private SRoundData.PlayerInfo opp;
		private TournamentSettings settings;
		private List<byte> balls;
		/// <summary>
		/// Phase index from the last check, compared in NewBall to detect a phase change.
		/// </summary>
		private int currentPhaseReal;
		/// <summary>
		/// Like currentPhaseReal, but every combine phase is folded into the last combine phase, so
		/// all of them count as one for the timer and phase messages.
		/// </summary>
		private int currentPhaseCombined;

		public BTGameScreen(BTClient client) {
			view = BTGameScreenView.Create();
			balls = new List<byte>();
			
			// баночка
			ballsTube = new BTBallsTube();
			view.AddPanel(ballsTube.View);
			// информация об игроке
			playersPanel = new BTPlayersInfoPanel(ballsTube.GetGameMessageLabel());
			view.AddPanel(playersPanel.View);
			// карточка
			card = new BTCard(this);
			view.AddPanel(card.View);
			// ининфа о банке
			ballOverview = new BTBallOverview();
			view.AddOverviewPanel(ballOverview.View);
			// карточка соперника
			oppCard = new BTOppCard();
			view.AddOverviewPanel(oppCard.View);
			// кнопки востановления и баланса
			controlsPanel = new BTControlsPanel(this);
			view.AddPanel(controlsPanel.View);
			// диалог по окончанию игры
			resultDialog = new BTResultDialog();
		}
		
		public void NewBall(STBingoMove m) {
			// Adding the ball first lets the phase lookups below see the new count.
			balls.Add(m.ball);
			ballsTube.NewBall(m.ball);
			ballOverview.SetBall(m.ball);
			
			// автомаркировка и получение чужого поля
			card.CheckUnmarked();
			
			oppCard.SetMarked(BTCard.UnpackCells(m.opponentCard));
         
            com.selmeren.client.Env.GetClient().addMsg(new Msg.Int(505, Utilities.pack(card.GetMarked())));
			
			// проверка смены фазы
			int currentPhase = getCurrentPhaseIndex(false);
			
			if (currentPhaseReal != currentPhase) {
				currentPhaseReal = currentPhase;
				
				// Speeds are per-ball intervals in milliseconds, so a smaller value than the
				// previous phase means faster balls and gets the speed-up label. Otherwise the
				// label shows balls left out of 75; for example, 30 drawn shows 45.
				if (settings.phases[currentPhase].speed < settings.phases[currentPhase - 1].speed) {
					ballsTube.ShowSpeedLabel(-1); // сообщение о повышении скорости
				} else {
					ballsTube.ShowSpeedLabel(75 - balls.Count);
				}
			}
			
			// The timer and phase message refresh only when the combined index moves, so stepping
			// between two combine phases shows nothing.
			if (currentPhaseCombined != getCurrentPhaseIndex(true)) {

				currentPhaseCombined = getCurrentPhaseIndex(true);
				int timeLeft100 = timeLeft();
                  playersPanel.UpdateTimer(timeLeft100);
				playersPanel.ShowPhaseMessage(getCurrentPhase(true).type, timeLeft100);
			}
		}
		
		public void StartRound(SRoundData m) {
			initScreen(m);
			
			// Example: 5 s until the start and a first-phase speed of 3000 give 5*1000+3000 = 8000
			// ms of locked claiming.
			int lockClaim = m.timeUntilRoundStart * 1000  + settings.phases[0].speed;
			card.ShowStartInfo(lockClaim);
			playersPanel.ShowStartMessage(settings.winType);
            controlsPanel.LockClaimButton(lockClaim);
		}
		
		public void RestartRound(SRoundData m) {
			initScreen(m);
			
			// The server's packed claimed cells feed both the marked and the claimed state of each
			// card.
			card.SetMarked(BTCard.UnpackCells(me.card.claimed));
			card.SetClaimed(BTCard.UnpackCells(me.card.claimed));
			
			oppCard.SetMarked(BTCard.UnpackCells(opp.card.claimed));
			oppCard.SetClaimed(BTCard.UnpackCells(opp.card.claimed));
			
			if (me.sanctionDuration > 0) {
				card.ShowFalseClaim(me.activeSanction, me.sanctionDuration);
			}
			
			if (opp.sanctionDuration > 0) {
				oppCard.ShowFalseClaim(opp.sanctionDuration);
			}
			
			// The tube replays only its most recent balls, and the countdown starts with no delay.
			ballsTube.Restore(m.balls);
			StartTimer();
		}
		
		private void initScreen(SRoundData m) {
			// Reset clears the old list, which is then replaced by a copy, so a list obtained
			// earlier from GetBalls stops following the round.
			Reset();
			
			balls = new List<byte>(m.balls);
			settings = m.settings;
			// The indices are taken from the restored count, so the next ball announces a phase
			// only if the phase really changes.
			currentPhaseReal = getCurrentPhaseIndex(false);
			currentPhaseCombined = getCurrentPhaseIndex(true);
			
			foreach (SRoundData.PlayerInfo player in m.players) {
				// Every non-local uid is stored as opp, so with more than two players the last one
				// wins.
				if (player.uid == com.selmeren.client.Env.GetMe().getId()) {
					me = player;
				} else {
					opp = player;
				}
			}
			
			card.Set(me.card.data);
			oppCard.Set(opp.card.data);
			playersPanel.Init(me, opp);
			ballOverview.SetBalls(m.balls);
		}
		
		public void Reset() {
			balls.Clear();
			ballOverview.Reset();
			card.Reset();
			oppCard.Reset();
			ballsTube.Reset();
			controlsPanel.Reset();
			playersPanel.Reset();
			currentPhaseReal = 0;
			currentPhaseCombined = 0;
		}
		
		public void Claim() {
			com.selmeren.client.Env.GetClient().addMsg(new Msg.Int(504, Utilities.pack(card.GetMarked())));
		}
		
		public void FalseClaim(SFalseClaim m) {
			BitArray marked = new BitArray(8 * 8);
			BitArray claimed = new BitArray(8 * 8);
			Utilities.unpack(marked, m.marked);
			Utilities.unpack(claimed, m.claimed);
			
			// Only the local card takes the server's marks and gets claiming locked. The opponent
			// gets only the penalty display, and an unknown uid changes nothing.
			if (m.uid == me.uid) {
				card.SetMarked(marked);
				card.SetClaimed(claimed);
				card.ShowFalseClaim(m.type, m.lockDuration);
				controlsPanel.LockClaimButton(m.lockDuration);
			} else if (m.uid == opp.uid) {
				oppCard.ShowFalseClaim(m.lockDuration);
			}
		}
		
		public void Claimed(SClaimed m) {
			BitArray marked = BTCard.UnpackCells(m.marked);
			BitArray claimed = BTCard.UnpackCells(m.claimed);

			if (m.uid == me.uid) {
				// The local prize count grows by this claim's prize count, while the panel
				// receives the server's running total.
				me.prizes += (byte)m.prizes.Length;
				card.SetMarked(marked);
				card.SetClaimed(claimed);
				card.ShowClaim(m.prizes);
				playersPanel.Claimed(true, m.prizesCollectedTotal, settings.winType);
			} else if (m.uid == opp.uid) {
				opp.prizes += (byte)m.prizes.Length;	
				oppCard.SetMarked(marked);
				oppCard.SetClaimed(claimed);
				playersPanel.Claimed(false, m.prizesCollectedTotal, settings.winType);
			}
			
			// The sound, the hint hiding and card.Claimed run for either player's claim.
			com.selmeren.client.Env.GetAudioSystem().play(BTKeySet.SFX_DOUBED);
			HideCanClaim();
			card.Claimed(m.prizes);
		}
		
		public void GameFinished(SStageFinished m) {
			// The dialog is initialised before the tournament is removed or advanced, because its
			// Init looks the tournament up by id.
			resultDialog.Init(m, me, opp);
			resultDialog.Show();
			
			if (m.tournamentFinished) {
				TournamentManager.Instance.RemoveTournament(m.tournamentId);
			} else {
				TournamentManager.Instance.GetTournament(m.tournamentId).CurrentStage = (byte)(m.stage.id + 1);
				TournamentManager.Instance.UpdateTournament(TournamentManager.Instance.GetTournament(m.tournamentId));
			}

			playersPanel.GameFinished();
		}
		
		public void StartTimer() {
			playersPanel.StartTimer(timeLeft(), 0);
		}
		
		public void StartTimerWithFirstBall() {
			playersPanel.StartTimer(timeLeft(), settings.phases[0].speed);
		}
		
		private int timeLeft() {
			int timeLeftMS = 0;
			int finalBalls = getCurrentPhase(true).balls;
			
			// Sums the speed of the phase that each ball number falls in, from the current count
			// through the final threshold. Example: thresholds 30 (3000) and 75 (2000) with 29
			// drawn and no combine phases: i = 29 and 30 both map to the first phase, giving 6000.
			for (int i = balls.Count; i <= finalBalls; i++) {
				timeLeftMS += settings.phases.Find(p => p.balls >= i).speed;
			} 

			return timeLeftMS;
		}
		
		private Phase getCurrentPhase(bool combined) {
			// Find takes the first phase in list order, so the result relies on phases being
			// listed by rising threshold.
			Phase phase = settings.phases.Find(p => p.balls >= balls.Count);
			
			if (combined) {
				// Any combine phase maps to the last combine phase in the list; with flags true,
				// true, false, phases 0 and 1 both give phase 1.
				return (phase.combine) ? 
					settings.phases.FindLast(p => p.combine) :
					phase;
			}

			return phase;
		}
		
		private int getCurrentPhaseIndex(bool combined) {
			int phase = settings.phases.FindIndex(p => p.balls >= balls.Count);
			
			if (combined) {
				return (settings.phases.Get(phase).combine) ? 
					settings.phases.FindLastIndex(p => p.combine) :
					phase;
			}
			
			return phase;
		}
		
		/// <summary>
		/// Returns the live list, so callers see later balls until initScreen swaps in a new list.
		/// </summary>
		public List<byte> GetBalls() {
			return balls;
		}
		
		public void ShowCanClaim(bool force = false) {
			// Animate button
			if (com.selmeren.client.Env.GetBoolean(BTKeySet.SHOW_CAN_CLAIM_ANIMATION) || force) {

				// The first unforced showing under the only-once setting switches the animation
				// setting off, so later unforced calls do nothing; forced calls leave both
				// settings as they are.
				if (com.selmeren.client.Env.GetBoolean(BTKeySet.SHOW_CAN_CLAIM_ANIMATION_ONLY_ONCE) && !force) {
					com.selmeren.client.Env.Put(BTKeySet.SHOW_CAN_CLAIM_ANIMATION, false);
				}
				
				controlsPanel.ShowCanClaimAnimation();
			}
		}
		
		public void HideCanClaim() {
			controlsPanel.HideCanClaimAnimation();
		}
	}
}
