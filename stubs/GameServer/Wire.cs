// Part of the game's server stand-in (no counterpart in the game): one client's link, framed by
// the program's own com.selmeren.nio.Connection. Reading blocks the session's thread; sends may
// come from any thread (the round timers) and go out at once.
using System;
using System.Net.Sockets;
using System.Text;
using com.selmeren.nio;

namespace GameServer
{
	public class Wire
	{
		private static readonly ServerMsgFactory factory = new ServerMsgFactory();
		private readonly TcpClient socket;
		private readonly Connection connection;
		private readonly object sendLock = new object();
		private readonly string name;
		public volatile bool Closed;

		public Wire(TcpClient socket, string name)
		{
			this.socket = socket;
			this.name = name;
			connection = new Connection(socket, factory);
		}

		/// The next message, or null when the link is closed.
		public Msg Read()
		{
			while (!Closed)
			{
				try
				{
					if (!socket.Connected)
						break;
					if (socket.Available > 0)
					{
						Msg m = connection.read();
						if (m != null)
							return m;
						continue;
					}
					if (socket.Client.Poll(20000, SelectMode.SelectRead) && socket.Available == 0)
						break; // closed by the peer
				}
				catch (Exception e)
				{
					Program.Log(name + " read failed: " + e.Message);
					break;
				}
			}
			Closed = true;
			return null;
		}

		public void Send(Msg m)
		{
			if (Closed)
				return;
			lock (sendLock)
			{
				try
				{
					connection.send(m, true);
				}
				catch (Exception e)
				{
					Program.Log(name + " send failed: " + e.Message);
					Closed = true;
					return;
				}
			}
			if (!Program.Quiet && m.getId() != 155)
				Program.Log(name + " > " + Describe(m));
		}

		public static string Describe(Msg m)
		{
			try
			{
				return m.GetType().Name + " " + m.toString(new StringBuilder());
			}
			catch (Exception)
			{
				return m.GetType().Name + " " + m.getId();
			}
		}

		public void Close()
		{
			Closed = true;
			connection.close();
		}
	}
}
