/*
 * Handles client messages in the state that reports itself as "Free", switching on the message id:
 * some ids are passed on with sendMsg, some drive listener and dialog calls, and many move the
 * client to another numbered state through setState. One overload takes Msg objects and one takes
 * Message objects, and each hands unmatched ids to base.processMessage. Join and create requests
 * first pass a funds check against a join price, using energy or balance depending on
 * ENABLE_ROOM_THEME, and a check against ONLY_VIP_CAN_CREATE_GAME. The listener's joinOffers and
 * waitApproval fields are read across cases to decide whether to return to state 1 or to ignore a
 * request.
 */
using com.selmeren.client;
using UnityEngine;
using System.Collections.Generic;

using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data;

using com.selmeren.nio;
using com.selmeren.client.data.game;
using com.selmeren.client.data.tracking;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.gui;

namespace  com.selmeren.client.state{
	
	public class BasicStateFree : State
	{
		/// <summary>
		/// The parameterless form builds a fresh BasicStateCommon for the base, and the second lets
		/// a caller supply an existing instance.
		/// </summary>
		public BasicStateFree() : base(new BasicStateCommon()){}
		public BasicStateFree(BasicStateCommon state) : base(state){}
		
		/// <summary>
		/// Each case casts the message to the subtype it expects for that id (Msg.Int, CJoin,
		/// SRestoreGame and so on), so a message of another type under that id throws
		/// InvalidCastException.
		/// </summary>
		public override void processMessage(Msg m){
			switch(m.getId()){
				
				case 919:
					Env.GetClient().Logout();
					break;
				
				case 914:
					// Sets state 11 before sending MC_START_PRACTISING and starting the tutorial,
					// then hands the client a Msg.Str with id 335 that carries the tutorial button
					// key.
					setState(11);
					sendMsg(Protocol.MC_START_PRACTISING);
					listener.startTutorial();
					Env.GetClient().addMsg(new Msg.Str(335, DefaultKeySet.UI_TUTORIAL_BUTTON));
					break;
				
				case 913:
					setState(8);
					break;
				
				case 136:
					listener.joinOffer((SJoinOffer) m);
					break;
				
				case 133:
					listener.guestReminder();
					break;
				
				case 137:
					// Removes the offer whose id is the Int value; the state drops back to 1 only
					// once no offers remain, otherwise the current state is kept.
					listener.removeJoinOffer(((Msg.Int) m).Value);
					if(listener.joinOffers.Count==0){
						setState(1);
					}
					break;
				
				case 920:
					((CJoin)m).SetId(326);
					// The lobby event is tracked only on the 920 entry; the SetId call above
					// rewrites the id to 326, so the shared path below forwards it as a 326 join.
					Tracker.lobby("JOIN_GAME","OPEN");
					goto case 326;
				
				case 326:

                    // A join is ignored while the wait-approval panel created by case 195 is
                    // visible.
                    if (listener.waitApproval != null && listener.waitApproval.isShown()) {
						break;
					}

                    var entranceGame = Env.GetGame(((CJoin)m).gameId);

                    // An unknown game id, where GetGame returns null, counts as price 0, so the
                    // check below fails only if energy or balance is already negative.
                    int joinPrice = entranceGame != null ? entranceGame.getJoinPrice() : 0;
					
					// With ENABLE_ROOM_THEME on, energy is checked, otherwise balance; e.g.
					// balance 50 and price 80 gives -30, so the out-of-funds branch runs and
					// nothing is sent.
					if ((Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) ?
						(Env.GetMe().GetEnergy() - joinPrice < 0) : 
						(Env.GetMe().getBalance() - joinPrice < 0))
					{
						if ((Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false))) {
							Env.ShowAddEnergyDialog(true);
						}
						else
						{
							OutOfMoneyOverlay ombuilder = new OutOfMoneyOverlay(null);
							ombuilder.Show();
						}
						Tracker.globalNoCreditsShown(joinPrice);
						Env.GetClient().listener.setButtons(ClientListener.btFree);
					}
					else
					{
						if (entranceGame != null) {
							Tracker.createRound(entranceGame.getJoinPrice(), "LOBBY_JOIN",
							                    entranceGame.getTypeForTracker(), entranceGame.isTeamGame(),
							                    -1, true);
						}

                        // A gameId of -1 skips the waiting dialog; any other id shows it before
                        // the request goes out.
                        if (((CJoin)m).gameId != -1) {
                            WaitingDialog.Show();
                        }

                        // Queue-mode games never send the CJoin: the dialog just shown is hidden
                        // again and joinToQueueGame takes over.
                        if (entranceGame != null && entranceGame.isQueueMode()) {
                            WaitingDialog.Hide();
                            entranceGame.joinToQueueGame();
                        } else {
                            sendMsg(m);
                        }
                    }
					break;
				
				case 321:
					CAcceptJoinOffer acceptOffer = (CAcceptJoinOffer) m;
					// The offer is removed and the answer forwarded first; only a declined offer
					// with no others pending returns to state 1, and an accepted one leaves the
					// state unchanged here.
					listener.removeJoinOffer(acceptOffer.uid);
					sendMsg(m);
					if(!acceptOffer.accept && listener.joinOffers.Count==0){
						setState(1);
					}
					// round is used only when the offer was accepted and the game is known
					// locally.
					BasicGame round = Env.GetGame(acceptOffer.gameId);
					if(acceptOffer.accept && round != null){
						Tracker.createRound(round.getJoinPrice(), "FRIEND_JOIN",
						                    round.getTypeForTracker(), round.isTeamGame(),
						                    -1, false);
					}
					break;
				
				case 353:
					// Sets state 13, then shares the forwarding in case 717.
					setState(13);
					goto case 717;
				
				case 717:
					sendMsg(m);
					break;
				
				case 175:
					setState(9);
					listener.snoopOk(m);
					WaitingDialog.Hide();
					break;
				
				case 176:
					// The reason key is LB_SNOOP_FAILED_REASON_ plus the Int value, e.g. value 2
					// reads LB_SNOOP_FAILED_REASON_2, inserted into the failure text with
					// UIUtils.insert; the OK button carries a null message.
					new OverlayPanel(Env.GetString("LB_SNOOP_FAILED_TITLE"),
					                 UIUtils.insert(Env.GetString("LB_SNOOP_FAILED_TEXT"),
					                                Env.GetString("LB_SNOOP_FAILED_REASON_"+((Msg.Int)m).Value)),
					                 new string[]{Env.GetString(DefaultKeySet.LB_OK)},
					                 new Msg[]{null}, 200, null, null).showPanel(false);
					setState(1);
					WaitingDialog.Hide();
					break;
				
				case 346:
					// The waiting dialog shown here is hidden again by case 175 or 176.
					WaitingDialog.Show();
					sendMsg(m);
					Tracker.snoopGamePress();
					Tracker.lobby("SNOOP","OPEN");
					break;
				
				case 195:
					WaitingDialog.Hide();
					// Stored in listener.waitApproval so that joins (326) and creates (339) are
					// ignored while it is shown; its withdraw button sends MC_JOIN_WITHDRAW.
					listener.waitApproval = new OverlayPanel(
						Env.GetString("LB_WAIT_APPROVAL_TITLE"),
						Env.GetString("LB_WAIT_APPROVAL_TEXT"),
						new string[]{Env.GetString(DefaultKeySet.LB_WITHDRAW)},
						new Msg[]{Protocol.MC_JOIN_WITHDRAW},
						200, null, null);
					listener.waitApproval.showPanel(false);
					break;
				
				case 362:
					// Clearing waitApproval lifts the block set by case 195 before returning to
					// state 1 and forwarding.
					listener.waitApproval = null;
					setState(1);
					sendMsg(m);
					break;

				case 144: listener.joinFailed(((Msg.Int) m).Value);
					WaitingDialog.Hide();
					break;

				case 146:
					// The repay prompt appears only when NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED
					// is explicitly false, since it defaults to true, and the transaction window
					// is enabled.
					if (!Env.GetBoolean(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, true) &&
					    client.IsTransactionWindowEnabled()) {
						client.getCurrentTransactionDialog().showRepay(((SRepayTransaction)m).timeout, ((SRepayTransaction)m).creatorName);
					}
					break;

				case 193: 
					listener.joinSuccessful2(((Msg.Int) m).Value);
					WaitingDialog.Hide();
					break;
				
				case 205:
					if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) {
						Env.Put(DefaultKeySet.THEME_SELECTION_MODE, false);
						Env.GetMe().fireOnChange();
						Env.GetClient().contentPane.showMainScreen();
					}
					
					SRestoreGame restoreGame = (SRestoreGame)m;
					// The state follows whoMoveUID: the user's own id gives 6, another positive id
					// gives 7, and zero or below gives 4; e.g. whoMoveUID 0 sets state 4.
					if(restoreGame.whoMoveUID == Env.GetMe().getId()){
						setState(6);
					}else if(restoreGame.whoMoveUID > 0){
						setState(7);
					}else{
						setState(4);
					}
					this.client.listener.restoreGame(m);
					break;
								
				case 154:
					// Unlike case 137, the state check runs before the listener is notified.
					if(listener.joinOffers.Count==0){
						setState(1);
					}
					listener.inviteFailed();
					break;
				
				case 127:
					listener.showBoard();
					break;
				
				case 119:
					listener.kickedOut();
					break;
				
				case 900:
					// With ONLY_VIP_CAN_CREATE_GAME set, only a VIP who is not an aspirant, or an
					// admin, may go on; anyone else is only shown the board.
					if (Env.GetBoolean(DefaultKeySet.ONLY_VIP_CAN_CREATE_GAME, false) &&
					    (!Env.GetMe().isVip() || Env.GetMe().isAspirant()) && !Env.GetMe().isAdmin()) {
						listener.showBoard();
						break;
					}

					// The invited list is created on first use and grows with every 900 handled
					// here; the listener's create-game message is then queued and both room
					// buttons are disabled.
					if (listener.invitedPlayers == null){
						listener.invitedPlayers = new List<Msg>();
					}
					listener.invitedPlayers.Add(m);
					addMsg(listener.getCreateGameMsg());
					this.client.contentPane.roomScreen.canCreateNewGame(false);
					this.client.contentPane.roomScreen.canStartPractice(false);
					break;
				
				case 124:
				// These ids stop here and never reach base.processMessage.
				case 210:
				case 311:
				case 323:
				case 347:
					break;
				
				default:
					// The inner switch handles the remaining ids, and anything it does not match
					// still goes to base.processMessage.
					switch (m.getId())
					{
						case 201:
							listener.guestGameLimit();
							listener.guestReminder();
							break;
							
						case 339:
							// Create request: the same wait-approval, VIP and funds checks as the
							// 326 join, but the price comes from the room screen rather than from
							// a game.
							if (listener.waitApproval != null && listener.waitApproval.isShown()) {
								break;
							}

							if (Env.GetBoolean(DefaultKeySet.ONLY_VIP_CAN_CREATE_GAME, false) &&
							    (!Env.GetMe().isVip() || Env.GetMe().isAspirant()) && !Env.GetMe().isAdmin()) {
								listener.showBoard();
								break;
							}
							
							int currentJoinPrice =
								Env.GetClient().contentPane.roomScreen.getCurrentJoinPrice();
							
							if ((Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) ?
							    (Env.GetMe().GetEnergy() - currentJoinPrice < 0) : 
							    (Env.GetMe().getBalance() - currentJoinPrice < 0))
							{
								if ((Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false))) {
									Env.ShowAddEnergyDialog(true);
								}
								else
								{
									var ombuilder = new OutOfMoneyOverlay(null);
									ombuilder.Show();
								}
								Env.GetClient().listener.setButtons(ClientListener.btFree);
								Tracker.globalNoCreditsShown(currentJoinPrice);
							}
							else
							{
								// The waiting dialog shown here is hidden by case 159 in the
								// Message overload.
								WaitingDialog.Show();
								sendMsg(m);
							}
							
							break;
						
						default:
							base.processMessage(m);
							break;
					}
					
					break;
			}
		}
		
		/// <summary>
		/// Message overload: fields are read by position, e.g. getIntAt(1) in case 205 plays the
		/// role that whoMoveUID plays in the Msg overload.
		/// </summary>
		public override void processMessage(Message m){
			switch(m.getId()){
				case 205:
					if(Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)){
						Env.Put(DefaultKeySet.THEME_SELECTION_MODE, false);
						Env.GetMe().fireOnChange();
						Env.GetClient().contentPane.showMainScreen();
					}
					if(m.getIntAt(1) == Env.GetMe().getId()){
						setState(6);
					}else if(m.getIntAt(1) > 0){
						setState(7);
					}else{
						setState(4);
					}
					this.client.listener.restoreGame(m);
					break;

				case 192:
					setState(3);
					listener.contentPane.showScreen(GameScreenType.WAITING_FOR_PLAYERS);
                    
					listener.joinSuccessful(m); 
					WaitingDialog.Hide();
					break;
				
				case 175:
					setState(9);
					listener.snoopOk(m);
					WaitingDialog.Hide();
					break;

				case 159:
					setState(3);
					listener.gameCreated(m);
					listener.contentPane.showScreen(GameScreenType.CREATE_GAME);

					// The room screen's play-now flag is used once: it is cleared, and if
					// client.cgd exists it is applied and the screen switches straight to waiting
					// for players.
					if(client.contentPane.roomScreen != null && client.contentPane.roomScreen.playNowGame)
					{
						client.contentPane.roomScreen.playNowGame = false;
						if (client.cgd!=null){
							client.cgd.apply();
							listener.contentPane.showScreen(GameScreenType.WAITING_FOR_PLAYERS);
						}
							
					}
					
					Env.GetAudioSystem().play(DefaultKeySet.SF_CREATE_GAME);
					WaitingDialog.Hide();
                    break;

				case 145:
					// Id 145 stops here without reaching base.processMessage.
					break;

                case 339:
					// Unlike the Msg version of 339, there is no funds or wait-approval check; the
					// early return also skips the dialog and sendMsg.
					if (Env.GetBoolean(DefaultKeySet.ONLY_VIP_CAN_CREATE_GAME, false)) {
                        if ((!Env.GetMe().isVip() || Env.GetMe().isAspirant()) && !Env.GetMe().isAdmin()) {
                            listener.showBoard();
                            return;
                        }
                    }
					WaitingDialog.Show();
					sendMsg(m);
					break;

				case 324:
				case 348:
				case 734:
					sendMsg(m);
					break;

				default:
					base.processMessage(m);
					break;
			}
		}
		
		public override string ToString(){
			return "Free";
		}
	}
}
