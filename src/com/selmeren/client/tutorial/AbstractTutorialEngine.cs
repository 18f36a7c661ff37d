/*
 * Runs a scripted tutorial as a list of steps. Each step is a message to send plus a matcher for
 * the user's expected answer. startNewTutorial clears the list, lets the subclass build it and
 * sends the first steps. nextAction sends steps until it reaches one that awaits an answer, and
 * isActionCorrect checks the user's message against that step.
 */
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace com.selmeren.client.tutorial
{
	public abstract class AbstractTutorialEngine
	{
		protected readonly ClientListener listener;
		/// <summary>
		/// Points just past the last step sent, so the step awaiting an answer is at
		/// nextActionIndex - 1.
		/// </summary>
		protected int nextActionIndex;
		protected abstract void initTutorialScenario();
		protected readonly List<TutorialAction> actions = new List<TutorialAction>();

		public AbstractTutorialEngine()
		{
            listener = Env.GetClient().listener;
		}

		protected void addAction(Msg request, TutorialMsgMatcher answer)
		{
			actions.Add(new TutorialAction(request, answer));
		}

		protected void addConfirmAction(Msg request)
		{
			addAction(request, UserConfirm.TUTORIAL_OK);
		}
		
		/// <summary>
		/// This step has no answer, so nextAction moves straight on to the next step.
		/// </summary>
		protected void addHideHintAction()
		{
			addAction(Protocol.MUI_TUTORIAL_HIDE_HINT, null);
		}

		protected void addPause(int millis)
		{
			addAction(new Msg.Int(Protocol.SC_TUTORIAL_PAUSE, millis), null);
		}

		public void startNewTutorial()
		{
			clear();
			initTutorialScenario();
			nextAction();
		}

		protected void clear()
		{
			nextActionIndex = 0;
			actions.Clear();
		}

		/// <summary>
		/// Needs nextAction to have run at least once, and the step just sent must have a matcher.
		/// </summary>
		public bool isActionCorrect(Msg userAction)
		{
			return actions[nextActionIndex - 1].answer.match(userAction);
		}

		public void nextAction()
		{
			if (nextActionIndex < actions.Count)
			{
				// Example with steps [hint A with an answer, pause without one, hint B with an
				// answer]. The first call sends A and stops at index 1. The next call sends the
				// pause, finds no answer, then sends B and stops at 3. A step with a null request
				// also ends the run.
				do
				{
					if (actions[nextActionIndex].request != null)
					{
						listener.addMsg(actions[nextActionIndex].request);
					}

					nextActionIndex++;
				} while (actions[nextActionIndex - 1].answer == null && 
				         actions[nextActionIndex - 1].request != null && 
				         nextActionIndex < actions.Count
				        );
			}
		}

		protected void addDefaultLeaveButtonMessageAction()
		{
			addConfirmAction(new TutorialHint(DefaultKeySet.LB_TUTORIAL_MSG_LEAVE_BUTTON,
				22, 726, SwingConstants.BOTTOM, 20, true));
		}

		protected void addDefaultCongratulationMessageAction(int x, int y)
		{
			// The completion message has no answer, so it goes out together with the
			// congratulation hint; the leave step follows once that hint is confirmed.
			addAction(new Msg.Str(335, DefaultKeySet.UI_TUTORIAL_COMPLETED), null);
			addConfirmAction(new TutorialHint(DefaultKeySet.LB_TUTORIAL_MSG_CONGRATULATION, x, y, true));
			addAction(Protocol.MUI_LEAVE_GAME, null);
		}

		protected class TutorialAction
        {
			public Msg request;
			public TutorialMsgMatcher answer;

			internal TutorialAction(Msg request, TutorialMsgMatcher answer)
			{
				this.request = request;
				this.answer = answer;
			}
		}

		protected class MsgIdMatcher : TutorialMsgMatcher
		{
			/// <summary>
			/// Stored as a set, so repeated ids are kept once, and any listed id matches.
			/// </summary>
			private readonly HashSet<int> msgIds = new HashSet<int>();

			public MsgIdMatcher(int msgId, params int[] rest)
			{
				msgIds.Add(msgId);
				foreach (int i in rest)
				{
					msgIds.Add(i);
				}
			}

			public bool match(Msg m)
			{
				return msgIds.Contains(m.getId());
			}
		}
	}

}
