/*
 * Holds the client connection to the game server. Incoming messages go through a single
 * DefaultState, which handles connect, disconnect and ping messages itself. It passes every other
 * message to the ClientListener, or buffers it until setListener is called. A PingTask sends a
 * timestamped message each second and counts the ticks that get no reply. Ping replies reset that
 * count, and too many unanswered ticks mark the link broken. Outgoing messages are sent only while
 * the link is not broken, and id 308 restarts the connector instead of being sent.
 */
using com.selmeren.client.content.chat;
using com.selmeren.client.data;
using com.selmeren.nio;
using com.selmeren.nio.single;
using com.selmeren.util;
using com.selmeren.util.support;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace com.selmeren.client.nio {
	public class GSConnection : NClient {
		/// <summary>
		/// Messages received before any listener is set, kept in arrival order. The queue is
		/// drained by setListener and cleared when a reconnect starts.
		/// </summary>
		private readonly LinkedList<Msg> _queue;
		private ClientListener listener;
		/// <summary>
		/// While this is true, disconnects are not reported to the listener.
		/// </summary>
		private bool reconnecting;

		public GSConnection(MsgFactory factory) : base("GSConnection", Env.GetDefaults(), factory) {
			_queue = new LinkedList<Msg>();
			// Automatic reconnect stays off until startReconnecting or the id 308 branch of
			// sendMsg turns it on.
			connector.setReconnectAtDisconnect(false);
			printMsgToLog = false;
		}

		public override MsgFactory getMsgFactory() {
			return null;
		}

		public override string getServerAddressKey() {
			return DefaultKeySet.GAME_SERVER;
		}

		public override string getServerPortKey() {
			return DefaultKeySet.GAME_PORT;
		}

		protected internal override Dictionary<VKey<int>, AbstractState> getStateMap() {
			Dictionary<VKey<int>, AbstractState> stateMap = new Dictionary<VKey<int>, AbstractState>(1);
			// The only state, stored under key 1 to match getDefaultState.
			stateMap[(VKey<int>) 1] = new DefaultState(this);
			return stateMap;
		}

		public override int getDefaultState() {
			return 1;
		}

		public override void onConnect() {
			base.onConnect();
		}

		public override void onDisconnect(string reason) {
			base.onDisconnect(reason);
			// Reports the disconnect as id 998 with the reason text. If no listener is set, the
			// notice is dropped rather than queued.
			if (listener != null && !reconnecting) {
				listener.addMsg(new Msg.Str((short) 998, reason));
			}
		}

		public virtual void setListener(ClientListener listener) {
			// Holds the lock DefaultState takes before queueing, so no message slips into the
			// queue between setting the listener and draining it, and buffered messages reach the
			// listener before later ones.
			lock (mutex) {
				this.listener = listener;
				while (_queue.Count != 0) {
					listener.addMsg(_queue.First.Value);
					_queue.RemoveFirst();
				}
			}
		}

		public virtual void disconnect() {
			stop();
		}

		public void CloseSocket() {
			connection.close();
		}

		public bool IsBusy() {
			// True while the connector is running but the link is still marked broken.
			return connector.isAlive() && isBroken();
		}

		public override bool isConnected() {
			return !isBroken();
		}

		public virtual void sendMsg(Msg m) {
			lock (mutex) {
				// Id 308 is never sent. It drops buffered messages, closes the socket and restarts
				// the connector with reconnect on. initingReconnect is cleared in finally even if
				// closing or starting throws.
				if (m.getId() == 308) {
					try {
						initingReconnect = true;
						reconnecting = true;
						lock (mutex) {
							_queue.Clear();
						}
						connection.close();
						connector.setReconnectAtDisconnect(true);
						connector.start();
					} finally {
						initingReconnect = false;
					}
				}
				else if (!isBroken()) {
					try {
						connection.send(m, true);
					}
					catch (IOException e) {
						Logger.warn(e, this + " " + m + " " + e.Message);
						setBroken(true);
						addMsg(new Msg.Str((short) 100, e.Message));
					}
				}
			}
		}

		public void startConnector() {
			connector.start();
		}

		public virtual void stopConnector() {
			connector.setReconnectAtDisconnect(false);
			connector.stop();
		}

		public virtual void stopReconnecting() {
			connector.setReconnectAtDisconnect(false);
			reconnecting = false;
		}

		public void startReconnecting() {
			connector.setReconnectAtDisconnect(true);
			reconnecting = true;
		}

		protected internal override ThreadStart createPingTask() {
			return new PingTask(this).run;
		}

		private class DefaultState : AbstractState {
			public readonly GSConnection javaParentInstance;

			public DefaultState(GSConnection javaParentInstance) {
				this.javaParentInstance = javaParentInstance;
			}

			public override void processMessage(NetworkPoint _c, Msg msg) {
				GSConnection c = (GSConnection) _c;
				// Ids 101 and 100 are handled without taking the mutex. Id 101 records the ping
				// time and runs onConnect, and id 100 passes its string to onDisconnect.
				if (msg.getId() == 101 || msg.getId() == 100) {
					switch (msg.getId()) {
						case 101:
							Env.Put(DefaultKeySet.PING_LAST_TIME, JavaSystem.currentTimeMillis());
							c.onConnect();
							break;
						case 100:
							c.onDisconnect(((Msg.Str) msg).Value);
							break;
					}
				}
				else {
					lock (javaParentInstance.mutex) {
						// Either ping message resets the unanswered-tick counter that PingTask
						// raises each second.
						if (msg.getId() == 155 || msg.getId() == 153) {
							lock (c.mutex) {
								c.ping = 0;
							}
							Env.Put(DefaultKeySet.PING_LAST_TIME, JavaSystem.currentTimeMillis());
							if (msg.getId() == 155) {
								// Id 155 is answered with id 338 carrying the same value, and it
								// then still falls through to the listener below.
								c.sendMsg(new Msg.LongM((short) 338, ((Msg.LongM) msg).Value));
							}
							else {
								long ptime = ((Msg.LongM) msg).Value;
								long now = DateTime.Now.ToFileTime();
								// ToFileTime counts 100-nanosecond ticks, so dividing by 1,000,000
								// gives units of 100 ms. For example, a gap of 25,000,000 ticks
								// (2.5 s) gives 25. Negative results are not shown.
								long res = (now - ptime)/1000000;
								if (res >= 0) {
									if (Env.Exists(DefaultKeySet.SHOW_PING_IN_CHAT) &&
									    Env.GetBoolean(DefaultKeySet.SHOW_PING_IN_CHAT, false)) {
										Env.GetChat().addInfoMessage(ChatType.LOBBY, "ping: " + res);
									}
								}
								// Id 153 ends here and never reaches the listener.
								return;
							}
						}
						// Id -1 is dropped. Every other id goes to the listener, or to the queue
						// when no listener is set yet.
						if (msg.getId() != -1) {
							if (javaParentInstance.listener != null) {
								javaParentInstance.listener.addMsg(msg);
							}
							else {
								javaParentInstance._queue.AddLast(msg);
							}
						}
					}
				}
			}
		}

		private class PingTask {
			private readonly GSConnection javaParentInstance;

			public PingTask(GSConnection javaParentInstance) {
				this.javaParentInstance = javaParentInstance;
			}

			public virtual void run() {
				// Loops until timer is cleared, sleeping about one second per pass.
				while (javaParentInstance.timer != null) {
					try {
						Thread.Sleep(1000);
					}
					catch (Exception) {
					}

					if (javaParentInstance.connection.isConnected() && !javaParentInstance.isBroken()) {
						lock (javaParentInstance.mutex) {
							javaParentInstance.ping++;
						}
						javaParentInstance.sendMsg(new Msg.LongM((short) 300, DateTime.Now.ToFileTime()));
						// With the default limit of 60, the 61st tick without a 153 or 155 reply
						// marks the link broken and posts id 100 with "ping timeout".
						if (javaParentInstance.ping >
						    javaParentInstance.defaults.getInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ZERO_SEC, 60)) {
							javaParentInstance.setBroken(true);
							javaParentInstance.addMsg(new Msg.Str((short) 100, "ping timeout"));
						}
					}
					else if (!javaParentInstance.isBroken()) {
						javaParentInstance.setBroken(true);
					}
				}
			}
		}
	}
}
