using System;
using System.Text;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace com.selmeren.client.state
{
	/// <summary>
	/// Base of the client message states; each state handles some ids and hands the rest to its
	/// parent chain.
	/// </summary>
	public abstract class State
	{
		protected internal Client client;

		protected internal ClientListener listener;

		protected internal State parent;

		protected internal State() : this(null)
		{

		}

		/// <summary>
		/// The client and listener are read from Env when the state is built, so Env must already
		/// hold a client.
		/// </summary>
		protected internal State(State state)
		{
			client = Env.GetClient();
			listener = client.listener;
			parent = state;
		}

		public virtual void processMessage(com.selmeren.client.nio.Message m)
		{
			if (parent != null)
			{
				parent.processMessage(m);
			}
			else
			{
				// The end of the parent chain throws, so every id has to be handled or ignored
				// somewhere in the chain.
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
		/// addMsg and sendMsg both pass the message to the listener; states choose between them per
		/// message.
		/// </summary>
		protected internal void addMsg(Msg m)
		{
			listener.addMsg(m);
		}

		protected internal void sendMsg(Msg m)
		{
			listener.sendMsg(m);
		}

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

		protected internal void setState(int stateId)
		{
			listener.setState(stateId);
		}
	}
}
