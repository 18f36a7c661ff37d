/*
 * Handles messages while a game is waiting to start: invite, cancel and start requests are
 * forwarded, the start or failure of the game is reported, and invitation and start-failure panels
 * are shown. Case 121 starts the game in state 5, and case 124 returns to state 1. Two panel
 * references, startGameFailed here and listener.inviting, are checked with isShown so a new panel
 * is not built while one is open. The constructors give the base a BasicStateGameCommon, and
 * unmatched ids go to base.processMessage.
 */
using com.selmeren.client;
using UnityEngine;

using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data;

using com.selmeren.nio;
using com.selmeren.client.data.player;
using System.Globalization;
using com.selmeren.client.data.tracking;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.chat;
using com.selmeren.client.content;
using com.selmeren.client.gui;

namespace  com.selmeren.client.state{
	
	public class BasicStateGameEntrance : State
	{
		/// <summary>
		/// The last start-failure panel; while it is shown, further 122 messages are ignored.
		/// </summary>
		protected internal OverlayPanel startGameFailed;
		
		public BasicStateGameEntrance() : base(new BasicStateGameCommon()){}
		
		public BasicStateGameEntrance(BasicStateGameCommon state) : base(state){}
		
		public override void processMessage(Msg m){
			switch(m.getId()){
				case 309:
				case 310:
				case 320:
				case 323:
				case 328:
				case 329:
				case 332:
				case 361:
				case 365:
				case 371:
					sendMsg(m);
					break;

				case 124:
					// The finish reason reaches the transaction dialog only in money mode, with
					// NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED explicitly false and a transaction
					// window enabled; the state returns to 1 in every case.
					if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false) &&
					    !Env.GetBoolean(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, true) &&
					    client.IsTransactionWindowEnabled()) {
						// Looks up LB_GAME_FINISH_REASON_ plus the Int value, e.g.
						// LB_GAME_FINISH_REASON_4 for 4, and falls back to the _0 text when no
						// such key exists.
						string reasonKey = "LB_GAME_FINISH_REASON_" + ((Msg.Int) m).Value;
						string reasonText = Env.Exists(reasonKey)
							? Env.GetString(reasonKey)
							: Env.GetString(DefaultKeySet.LB_GAME_FINISH_REASON_0);
						Env.GetClient().getCurrentTransactionDialog().gameFinished(reasonText);
					}
					setState(1);
					break;

				case 127:
					listener.showBoard();
					break;
					
				case 119: 
					listener.kickedOut();
					break;
					
				case 121: 
					setState(5);
					listener.gameStarted(((Msg.Str)m).Value);
					Env.GetAudioSystem().play(DefaultKeySet.SF_GAME_STARTS);
					
					// Only the creator, matched by name, records the game-started event, while
					// started and startRound run for every player.
					if (Env.GetMyGame().getCreator() == Env.GetMe().getName())
					{
						Tracker.createGameGameStarted(Env.GetMyGame().getJoinPrice());
					}

                    Env.GetMyGame().started();
					Tracker.startRound();
					break;
					
				case 122:
					// The whole case is skipped while the previous failure panel is shown, so
					// repeated 122 messages do not stack panels.
					if(startGameFailed == null || !startGameFailed.isShown()){
						// Value 0: a VIP or admin with VIPS_CAN_START_GAME_EVEN_IF_NOT_ALL_READY
						// gets a panel whose first button sends Msg.Bool 310 true, and others get
						// OK only; value 2 shows the reason-17 text; any other value returns to
						// the main screen with a chat note.
						if(((Msg.Int) m).Value == 0){
							if(Env.GetBoolean(DefaultKeySet.VIPS_CAN_START_GAME_EVEN_IF_NOT_ALL_READY, false) &&
								(Env.GetMe().isVip() || Env.GetMe().isAdmin())){
								startGameFailed = new OverlayPanel(Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_TITLE),
									Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY_VIP),
									new string[]{Env.GetString(DefaultKeySet.LB_START_GAME), Env.GetString(DefaultKeySet.LB_CANCEL)},
									new Msg[]{new Msg.Bool(310, true)},
									220, null, null);
									
							}else{
								startGameFailed = new OverlayPanel(Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_TITLE),
									Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_CONTNENT_NOT_ALL_ARE_READY),
									new string[]{ Env.GetString(DefaultKeySet.LB_OK)}, null, 220, null, null);
							}
							startGameFailed.showPanel(false);
						}else if(((Msg.Int) m).Value == 2){
							startGameFailed = new OverlayPanel(Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_TITLE ),
							                                 Env.GetString(DefaultKeySet.LB_JOIN_FAILED_REASON_17),
							                                 new string[]{ Env.GetString(DefaultKeySet.LB_OK)}, null, 220, null, null);
							startGameFailed.showPanel(false);
						}else{
							Env.GetClient().contentPane.showScreen(ContentPane.ScreenType.MAIN);
							Env.GetChat().addInfoMessage(
								new object[]{ ChatType.GAME, Env.GetString(DefaultKeySet.LB_START_GAME_FAILED_NOT_ENOUGH_PLAYERS), Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND), true});
						}
					}
					break;

                case 359:
					listener.removeJoinRequests(((CJoinAccept) m).uid);
					sendMsg(m);
					break;

				case 360:
					listener.removeJoinRequests(((Msg.Int) m).Value);
					sendMsg(m);
					break;

				case 311:
					// Clears pending join requests and any open inviting panel before forwarding
					// the leave.
					listener.removeAllJoinRequests();
					if (listener.inviting != null && listener.inviting.isShown()) {
						listener.inviting.hidePanel();
					}
					sendMsg(m);
					Tracker.lobby("JOIN_GAME", "BACK");
					break;

				case 138:
					listener.inviting.hidePanel();
					break;

				case 139:
					listener.joinOfferDeclined(((Msg.Str)m).Value);
					break;

				case 167:
					// In money mode the timeout panel is skipped; the waiting dialog is hidden
					// either way. Case 166 differs only in filling <creator> from the Str value.
					if (!Env.GetBoolean(DefaultKeySet.MODE_MONEY, false)) {
						new OverlayPanel(Env.GetString(DefaultKeySet.LB_GAME_CREATE_TIMEOUT_TITLE),
							Env.GetString(DefaultKeySet.LB_GAME_CREATE_TIMEOUT_CREATOR_TEXT)
								.Replace("<user>", Env.GetMe().Name).Replace("<creator>", Env.GetMe().Name),
							new string[]{ Env.GetString(DefaultKeySet.LB_OK)}, null, 220, null, null).showPanel(false);
					}
					WaitingDialog.Hide();
					break;

				case 166:
					if (!Env.GetBoolean(DefaultKeySet.MODE_MONEY, false)) {
						new OverlayPanel(Env.GetString(DefaultKeySet.LB_GAME_CREATE_TIMEOUT_TITLE),
							Env.GetString(DefaultKeySet.LB_GAME_CREATE_TIMEOUT_PLAYER_TEXT)
								.Replace("<user>", Env.GetMe().Name).Replace("<creator>", ((Msg.Str)m).Value),
							new string[]{ Env.GetString(DefaultKeySet.LB_OK)}, null, 220, null, null).showPanel(false);
					}
					WaitingDialog.Hide();
					break;

				case 900:
					// Acts only for a known player and when no inviting panel is open: it queues a
					// 320 for the invited id and shows a cancel panel whose button sends a 323
					// with the same id.
					int invitedId = ((Msg.Int) m).Value;
					BasicPlayer invitedPlayer = Env.GetPlayer(invitedId);
					if (invitedPlayer != null) {
						if (listener.inviting == null || !listener.inviting.isShown()) {
							addMsg(new Msg.Int(320, invitedId));
							string invitingText = Env.GetString(DefaultKeySet.LB_YOU_INVITING);
							// Rating and level are formatted with the invariant culture, so the
							// text does not depend on the device locale; balance goes through
							// UIUtils.moneyToString.
							invitingText = invitingText.Replace("<name>", invitedPlayer.Name)
								.Replace("<rating>", invitedPlayer.getRating().ToString(CultureInfo.InvariantCulture))
								.Replace("<level>", invitedPlayer.getLevel().ToString(CultureInfo.InvariantCulture))
								.Replace("<balance>", UIUtils.moneyToString(invitedPlayer.getBalance(), false));
							listener.inviting = new OverlayPanel(Env.GetString("LB_INVITING_TITLE"), invitingText,
								new string[]{ Env.GetString(DefaultKeySet.LB_CANCEL)},
								new Msg[]{ new Msg.Int(323, invitedId) }, 220, null, null);
							listener.inviting.showPanel(false);
						}
					}
					break;

				case 907:
					// Mask 0, the same value as BUTT_NONE, enables no button.
					listener.setButtons(0);
					break;

				case 911:
					// Yes sends Msg.Bool 310 false and No sends MUI_WAIT_PLAYERS, whereas the VIP
					// start-failure panel sends 310 true.
					new OverlayPanel(Env.GetString("LB_WARNING"), Env.GetString("LB_ROBOTS_WARNING_TEXT"),
						new string[]{ Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO)},
						new Msg[]{ new Msg.Bool(310, false), Protocol.MUI_WAIT_PLAYERS }, 220, null, null).showPanel(false);
					break;

				case 154:
					listener.inviteFailed();
					break;

				case 146:
					// Unlike in the free state, the repay prompt here depends only on the
					// transaction window being enabled.
					if (client.IsTransactionWindowEnabled()) {
						client.getCurrentTransactionDialog().showRepay(((SRepayTransaction)m).timeout, ((SRepayTransaction)m).creatorName);
					}
					break;

				default:
					base.processMessage(m);
					break;

			}// switch
		}// end processMessage(Msg m)

		public override void processMessage(Message m){
            switch (m.getId()) {
                case 382:
                    // The result of m._clone() is stored as LAST_GAME_SETTINGS before the message
                    // is forwarded; 383 is forwarded without storing.
                    Env.Put(DefaultKeySet.LAST_GAME_SETTINGS, m._clone());
                    sendMsg(m);
                    break;
                case 383:
                    sendMsg(m);
                    break;
                default:
					base.processMessage(m);
					break;
			}
		}
		
		/// <summary>
		/// Sealed, so subclasses cannot change the name this state reports.
		/// </summary>
		public sealed override string ToString(){
			return "Game: Entrance";
		}
	}
}
