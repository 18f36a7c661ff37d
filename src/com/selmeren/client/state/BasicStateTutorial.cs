/*
 * Handles messages during a tutorial game. Hints, pauses and selected user actions go to the
 * listener's tutorial handlers, while moves and new rounds go to the usual handlers. Leaving sends
 * MC_STOP_PRACTISING, clears the game id and returns to the hall. Other ids go to the game-state
 * parent.
 */
using com.selmeren.client.nio;
using com.selmeren.client.tutorial;
using com.selmeren.nio;

namespace com.selmeren.client.state
{
	public class BasicStateTutorial : State
	{
		public BasicStateTutorial() : base(new BasicStateGameCommon())
		{

		}

		public BasicStateTutorial(BasicStateGameCommon state) : base(state)
		{
		}
		
		/// <summary>
		/// Handles nothing itself; every Message goes to the parent.
		/// </summary>
		public override void processMessage(Message m)
		{
			base.processMessage(m);
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				// These two ids count as user actions that the tutorial engine checks against the
				// expected answer; a hint of the tutorial's is shown.
				case 915:
				case 917:
					listener.tutorialUserAction(m);
					break;
				case Protocol.SC_TUTORIAL_HINT:
					listener.showTutorialHint((TutorialHint) m);
					break;
				case Protocol.SC_TUTORIAL_PAUSE:
					// The cast expects the Msg.Int shape that AbstractTutorialEngine.addPause
					// builds.
					listener.tutorialPause((Msg.Int) m);
					break;
				case Protocol.SC_DESNOOP:
					sendMsg(Protocol.MC_STOP_PRACTISING);
					listener.setGameID(-1);
					setState(ClientFSM.STATE_HALL);
					break;
				case Protocol.SC_NEW_ROUND:
					listener.newRound(m);
					break;
				case Protocol.SC_YOUR_MOVE:
					listener.youMakeMove(m);
					break;
				case Protocol.SC_OPPONENT_MOVE:
					listener.oppMakeMove(m);
					break;
				default:
					base.processMessage(m);
					break;
			}
		}

		public override string ToString()
		{
			return "Tutorial";
		}
	}
}
