using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The lobby's chat against Debian's ngircd on the port that the server stand-in gives the
	/// client (its --irc port), with a plain IRC client in the lobby's channel.
	[Collection("engine")]
	public class ChatTests
	{
		/// ngircd with stubs/GameServer/ngircd.conf on the port, run in the foreground; the test
		/// fails when it is not installed or does not start.
		internal static Process StartIrcServer(int port, string dir)
		{
			string ngircd = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator).Concat(new[] { "/usr/sbin", "/usr/local/sbin" })
				.Where(d => d.Length > 0).Select(d => Path.Combine(d, "ngircd")).FirstOrDefault(File.Exists);
			Assert.True(ngircd != null, "ngircd is missing: apt-get install ngircd");
			string root = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "stubs", "GameServer", "ngircd.conf")))
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			string conf = Path.Combine(dir, "ngircd.conf");
			File.WriteAllLines(conf, File.ReadAllLines(Path.Combine(root, "stubs", "GameServer", "ngircd.conf"))
				.Select(l => l.StartsWith("\tPorts = ") ? "\tPorts = " + port : l));
			var psi = new ProcessStartInfo(ngircd) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
			foreach (string a in new[] { "-n", "-f", conf })
				psi.ArgumentList.Add(a);
			var p = Process.Start(psi);
			var log = new StringBuilder();
			p.OutputDataReceived += (s, a) => { lock (log) log.AppendLine(a.Data); };
			p.ErrorDataReceived += (s, a) => { lock (log) log.AppendLine(a.Data); };
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			var clock = Stopwatch.StartNew();
			while (!p.HasExited && clock.Elapsed.TotalSeconds < 10)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						return p;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			try
			{
				p.Kill();
			}
			catch (Exception)
			{
			}
			lock (log)
				Assert.Fail("ngircd did not take connections on port " + port + ":\n" + log);
			return p;
		}

		/// A plain IRC client: lines are read on a thread of their own.
		internal sealed class Irc : IDisposable
		{
			readonly TcpClient socket;
			readonly StreamWriter writer;
			readonly List<string> lines = new List<string>();

			public Irc(int port, string nick)
			{
				socket = new TcpClient("127.0.0.1", port);
				var stream = socket.GetStream();
				writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
				var reader = new StreamReader(stream, Encoding.UTF8);
				new Thread(() =>
				{
					try
					{
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							if (line.StartsWith("PING "))
								Send("PONG " + line.Substring(5));
							lock (lines) lines.Add(line);
						}
					}
					catch (Exception)
					{
					}
				}) { IsBackground = true }.Start();
				Send("NICK " + nick);
				Send("USER " + nick + " 0 * :" + nick);
			}

			public void Send(string line)
			{
				lock (writer) writer.WriteLine(line);
			}

			public string Text
			{
				get { lock (lines) return string.Join("\n", lines); }
			}

			public void Dispose()
			{
				socket.Dispose();
			}
		}

		/// Another player of the room: logged in to the game server (registered through the
		/// Facebook sign-in stand-in) and loaded, so that the room knows it.
		internal static TcpClient RoomPlayer(int port, string name)
		{
			var socket = new TcpClient("127.0.0.1", port);
			var stream = socket.GetStream();
			new Thread(() =>
			{
				var buf = new byte[4096];
				try
				{
					while (stream.Read(buf, 0, buf.Length) > 0)
					{
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
			var wire = new com.selmeren.nio.Connection(socket, null);
			wire.send(new com.selmeren.client.nio.cmd.CFacebookLogin("fb" + name, "token" + name), true);
			wire.send(new com.selmeren.client.nio.cmd.CFacebookRegister(name, "token" + name, false, 30), true);
			wire.send(new com.selmeren.nio.Msg((short) com.selmeren.client.nio.Protocol.C_LOADED), true);
			return socket;
		}

		[Fact]
		public void ALineTypedInTheLobbyReachesTheChannelAndARoomPlayersLineShowsInTheLobby()
		{
			var server = GameServer.Instance;
			string channel = "#lobby." + server.Port;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string dir = Directory.CreateTempSubdirectory("chat-test").FullName;
			var ngircd = StartIrcServer(server.Port + 3, dir);
			try
			{
				using var pal = RoomPlayer(server.Port, name);
				using var irc = new Irc(server.Port + 3, name);
				irc.Send("JOIN " + channel);
				var clock = Stopwatch.StartNew();
				while (!irc.Text.Contains(" 366 ") && clock.Elapsed.TotalSeconds < 10)
					Thread.Sleep(50);
				Assert.True(irc.Text.Contains(" 366 "), "the IRC client did not join " + channel + ":\n" + irc.Text);

				using var e = new Engine(false, server.Port);
				e.LogIn();
				e.RunUntil("chat(Clone)", 60);
				e.RunUntil(s => irc.Text.Contains(":demo!"), 30);

				// the lobby's line: typed, then sent with the chat's send button
				Assert.True(ScreenText.Type("chat(Clone)/inputField", "hello from the lobby"));
				Assert.True(ScreenText.Tap("chat(Clone)/chat"));
				e.RunUntil(s => irc.Text.Contains("PRIVMSG " + channel + " :hello from the lobby"), 20);

				irc.Send("PRIVMSG " + channel + " :hello from IRC");
				e.RunUntil(s => s.Contains("PlayerSegment \"" + name + "\"") && s.Contains("\"hello from IRC\""), 20);
			}
			finally
			{
				try
				{
					ngircd.Kill();
					ngircd.WaitForExit(5000);
				}
				catch (Exception)
				{
				}
				Directory.Delete(dir, true);
			}
		}

		/// The typed commands of the settings (COMMAND_*): "/ignore" and the ignore list, "/unignore
		/// all" (C_STOP_IGNORE_ALL, answered S_STOP_IGNORE_ALL) and "/info" (S_ACK_SERVER_INFO's lines).
		[Fact]
		public void TheTypedIgnoreCommandsAndInfoReachTheirResults()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("chat(Clone)", 60);
			Action<string, string> say = (line, shown) =>
			{
				Assert.True(ScreenText.Type("chat(Clone)/inputField", line));
				Assert.True(ScreenText.Tap("chat(Clone)/chat"));
				e.RunUntil(shown, 10);
			};
			say("/ignore demo2", "TextSegment \"You ignore demo2: everything\"");
			say("/ignorelist", "TextSegment \"You ignore:\"");
			say("/unignore all", "TextSegment \"You no longer ignore anyone (");
			say("/info", "TextSegment \"Players online: ");
		}

		/// While a line is typed, a run of one letter stops at MAX_CHARACTER_RETRY (3) copies, and
		/// another letter after such a run is kept.
		[Fact]
		public void ATypedRunOfOneLetterStopsAtThreeAndTheNextLetterIsKept()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			e.LogIn();
			e.RunUntil("chat(Clone)", 60);
			Assert.True(ScreenText.Type("chat(Clone)/inputField", "aaa"));
			Assert.True(ScreenText.Type("chat(Clone)/inputField", "aaaa"));
			Assert.Contains("inputField [input \"aaa\"]", ScreenText.Print());
			Assert.True(ScreenText.Type("chat(Clone)/inputField", "aaab"));
			Assert.Contains("inputField [input \"aaab\"]", ScreenText.Print());
		}

		/// A private message from a name that the client does not know (a player of another room,
		/// whose IRC nick is in other letters) is checked (C_CHECK_NAME): the private chat takes the
		/// account's own spelling (S_CHECK_NAME). The players are eve and a new one, whose nicks no
		/// other test's chat takes.
		[Fact]
		public void APrivateMessageFromAnUnknownNameTakesTheAccountsSpelling()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string dir = Directory.CreateTempSubdirectory("chat-test").FullName;
			var ngircd = StartIrcServer(server.Port + 3, dir);
			try
			{
				using var pal = RoomPlayer(server.DicePort, name);
				using var irc = new Irc(server.Port + 3, name.ToUpper());
				using var e = new Engine(false, server.Port);
				e.RunUntil(s => irc.Text.Contains(" 001 "), 20);
				irc.Send("JOIN #lobby." + server.Port);
				// joined before eve comes, so that her join is seen (the server may hold a new
				// client's commands a while)
				e.RunUntil(s => irc.Text.Contains(" 366 "), 20);
				e.LogIn("eve", "eve12345");
				e.RunUntil(s => irc.Text.Contains(":eve!"), 60);
				irc.Send("PRIVMSG eve :hi there");
				// the private chat shows the name it has when opened: it is opened once the check is back
				e.RunUntil("privateChatToggle(Clone)", 20);
				e.Frames(60);
				Assert.True(ScreenText.Tap("privateChatToggle(Clone)/toggle"));
				e.RunUntil(s => s.Contains("labelPlayerName \"" + name + "\"") && s.Contains("TextSegment[2] \"hi there\""), 20);
			}
			finally
			{
				ngircd.Kill();
				ngircd.WaitForExit(5000);
				Directory.Delete(dir, true);
			}
		}

		/// A room player's status text (C_PERSONAL_STATUS_MSG) and personal status
		/// (C_PERSONAL_STATUS) reach the others: the player list's status icon (S_UPDATE_PLAYER_STATUS)
		/// and the player's profile (S_UPDATE_PLAYER_STATUS_MSG).
		[Fact]
		public void ARoomPlayersStatusAndStatusTextShowInThePlayerListAndProfile()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("chat(Clone)", 60);
			using var dan = new BarePlayer(server.Port, "dan", "dan12345");
			dan.Send(new com.selmeren.nio.Msg.Str((short) com.selmeren.client.nio.Protocol.C_PERSONAL_STATUS_MSG, "gone fishing"));
			dan.Send(new com.selmeren.nio.Msg.Int((short) com.selmeren.client.nio.Protocol.C_PERSONAL_STATUS, 6));
			Assert.True(ScreenText.Tap("chat(Clone)/statusPanel/playerList"));
			string s = e.RunUntil(t => t.Contains("statusOnlineImage <status_busy>") && t.Contains("playerName \"dan\""), 20);
			string row = s.Split("player_row(Clone)[").Skip(1).First(r => r.Contains("playerName \"dan\"")).Split(']')[0];
			Assert.True(ScreenText.Tap("player_row(Clone)[" + row + "]/avatarButton"));
			e.RunUntil("Text \"gone fishing\"", 10);
		}

		/// The status text that a player set is kept for the account: after the next login the own
		/// profile shows it.
		[Fact]
		public void APlayersStatusTextIsKeptForTheNextLogin()
		{
			var server = GameServer.Instance;
			using (var ann = new BarePlayer(server.Port, "ann", "ann12345"))
			{
				ann.Send(new com.selmeren.nio.Msg.Str((short) com.selmeren.client.nio.Protocol.C_PERSONAL_STATUS_MSG, "at the beach"));
				ann.Next(com.selmeren.client.nio.Protocol.S_UPDATE_PLAYER_STATUS_MSG);
			}
			using var e = new Engine(false, server.Port);
			e.LogIn("ann", "ann12345");
			e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("avatar [tap]"), 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/avatar"));
			e.RunUntil("Text \"at the beach\"", 10);
		}
	}
}
