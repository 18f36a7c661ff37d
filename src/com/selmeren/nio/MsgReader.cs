/*
 * Runs one background thread that reads messages from the sockets of every registered NetworkPoint
 * and hands each message to its point through addMsg. register() only appends to a locked pending
 * list. Each loop pass moves pending points into the reader thread's own socket list and map, and
 * posts them an id-101 message holding "host:port". It then sleeps 5 ms if no connected socket has
 * unread bytes, and reads at most one message from each socket that does. A disconnected or
 * failing socket is dropped from polling, and its point is marked broken and sent an id-100
 * message carrying the error text.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;

namespace com.selmeren.nio
{
	using Logger = com.selmeren.util.Logger;
	using JavaHelper = com.selmeren.util.support.JavaHelper;

	public class MsgReader
	{
		private readonly string name;
		private Thread thread = null;
		/// <summary>
		/// Checked at the top of each pass; stop() sets it under the queue lock, so the thread
		/// exits after finishing its current pass.
		/// </summary>
		private bool Stop = false;
		/// <summary>
		/// Points handed over by register() and not yet polled; shared with other threads and
		/// guarded by locking this list.
		/// </summary>
		private readonly LinkedList<NetworkPoint> queue;
		/// <summary>
		/// Used only by the reader thread; the list sets the polling order and the map below finds
		/// the owning point for a socket.
		/// </summary>
		private readonly List<Socket> selectorSockets;
		private readonly Dictionary<Socket, NetworkPoint> selectorPoints;

		public MsgReader(string name)
		{
			this.name = name;
			queue = new LinkedList<NetworkPoint>();
			selectorSockets = new List<Socket>();
			selectorPoints = new Dictionary<Socket, NetworkPoint>();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void start()
		{
			if (thread == null)
			{
				Stop = false;
				thread = new Thread(run);
				thread.Name = "MsgReader";
				thread.IsBackground = true;
				thread.Start();
			}
		}

		public virtual void stop()
		{
			lock (queue)
			{
				Stop = true;
			}
		}

		public virtual void run()
		{
			try
			{
				while (!Stop)
				{
					lock (queue)
					{
						if (queue.Count != 0)
						{
							foreach (NetworkPoint np in queue)
							{
								// A point whose socket lookup or registration throws is skipped
								// without notice, yet is still removed from the pending list by
								// the Clear below.
								try
								{
									Socket s = np.connection.getChannel().Client;
									selectorSockets.Add(s);
									selectorPoints.Add(s, np);
									// Id 101 carries "host:port" and is handled as the connect
									// event by BasicState.
									np.addMsg(new com.selmeren.nio.Msg.Str(101, new StringBuilder().Append(JavaHelper.getHostname(s)).Append(":").Append(JavaHelper.getPort(s)).ToString()));
								}
								catch (Exception e)
								{
								}
							}
							queue.Clear();
						}
					}
					// select becomes true if any connected socket has unread bytes. If none do,
					// the thread sleeps 5 ms so the loop does not spin.
					bool select = false;
					foreach (Socket s in selectorSockets)
					{
						if (s.Connected)
						{
							select |= s.Available > 0;
						}
					}

					if (!select)
					{
						Thread.Sleep(5);
					}
					// Iterates a snapshot because the catch below removes entries from
					// selectorSockets during the pass.
					Socket[] coppy=selectorSockets.ToArray();
					if (coppy.Length > 0)
					{
						foreach (var ss in coppy)
						{
							NetworkPoint np = selectorPoints[ss];
							TcpClient clientChannel = np.connection.getChannel();
							try
							{
								if (clientChannel.Client != null)
								{
									if (!clientChannel.Connected)
									{
										throw new Exception("Client was disconnected");
									}
									else if (clientChannel.Available > 0)
									{
										// One message per socket per pass; any remaining bytes are
										// read on later passes.
										Msg msg = np.connection.read();
										if (msg != null)
										{
											np.addMsg(msg);
										}
									}
								}
							}
							catch (Exception e)
							{
								// The failed socket leaves polling. The id-100 message carries the
								// exception text, which BasicState passes to onDisconnect.
								selectorSockets.Remove(ss);
								string reason = e.Message;
								np.setBroken(true);
								np.addMsg(new com.selmeren.nio.Msg.Str(100, reason));
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// An exception escaping the loop ends the reader thread for good, after it is
				// logged.
				Logger.fatal(e, string.Empty + e.Message);
			}
		}

		public virtual void register(NetworkPoint np)
		{
			lock (queue)
			{
				queue.AddLast(np);
			}
		}

		public virtual void OnDestroy()
		{
			stop();
			// Waits up to one second for the loop to notice Stop.
			thread.Join(1000);
		}

	}
}
