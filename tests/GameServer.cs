using System.Diagnostics;
using System.Text;

namespace Tests
{
	/// The game's server stand-in (stubs/GameServer), run as its own process on free 127.0.0.1
	/// ports for the end-to-end tests; one for the whole run, started when a test first asks.
	public sealed class GameServer
	{
		static GameServer instance;
		readonly Process process;
		readonly string dll;
		readonly string data;
		readonly StringBuilder log = new StringBuilder();

		/// The bingo game's port; the dice game's is two above it (the chat's, given to the
		/// clients, three; the dice game's party room's, four).
		public readonly int Port;
		public int DicePort { get { return Port + 2; } }

		public static GameServer Instance
		{
			get
			{
				lock (typeof(GameServer))
				{
					if (instance == null || instance.process.HasExited)
						instance = new GameServer();
					return instance;
				}
			}
		}

		GameServer()
		{
			// the server's build beside the tests' own: bin/<configuration>/<framework>
			var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			var dir = output;
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "GameServer", "GameServer.csproj")))
				dir = dir.Parent;
			dll = Path.Combine(dir.FullName, "stubs", "GameServer", "bin", output.Parent.Name, output.Name, "GameServer.dll");

			Port = FreePorts(5);
			data = FastData(Path.Combine(Path.GetDirectoryName(dll), "data"));
			// the timed gift comes every 3 s, the dice robots pause a tenth as long and a dice
			// player's move time is 5 s, so that each ends within a test's time
			var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
			foreach (string a in new[] { dll, "--port", Port.ToString(), "--irc", (Port + 3).ToString(), "--data", data, "--timed-gift-seconds", "3", "--robot-pause", "150", "--move-seconds", "5" })
				psi.ArgumentList.Add(a);
			process = Process.Start(psi);
			process.OutputDataReceived += (s, a) => { lock (log) log.AppendLine(a.Data); };
			process.ErrorDataReceived += (s, a) => { lock (log) log.AppendLine(a.Data); };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			AppDomain.CurrentDomain.ProcessExit += delegate { Stop(); };

			var clock = Stopwatch.StartNew();
			while (!Log.Contains("game server on") && clock.Elapsed.TotalSeconds < 30 && !process.HasExited)
				Thread.Sleep(50);
			if (!Log.Contains("game server on"))
				throw new InvalidOperationException("the game server did not start:\n" + Log);
		}

		/// The server's data with the tournaments' balls drawn ten times as fast, so that a round
		/// ends within a test's time.
		static string FastData(string from)
		{
			string to = Path.Combine(Path.GetTempPath(), "gameserver-data-" + Environment.ProcessId);
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
			string t = Path.Combine(to, "tournaments.txt");
			var lines = File.ReadAllLines(t).Select(line =>
			{
				string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (line.StartsWith("#") || w.Length < 12)
					return line;
				w[w.Length - 1] = string.Join(";", w[w.Length - 1].Split(';').Select(phase =>
				{
					string[] p = phase.Split('/');
					p[1] = Math.Max(100, int.Parse(p[1]) / 10).ToString();
					return string.Join("/", p);
				}));
				return string.Join(" ", w);
			});
			File.WriteAllLines(t, lines);
			return to;
		}

		/// The server's data folder (a copy for the test run), whose files it reads.
		public string DataDir { get { return data; } }

		public string Log
		{
			get { lock (log) return log.ToString(); }
		}

		void Stop()
		{
			try
			{
				if (!process.HasExited)
					process.Kill();
				process.WaitForExit(5000);
				Directory.Delete(data, true);
			}
			catch (Exception)
			{
			}
		}

		/// The first of n free ports in a row on 127.0.0.1, below 32768 (the room list gives the
		/// rooms' ports as shorts).
		static int FreePorts(int n)
		{
			for (int tries = 0; tries < 50; tries++)
			{
				int first = Random.Shared.Next(20000, 32000);
				bool free = true;
				for (int i = 0; i < n && free; i++)
				{
					try
					{
						var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, first + i);
						l.Start();
						l.Stop();
					}
					catch (System.Net.Sockets.SocketException)
					{
						free = false;
					}
				}
				if (free)
					return first;
			}
			throw new InvalidOperationException("no free ports");
		}
	}
}
