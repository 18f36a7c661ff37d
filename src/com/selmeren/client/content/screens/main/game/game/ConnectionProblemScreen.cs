/*
 * Presenter for the connection-problem overlay, built from an SConnectionProblem message. It reads
 * the vote limit, finds the local player's slot and adds one Entry per player to its view. Later
 * SKickVote messages go to kickVote, which updates the matching entry; Hide destroys the view's
 * GameObject.
 */
using System.Runtime.CompilerServices;
using com.selmeren.util;
using com.selmeren.client.nio.cmd;

namespace com.selmeren.client.content.screens.main.game.game
{
	public class ConnectionProblemScreen : SimplePresenter<ConnectionProblemScreenView>
	{
		readonly Entry[] entries;

		/// <summary>
		/// MaxVotes must be set before any Entry is created, because Entry.Init reads it. The name,
		/// status, reservedTime and votes arrays are indexed together and must be the same length.
		/// </summary>
		public ConnectionProblemScreen(SConnectionProblem m) : base()
		{
			MaxVotes = m.maxVotes;
			int players = m.name.Length;

			entries = new Entry[players];
			for (int i = 0; i < players; i++)
			{
				// The local player gets a vote only if found here with status 1; otherwise HasVote
				// stays false and MyPos stays 0.
				if (m.name[i].Equals(Env.GetMe().getName()) && (m.status[i] == 1))
				{
					HasVote = true;
					MyPos = i;
				}
			}

			for (int i = 0; i < players; i++)
			{
				entries[i] = Entry.Create(this);
				entries[i].Init(i, m.name[i], m.status[i], m.reservedTime[i], m.votes[i]);
				view.AddEntry(entries[i]);
				Logger.debug(m.name[i] + ": " + m.reservedTime[i]);
			}
			if (Env.GetClient().listener.isSnooping())
			{
				view.ShowLeaveButton();
			}
		}

		public int MaxVotes { get; private set; }
		public bool HasVote { get; private set; }
		public int MyPos { get; private set; }
		public void kickVote(SKickVote m)
		{
			entries[m.pos].setVotes(m.votes);
		}

		public void Show()
		{
			view.Show();
		}

		public void Hide()
		{
			UnityEngine.Object.Destroy(view.gameObject);
		}

		protected override ConnectionProblemScreenView CreateView()
		{
			return ConnectionProblemScreenView.Create(this);
		}
	}
}
