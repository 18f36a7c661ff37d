/*
 * Base of the client's states. Each one reads the client and its listener from Env when it is
 * built and may hold a parent state. A message a state does not handle goes up the parent chain,
 * and a state with no parent throws ArgumentException. Outgoing messages and state changes all go
 * through the listener.
 */
using System;
using System.Text;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace com.selmeren.client.state
{
	public abstract class State
	{
		// State ids, the same numbers as Protocol.STATE_*: the keys of ClientListener.stateMap and
		// the values of getPlayerState().
		public const int STATE_LOADING = com.selmeren.client.nio.Protocol.STATE_LOADING;
		public const int STATE_GAME_FREE = com.selmeren.client.nio.Protocol.STATE_FREE;
		public const int STATE_RELOADING = com.selmeren.client.nio.Protocol.STATE_RELOADING;
		public const int STATE_GAME_ENTRANCE = com.selmeren.client.nio.Protocol.STATE_GAME_ENTRANCE;
		public const int STATE_GAME_ROUND_START = com.selmeren.client.nio.Protocol.STATE_GAME_ROUND_START;
		public const int STATE_GAME_ROUND_END = com.selmeren.client.nio.Protocol.STATE_GAME_ROUND_END;
		public const int STATE_GAME_YOU_MOVE = com.selmeren.client.nio.Protocol.STATE_GAME_YOU_MOVE;
		public const int STATE_GAME_OPP_MOVE = com.selmeren.client.nio.Protocol.STATE_GAME_OPP_MOVE;
		public const int STATE_GAME_PRACTICE = com.selmeren.client.nio.Protocol.STATE_PRACTISING;
		public const int STATE_GAME_SNOOPING = com.selmeren.client.nio.Protocol.STATE_SNOOPING;
		public const int STATE_NO_BANK = com.selmeren.client.nio.Protocol.STATE_NO_BANK;
		public const int STATE_GAME_TUTORIAL = com.selmeren.client.nio.Protocol.STATE_TUTORIAL;
		public const int STATE_GAME_QUEUEING = com.selmeren.client.nio.Protocol.STATE_GAME_QUEUE;

		// The short names the games' listeners use for the same ids.
		public const int FREE = STATE_GAME_FREE;
		public const int GAME_QUEUE = STATE_GAME_QUEUEING;
		/// <summary>
		/// Same value as GAME_QUEUE, so a quick join and the queue are one and the same state.
		/// </summary>
		public const int GAME_QUICK_JOIN = STATE_GAME_QUEUEING;
		public const int GAME_ENTRANCE = STATE_GAME_ENTRANCE;
		public const int GAME_ROUND_START = STATE_GAME_ROUND_START;
		public const int GAME_ROUND_END = STATE_GAME_ROUND_END;
		public const int GAME_YOU_MOVE = STATE_GAME_YOU_MOVE;
		/// <summary>
		/// Alias of GAME_YOU_MOVE; the two cannot be told apart.
		/// </summary>
		public const int GAME_YOUR_TURN = STATE_GAME_YOU_MOVE;
		public const int GAME_OPPNENT_MOVE = STATE_GAME_OPP_MOVE;
		public const int GAME_SNOOPING = STATE_GAME_SNOOPING;
		public const int NO_BANK = STATE_NO_BANK;
		public const int TUTORIAL = STATE_GAME_TUTORIAL;
		/// <summary>
		/// The state in which a game's main screen is left for the lobby: the end of the round.
		/// </summary>
		public const int MAIN = STATE_GAME_ROUND_END;

		/// <summary>
		/// Both fields are read from Env once, in the constructor. A state must therefore be built
		/// after the client and its listener exist, and it keeps the listener it saw at that
		/// moment.
		/// </summary>
		protected internal Client client;

		protected internal ClientListener listener;

		/// <summary>
		/// Fallback for unhandled messages; for example, a practising state's parent is a
		/// BasicStateGameCommon.
		/// </summary>
		protected internal State parent;

		/// <summary>
		/// Builds a state with no parent, so any message it does not handle throws.
		/// </summary>
		protected internal State() : this(null)
		{

		}

		protected internal State(State state)
		{
			client = Env.GetClient();
			listener = client.listener;
			parent = state;
		}

		/// <summary>
		/// The two overloads walk the parent chain separately, so a parent handles only the ids of
		/// the overload it overrides.
		/// </summary>
		public virtual void processMessage(com.selmeren.client.nio.Message m)
		{
			if (parent != null)
			{
				parent.processMessage(m);
			}
			else
			{
				throw new System.ArgumentException("Unknown message");
			}
		}

		public virtual void processMessage(Msg m)
		{
			if (parent != null)
			{
				parent.processMessage(m);
			}
			else
			{
				throw new System.ArgumentException("Unknown message");
			}
		}

		/// <summary>
		/// addMsg and sendMsg each hand the message to the listener method of the same name, and
		/// the states use both.
		/// </summary>
		protected internal void addMsg(Msg m)
		{
			listener.addMsg(m);
		}

		protected internal void sendMsg(Msg m)
		{
			listener.sendMsg(m);
		}

		/// <summary>
		/// Includes the parent's own text, so the output grows with the length of the chain; the
		/// concrete states override this with a short name.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("State");
			builder.Append("{client=").Append(client);
			builder.Append(", env=").Append(Env.INSTANCE);
			builder.Append(", listener=").Append(listener);
			builder.Append(", parent=").Append(parent);
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// The ids are the constants above; the change is made through the listener.
		/// </summary>
		protected internal void setState(int stateId)
		{
			listener.setState(stateId);
		}
	}
}
