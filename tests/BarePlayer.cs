using System.Diagnostics;
using System.Net.Sockets;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using Xunit;

namespace Tests
{
	/// Another player beside the test's own: a bare link to the server stand-in that speaks the
	/// program's own protocol (its message classes and the game's factory), logs in and loads,
	/// then keeps what the server sends. At a dice table it takes its seat the way the client does
	/// (the join paid, then ready).
	sealed class BarePlayer : IDisposable
	{
		readonly TcpClient socket;
		readonly Connection connection;
		readonly List<Msg> got = new List<Msg>();
		readonly bool dice;
		volatile bool closed;

		public BarePlayer(int port, string name, string password, bool dice = false)
		{
			this.dice = dice;
			socket = new TcpClient("127.0.0.1", port);
			var factory = dice ? (MsgFactory) Activator.CreateInstance(typeof(games.renranex.client.PDBehaviour).Assembly.GetType("games.renranex.client.YAPlayerMsgFactory")) : new BTPlayerMsgFactory();
			connection = new Connection(socket, factory);
			new Thread(Read) { IsBackground = true }.Start();
			Next(Protocol.S_QUERY_LOGIN);
			Send(new CLogin(name, password, dice ? Protocol.GAME_ID_YATHZEE : -1));
			Next(Protocol.S_LOGIN_OK);
			Send(new Msg((short) Protocol.C_LOADED));
			Next(Protocol.S_LOADED);
		}

		void Read()
		{
			try
			{
				while (!closed)
				{
					Msg m = connection.read();
					if (m == null)
					{
						Thread.Sleep(10);
						continue;
					}
					lock (got)
						got.Add(m);
					if (m.getId() == Protocol.S_JOIN_SUCCESSFUL)
						Send(new CPayTransaction(((Message) m).getIntAt(0), 0));
					else if (m.getId() == Protocol.S_PAY_TRANSACTION && ((SPayTransaction) m).reason == Protocol.TRANSACTION_SUCCESSFUL)
						Send(new Msg((short) Protocol.C_READY));
				}
			}
			catch (Exception)
			{
			}
		}

		public void Send(Msg m)
		{
			connection.send(m, true);
		}

		public bool Has(Func<Msg, bool> match)
		{
			lock (got)
				return got.Any(match);
		}

		/// The first message that matches, of all that came.
		public Msg Wait(Func<Msg, bool> match, double seconds = 20)
		{
			var clock = Stopwatch.StartNew();
			while (clock.Elapsed.TotalSeconds < seconds)
			{
				lock (got)
				{
					Msg m = got.FirstOrDefault(match);
					if (m != null)
						return m;
				}
				Thread.Sleep(20);
			}
			lock (got)
				Assert.Fail("the other player did not get the message; it got " + string.Join(", ", got.Select(m => m.getId())));
			return null;
		}

		public Msg Next(int id, double seconds = 30)
		{
			return Wait(m => m.getId() == id, seconds);
		}

		/// The first message that matches, taken out of those that came (the next one is found next).
		public Msg Take(Func<Msg, bool> match, double seconds = 20)
		{
			Msg m = Wait(match, seconds);
			lock (got)
				got.Remove(m);
			return m;
		}

		/// A dice player leaves its table, if any (so that no seat is kept for it in the tests
		/// after); then the link drops, as a lost link does.
		public void Dispose()
		{
			if (dice)
			{
				Send(new Msg((short) Protocol.C_LEAVE_GAME));
				Thread.Sleep(100);
			}
			closed = true;
			socket.Close();
		}
	}
}
