/*
 * Client-side NetworkPoint with id 0 and its own InstructionQueue, MsgReader, Connector with
 * reconnect on, and ping thread. The constructor builds the connection, states and helpers but
 * starts nothing. start() runs the reader, marks the point broken, starts the connector coroutine
 * and starts the ping thread. Every 20 s while connected, the ping thread increments a counter
 * that BasicState resets on each PING. Above 15 ticks it marks the point broken and posts an
 * id-100 "ping timeout" message, which is handled like a lost socket.
 */
using System.Collections.Generic;
using System.Threading;
using com.selmeren.nio;
using com.selmeren.util.support;

using Defaults = com.selmeren.util.Defaults;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.nio.single
{
	public abstract class NClient:NetworkPoint
	{
		protected internal readonly MsgReader reader = null;
		protected internal readonly Connector connector = null;
		protected internal bool connected = false;
		/// <summary>
		/// Counts 20-second ticks since the last PING; reset by BasicState and onConnect under
		/// mutex.
		/// </summary>
		protected internal volatile int ping = 0;
		protected internal Thread timer = null;
		protected internal readonly Defaults defaults;

		public abstract MsgFactory getMsgFactory();

		public abstract string getServerAddressKey();

		public abstract string getServerPortKey();

		protected NClient(string name, Defaults defaults):this(name, defaults,null)
		{
		}

		protected internal NClient(string name, Defaults defaults, MsgFactory factory):base(0, null, new InstructionQueue(name + "-IQ"))
		{
			// getMsgFactory, getStateMap, getDefaultState and the key getters are called from this
			// constructor, so subclass overrides run before the subclass constructor body and must
			// not depend on its fields.
			connection = new Connection(null, factory != null ? factory : getMsgFactory());
			this.defaults = defaults;
			Logger.info("Starting " + name + "...");
			setStates(getStateMap());
			setState(getDefaultState());
			Logger.info("starting working threads...");
			reader = new MsgReader(name + "-MsgReader");
			// Created here but not started until start().
			timer = new Thread(createPingTask());
			timer.Name = "PingTask";
			timer.IsBackground = true;
			Logger.info("starting connector...");
			connector = new Connector(name + "-Connector",true,getServerAddressKey(), getServerPortKey(), reader, this, defaults);
		}

		protected internal virtual ThreadStart createPingTask()
		{
			return new ThreadStart(new PingTask(this).run);
		}

		private class PingTask
		{
			private readonly NClient outerInstance;

			public PingTask(NClient outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			public void run()
			{
				// Setting timer to null in stop or OnDestroy ends this loop, at the latest after
				// the current 20 s sleep.
				while (outerInstance.timer!=null)
				{
					try
					{
						Thread.Sleep(20000);
					}
					catch(System.Exception)
					{

					}
					if (outerInstance.isConnected())
					{
						lock (outerInstance.mutex)
						{
							outerInstance.ping++;
						}
						// Example: 16 ticks of 20 s, about 320 s without a PING, trigger the
						// timeout.
						if (outerInstance.ping > 15)
						{
							outerInstance.setBroken(true);
							outerInstance.addMsg(new Msg.Str(100, "ping timeout"));
						}
					}
				}
			}
		}
		public void start()
		{
			reader.start();
			// Marked broken before connecting, so no send is tried until the connector attaches a
			// channel and clears the flag.
			setBroken(true);
			connector.start();
			timer.Start();
		}

		public void stop()
		{
			reader.stop();
			connector.stop();
			// Nulling timer ends the ping thread's loop.
			timer = null;
			setBroken(true);
			iq.stopAll();
		}

		public virtual int getDefaultState()
		{
			return 0;
		}

		protected internal virtual Dictionary<VKey<int>, AbstractState> getStateMap()
		{
			Dictionary<VKey<int>, AbstractState> map = new Dictionary<VKey<int>, AbstractState>(1);
			map[(int)0]=(new BasicState());
			return map;
		}

		public virtual bool isConnected()
		{
			return connected;
		}

		public override void onConnect()
		{
			lock (mutex)
			{
				ping = 0;
			}
			connected = true;
		}

		public override void onDisconnect(string reason)
		{
			// Does not call the base, so the point stays registered and its connection stays open
			// for the connector to reuse.
			connected = false;
		}

		public override void OnDestroy()
		{
			// The base stops every worker of the instruction queue.
			base.OnDestroy();
			if (timer != null)
			{
				timer = null;
			}
			if (reader != null)
			{
				reader.OnDestroy();
			}
			if (connector != null)
			{
				connector.OnDestroy();
			}
			if (connection != null)
			{
				connection.close();
			}
		}
	}

}
