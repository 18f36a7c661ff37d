/*
 * Checks that IRCMessage parses and formats sample lines, then drives IRCConnection over a
 * loopback socket pair. The Conn subclass polls readIncomingMessages and drains incomingQueue into
 * readable strings. Queued sends reach the socket only when sendOutgoingMessages runs.
 */
using System.Net.Sockets;
using System.Text;
using com.selmeren.client.content.chat.irc;
using Xunit;

namespace Tests
{
	/// The chat's IRC lines: parsing what the server sends, and the line reader/writer on the socket.
	public class IrcTests
	{
		/// <summary>
		/// Expected parameters are joined with '|'. The parameter after ' :' keeps its spaces and
		/// may be empty, and a line without a leading ':' gives an empty prefix.
		/// </summary>
		[Theory]
		[InlineData(":nick!u@h PRIVMSG #room :hello there", "nick!u@h", "PRIVMSG", "#room|hello there")]
		[InlineData("PING :irc.local", "", "PING", "irc.local")]
		[InlineData(":srv 319 me you :#a #b", "srv", "319", "me|you|#a #b")]
		[InlineData("JOIN #x", "", "JOIN", "#x")]
		[InlineData("NOTICE me :", "", "NOTICE", "me|")]
		public void ParsesPrefixCommandAndParameters(string line, string prefix, string command, string parameters)
		{
			var m = new IRCMessage(line);
			Assert.Equal(prefix, m.getPrefix());
			Assert.Equal(command, m.getCommand());
			Assert.Equal(parameters.Split('|'), m.getParameters());
		}

		[Theory]
		[InlineData("", "Empty message")]
		[InlineData(": PING x", "Empty prefix")]
		[InlineData(":srv", "Command expected after prefix")]
		[InlineData("QUIT", "Parameters expected after command")]
		public void RejectsLinesWithoutCommandOrParameters(string line, string rejection)
		{
			// Assert.Throws needs the exact type Exception, so these failures throw plain
			// Exception, and only the start of each message is compared.
			Assert.StartsWith(rejection, Assert.Throws<Exception>(() => new IRCMessage(line)).Message);
		}

		[Fact]
		public void WritesLastParameterAfterColonAndReadsItBack()
		{
			var m = new IRCMessage("PRIVMSG", "#room", "hi there");
			// The last parameter goes after ' :' and the line ends in CRLF. Trimming the CRLF lets
			// the text parse back to the same two parameters.
			Assert.Equal("PRIVMSG #room :hi there\r\n", m.ToString());
			Assert.Equal(new[] { "#room", "hi there" }, new IRCMessage(m.ToString().TrimEnd()).getParameters());
		}

		class Conn : IRCConnection
		{
			public Conn(TcpClient c) : base(c, null) { }
			/// Reads the socket until the lines have come in (at most 5 s).
			public string[] Lines(int count)
			{
				// Polls every 10 ms, up to 500 times, because bytes reach the socket
				// asynchronously. readIncomingMessages fills incomingQueue.
				for (int i = 0; i < 500 && incomingQueue.Count < count; i++)
				{
					Thread.Sleep(10);
					readIncomingMessages();
				}
				var r = incomingQueue.Select(m => m.getCommand() + " " + string.Join("|", m.getParameters())).ToArray();
				incomingQueue.Clear();
				return r;
			}
		}

		[Fact]
		public void ConnectionSplitsLinesAtCrLfAcrossReadsAndSendsQueuedLines()
		{
			var (client, server) = Engine.Loopback();
			using (server)
			{
				var ns = server.GetStream();
				var conn = new Conn(client);

				string longText = new string('x', 600);
				// One write holds an empty line between CRLFs, a line over 600 bytes with
				// non-ASCII text ended by a bare LF, and an unterminated third line. Only two
				// messages come out, so the empty line yields none and the partial line waits.
				byte[] bytes = Encoding.UTF8.GetBytes("PING :a\r\n\r\nPRIVMSG #r :Grüße " + longText + "\nNOTICE me :hal");
				ns.Write(bytes);
				Assert.Equal(new[] { "PING a", "PRIVMSG #r|Grüße " + longText }, conn.Lines(2));

				ns.Write(Encoding.UTF8.GetBytes("f\r\n"));
				// The next read completes the held-back partial line into "half".
				Assert.Equal(new[] { "NOTICE me|half" }, conn.Lines(1));

				// PONG's single parameter is also written after a colon, as the expected bytes
				// show.
				conn.send(new IRCMessage("PONG", "a"));
				conn.send(new IRCMessage("PRIVMSG", "#r", "Grüße"));
				conn.sendOutgoingMessages();
				string expected = "PONG :a\r\nPRIVMSG #r :Grüße\r\n";
				var buf = new byte[256];
				int n = 0;
				ns.ReadTimeout = 5000;
				// The loop counts UTF-8 bytes, not characters, because ü and ß take two bytes
				// each.
				while (n < Encoding.UTF8.GetByteCount(expected))
					n += ns.Read(buf, n, buf.Length - n);
				Assert.Equal(expected, Encoding.UTF8.GetString(buf, 0, n));
			}
		}
	}
}
