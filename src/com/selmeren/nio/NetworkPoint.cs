/*
 * A network endpoint that owns a Connection, a map of AbstractState objects keyed by int with one
 * current state, and a broken flag guarded by mutex. Every message goes through addMsg. On the
 * thread recorded by lock(), and when the current state allows it, the message is sent inline.
 * Otherwise it is wrapped in a Cmd and given to the InstructionQueue. Worker later takes the point
 * from that queue, drains its inner Queue and calls proccessMsg, which logs the message and passes
 * it to the current state. A failed send marks the point broken and posts an id-100 message, so a
 * send error is handled like a lost socket.
 */
using com.selmeren.util.support;
using System;
using com.selmeren.util;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace com.selmeren.nio
{

	public abstract class NetworkPoint
	{
		private readonly int id;
		/// <summary>
		/// Guards broken, and is also locked around ping counter updates in NClient and BasicState.
		/// </summary>
		public readonly Object mutex = new Object();
		/// <summary>
		/// Cached log prefix, rebuilt by updateToString on each setState; null until the first
		/// setState.
		/// </summary>
		protected internal String _ToString = null;
		protected internal readonly InstructionQueue iq;
		internal readonly Queue queue;
		protected internal Connection connection;
		private bool broken;
		/// <summary>
		/// Owning thread set by lock(); addMsg sends inline only when called from this thread.
		/// </summary>
		private Thread _lock = null;
		/// <summary>
		/// addState and getStateMap index this map with plain ints, which convert to
		/// VKey&lt;int&gt;.
		/// </summary>
		protected internal Dictionary<VKey<int>, AbstractState> states = null;
		protected internal int stateId;
		protected internal AbstractState state = null;

		private readonly StringBuilder buffer = new StringBuilder(128);
		protected internal bool printMsgToLog = true;

		/// <summary>
		/// While true, setBroken returns at once, so the broken flag cannot change.
		/// </summary>
		protected volatile bool initingReconnect = false;

		protected internal NetworkPoint(int id, Connection connection, InstructionQueue iq)
		{
			this.id = id;
			this.connection = connection;
			this.iq = iq;
			queue = new Queue();
			if (iq != null)
			{
				iq.register(this);
			}
			broken = false;
		}

		public virtual Connection getConnection()
		{
			return connection;
		}

		public virtual int getId()
		{
			return id;
		}

		public void setState(int id)
		{
			this.stateId = id;
			// The id must be present in states, or the indexer throws.
			state = states[stateId];
			updateToString();
		}
		public virtual int getStateId()
		{
			return stateId;
		}

		public void setStates(Dictionary<VKey<int>, AbstractState> map)
		{
			states = map;
		}

		public void addState(int id,AbstractState state)
		{
			if(states==null)
				states = new Dictionary<VKey<int>, AbstractState>();
			// Overwrites any state already stored under the same id.
			states[id] = state;
		}

		protected internal virtual void updateToString()
		{
			_ToString = new StringBuilder(1024).Append("[np-").Append(id).Append(",state=").Append(stateId).Append("] ").ToString();
		}

		public string toString()
		{
			return _ToString;
		}

		public void proccessMsg(Msg msg)
		{
			// Ping (102) and pong (103) are never logged. Id 100 is logged as a warning, and any
			// other id as debug, prefixed with the pending queue size.
			if (printMsgToLog && msg.getId() != 102 && msg.getId() != 103 && Logger.isDebugEnabled())
			{
				// The builder is reused between calls and is cleared before each message.
				buffer.Remove(0, buffer.Length);
				if (msg.getId() == 100)
				{
					Logger.warn(ToString(), msg.toString(buffer));
				}
				else
				{
					buffer.Append(ToString());
					buffer.Append(" [");
					Utilities.append(buffer, queue.size(), 3, '0');
					buffer.Append("] ");
					Logger.debug(msg.toString(buffer));
				}
			}
			// A state must be set through setState before the first message is processed.
			state.processMessage(this, msg);
		}

		public virtual void onConnect()
		{
		}

		public virtual void onDisconnect(string reason)
		{
			// Detaches the point from its instruction queue and closes the connection; NClient
			// overrides this.
			iq.unregister(this);
			connection.close();
		}

		public virtual bool isBroken()
		{
			lock (mutex)
			{
				return broken;
			}
		}

		public virtual void setBroken(bool broken)
		{
			if(initingReconnect)
				return;
			lock (mutex)
			{
				this.broken = broken;
			}
		}

		internal bool isLocked()
		{
			return _lock != null;
		}

		internal void @lock()
		{
			// Records the current thread as owner; addMsg compares the calling thread against it.
			this._lock = Thread.CurrentThread;
		}

		internal void unlock()
		{
			this._lock = null;
		}

		public void addMsg(Msg msg)
		{
			if (msg != null)
			{
				// Messages raised on the owning thread that the state accepts skip the round trip
				// through the instruction queue.
				if (_lock==Thread.CurrentThread && state != null && state.canBeSendImmediately(msg))
				{
					send(msg);
					if (printMsgToLog && msg.getId() != 102 && msg.getId() != 103 && Logger.isDebugEnabled())
					{
						buffer.Remove(0, buffer.Length);
						buffer.Append(ToString());
						buffer.Append(" [");
						Utilities.append(buffer, queue.size(), 3, '0');
						buffer.Append("] ");
						Logger.debug(msg.toString(buffer));
					}
				}
				else
				{
					iq.add(new Cmd(this, msg));
				}
			}
		}

		public void send(Msg m)
		{
			lock (mutex)
			{
				// isBroken locks mutex again, which is allowed because C# monitors are reentrant.
				if (!isBroken())
				{
					try
					{
						connection.send(m);
					}
					catch (Exception e)
					{
						Logger.warn(e, this +" "+m+" "+ e.Message);
						// Once broken, later sends are skipped until setBroken(false) clears the
						// flag, and the queued id-100 message is handled as a disconnect.
						setBroken(true);
						addMsg(new Msg.Str(100, e.Message));
					}
				}
			}
		}

		public void onConnectionFailed(string reason)
		{
			Logger.debug(reason);
		}

		public virtual void OnDestroy()
		{
			iq.stopAll();
		}

		/// <summary>
		/// FIFO of Cmd objects linked through next and previous. It has no locking of its own;
		/// Worker locks it while taking items.
		/// </summary>
		internal class Queue
		{
			private int _size;
			private Cmd header;
			private Cmd tail;

			public void add(Cmd cmd)
			{
				this._size++;
				if (header == null)
				{
					header = cmd;
					tail = cmd;
				}
				else
				{
					tail.next = cmd;
					cmd.previous = tail;
					tail = cmd;
				}
			}

			/// <summary>
			/// The caller must check isEmpty first; on an empty queue header is null and reading
			/// next throws.
			/// </summary>
			public Cmd getFirst()
			{
				_size--;
				Cmd LocalCmd = header;
				header = LocalCmd.next;
				return LocalCmd;
			}

			public bool isEmpty()
			{
				return header == null;
			}

			public virtual int size()
			{
				return _size;
			}
		}
	}
}
