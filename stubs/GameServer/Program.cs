// The game's server stand-in (no counterpart in the program: it stands in for the game's server):
// a console program on 127.0.0.1 that speaks the program's own nio protocol with the program's own
// message classes, with only the logic that lets the program run. It also serves, on its HTTP
// port, the URLs that its settings give the client (Elritec calls, name checks, avatars).
//
// Usage: GameServer [--port 7777] [--http 7778] [--dice-port 7779] [--party-port 7781] [--irc 6667] [--data DIR]
//                   [--timed-gift-seconds 600] [--robot-pause 1500] [--move-seconds 60] [--quiet]
// Environment: GAME_PORT, GAME_HTTP_PORT, GAME_DICE_PORT, GAME_IRC_PORT, GAME_TIMED_GIFT_SECONDS
// (as the options).
// As the game's rooms do, each room has its own port: the bingo tournaments (game 42) on --port,
// the dice game (game 33) on --dice-port, and its party room on --party-port (the dice port + 2).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public const string Host = "127.0.0.1";
		public static int Port = 7777;
		public static int HttpPort = 7778;
		public static int IrcPort = 6667;
		public static int DicePort;
		public static int PartyPort;
		public static string DataDir;
		public static bool Quiet;
		/// The dice robots' pause before each of their throws and their move, in milliseconds.
		public static int RobotPause = 1500;

		public static int Main(string[] args)
		{
			Port = EnvInt("GAME_PORT", Port);
			HttpPort = EnvInt("GAME_HTTP_PORT", Port + 1);
			IrcPort = EnvInt("GAME_IRC_PORT", IrcPort);
			Gifts.TimedSeconds = EnvInt("GAME_TIMED_GIFT_SECONDS", Gifts.TimedSeconds);
			DataDir = Path.Combine(AppContext.BaseDirectory, "data");
			bool httpGiven = Environment.GetEnvironmentVariable("GAME_HTTP_PORT") != null;
			bool diceGiven = Environment.GetEnvironmentVariable("GAME_DICE_PORT") != null;
			DicePort = EnvInt("GAME_DICE_PORT", 0);
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--port": Port = int.Parse(args[++i]); break;
					case "--http": HttpPort = int.Parse(args[++i]); httpGiven = true; break;
					case "--dice-port": DicePort = int.Parse(args[++i]); diceGiven = true; break;
					case "--party-port": PartyPort = int.Parse(args[++i]); break;
					case "--irc": IrcPort = int.Parse(args[++i]); break;
					case "--data": DataDir = args[++i]; break;
					case "--quiet": Quiet = true; break;
					case "--timed-gift-seconds": Gifts.TimedSeconds = int.Parse(args[++i]); break;
					case "--robot-pause": RobotPause = int.Parse(args[++i]); break;
					case "--move-seconds": DiceTable.MoveSeconds = int.Parse(args[++i]); break;
					default:
						Console.Error.WriteLine("usage: GameServer [--port 7777] [--http 7778] [--dice-port 7779] [--party-port 7781] [--irc 6667] [--data DIR] [--timed-gift-seconds 600] [--robot-pause 1500] [--move-seconds 60] [--quiet]");
						return 2;
				}
			}
			if (!httpGiven)
				HttpPort = Port + 1;
			if (!diceGiven)
				DicePort = Port + 2;
			if (PartyPort == 0)
				PartyPort = DicePort + 2;

			Tournaments.Load(Path.Combine(DataDir, "tournaments.txt"));
			Accounts.Load(Path.Combine(DataDir, "accounts.txt"));
			var http = new HttpServer(Host, HttpPort);
			http.Start();

			Listen(DicePort, com.selmeren.client.nio.Protocol.GAME_ID_YATHZEE);
			Listen(PartyPort, com.selmeren.client.nio.Protocol.GAME_ID_YATHZEE);
			Log("game server on " + Host + ":" + Port + " (bingo), " + DicePort + " (dice), " + PartyPort + " (dice party room), http on " + HttpPort
				+ ", irc port given to clients " + IrcPort);
			Listen(Port, com.selmeren.client.nio.Protocol.GAME_ID_BINGO_TOURNAMENT).Join();
			return 0;
		}

		/// Takes the clients of one game's port, each on its own thread.
		private static Thread Listen(int port, int gameId)
		{
			var listener = new TcpListener(IPAddress.Parse(Host), port);
			listener.Start();
			var t = new Thread(delegate ()
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					client.NoDelay = true;
					var session = new Session(client, gameId);
					var thread = new Thread(session.Run);
					thread.IsBackground = true;
					thread.Name = "session-" + session.Id;
					thread.Start();
				}
			});
			t.IsBackground = true;
			t.Start();
			return t;
		}

		private static int EnvInt(string name, int def)
		{
			string v = Environment.GetEnvironmentVariable(name);
			int n;
			return v != null && int.TryParse(v, out n) ? n : def;
		}

		private static readonly object logLock = new object();

		public static void Log(string line)
		{
			lock (logLock)
			{
				Console.Out.WriteLine(DateTime.UtcNow.ToString("HH:mm:ss.fff") + " " + line);
				Console.Out.Flush();
			}
		}
	}
}
