/*
 * Handles messages shared by the in-game states: connection-problem notices, round results,
 * punishments, kick votes, tutorial hints, leaving the game and the creator's handling of join
 * requests. Most cases call one listener method or forward the message with sendMsg, and cases 173
 * and 123 set state 5. Each overload hands unmatched ids to base.processMessage, and the entrance
 * and move states pass a new instance of this class to their base.
 */
using com.selmeren.client;
using UnityEngine;

using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data;

using com.selmeren.client.tutorial;
using com.selmeren.nio;
using com.selmeren.client.data.tracking;
using com.selmeren.client.content.chat;

namespace  com.selmeren.client.state{	
	
	public class BasicStateGameCommon : State
	{
		/// <summary>
		/// The empty button mask for ClientListener.setButtons: no game button enabled.
		/// </summary>
		public const int BUTT_NONE = 0;

        public BasicStateGameCommon() : base(new BasicStateCommon()){}

		public BasicStateGameCommon(BasicStateCommon state) : base(state){}

		public override void processMessage(Msg m){
			switch(m.getId()){

				case 919:
					Env.GetClient().Logout();
					break;

				case 922:
					Env.GetClient().CloseApp();
					break;


				//Connection Problem Processing 
				case 120:
					client.listener.hideTimeOutDialog();
                    client.listener.showConnectionProblemDialog((SConnectionProblem) m);
                    break;
				
				//notify our opponents that we are reconnected
				case 260:
					// Replaces the <name> placeholder in the localized text with the Str value and
					// adds it to the chat as a GAME info line; cases 247 and 248 follow the same
					// pattern with other keys.
					client.contentPane.chat.addInfoMessage(
						new object[]{ ChatType.GAME,
						Env.GetString(DefaultKeySet.LB_RECONNECTED_NOTIFY).Replace("<name>", ((Msg.Str)m).Value)});
					break;
				
				//notify our opponents that opponent is connected again
				case 209:
					client.listener.hideConnectionProblemDialog();
					break;

                case 247:
                    client.contentPane.chat.addInfoMessage(
						new object[]{ ChatType.GAME,
						Env.GetString(DefaultKeySet.LB_CONNECTION_PROBLEM_NOTIFY).Replace("<name>", ((Msg.Str)m).Value)});
					break;

                case 248:
                    client.contentPane.chat.addInfoMessage(
						new object[]{ ChatType.GAME,
						Env.GetString(DefaultKeySet.LB_CONNECTION_PROBLEM_NOTIFY_2).Replace("<name>", ((Msg.Str)m).Value)});
					break;
					
				case 173: 
						setState(5);
						listener.roundResult(m);
						break;

				case 187: listener.personalRoundResult((SPersonalRoundResultMsg) m);
					break;
					
				case 116: listener.doPunish((SPunish) m);
					break;
					
				case 206: listener.kickVote((SKickVote) m);
					break;
					
				case 123:
					// The listener is told before state 5 is set, the reverse of the order in case
					// 173.
					listener.gameAborted();
					setState(5);
					break;

				case 126:
					listener.hideTimeOutDialog();
					// Only value 3 records a leave-without-move event with the current game's
					// duration; other values just hide the time-out dialog.
					if (((Msg.Int) m).Value == 3) {
						Tracker.gamePlayLeaveGameNoMove(Env.GetMyGame().getDuration());
					}
					break;

				case 125:
					listener.doGameIsUnrated();
					break;

				case 916:
					listener.showTutorialHint((TutorialHint) m);
					break;

				case 917:
					listener.tutorialHideHint();
					break;

				//Do Main Menu, Exit
				case 901:
					listener.showLeaveDialog();
					break;		
					
				case 902: listener.doContinue();
					break;
					
				case 311: 
					// A leave is tracked only when the player state is neither 5 nor 3;
					// continuing, clearing join requests and forwarding happen in every case.
					if (listener.getPlayerState() != 5 && listener.getPlayerState() != 3)
					{
                        Tracker.gamePlayLeaveGame();
                    }
					
					listener.doContinue();
					listener.removeAllJoinRequests();
					sendMsg(m);
					break;

				//Approve System
				case 307:
				case 357:
				case 361:
				case 368:
					sendMsg(m);
					break;

                case 244:
                    listener.showBankOverlay();
                    Tracker.globalNoCreditsShown(0);
                    break;

				// These ids stop here, so join requests from 326 or 920 are not acted on during a
				// game.
				case 246:
				case 271:
				case 326:
				case 920:
					break;

                case 196: listener.doMakeApproval((SJoinMakeApproval) m);
					break;

                case 198:
                    listener.creator(((Msg.Str)m).Value);
                    break;

                case 197:
                    listener.removeJoinRequests(((Msg.Int) m).Value);
                    break;
					
                case 359:
					// The request is removed locally before the accept is forwarded; case 360 does
					// the same using the Int value as the id.
					listener.removeJoinRequests(((CJoinAccept) m).uid);
					sendMsg(m);
					break;

				case 360:
					listener.removeJoinRequests(((Msg.Int) m).Value);
					sendMsg(m);
					break;
					
				default:
					base.processMessage(m);
					break;					
								
			}
		}

        /// <summary>
        /// Repeats only cases 209 and 173 of the Msg overload.
        /// </summary>
        public override void processMessage(Message m) {
            switch (m.getId()) {
			    case 209:
					client.listener.hideConnectionProblemDialog();
					break;

			    case 173:
					setState(5);
					listener.roundResult(m);
				    break;

                default:
					base.processMessage(m);
					break;	
            }
        }
    }
}
