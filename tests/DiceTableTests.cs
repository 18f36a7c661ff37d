using System.Diagnostics;
using System.Net.Sockets;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using games.renranex.common;
using games.renranex.common.cmd;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The dice game's tables with a second player: the program (the engine, logged in as demo)
	/// and another player, bob, who speaks the program's own protocol with its own messages.
	[Collection("engine")]
	public class DiceTableTests
	{
		/// The other player: logged in to the dice room; it takes a seat the way the client does
		/// (the join paid, then ready) and keeps what the server sends.
		sealed class Peer : IDisposable
		{
			readonly TcpClient socket;
			readonly Connection connection;
			readonly List<Msg> got = new List<Msg>();
			volatile bool closed;

			public Peer(int port, string name = "bob", string password = "bob12345")
			{
				socket = new TcpClient("127.0.0.1", port);
				var factory = (MsgFactory) Activator.CreateInstance(typeof(games.renranex.client.PDBehaviour).Assembly.GetType("games.renranex.client.YAPlayerMsgFactory"));
				connection = new Connection(socket, factory);
				new Thread(Read) { IsBackground = true }.Start();
				Send(new CLogin(name, password, Protocol.GAME_ID_YATHZEE));
				Wait(m => m.getId() == Protocol.S_LOGIN_OK);
				Send(new Msg((short) Protocol.C_LOADED));
				Wait(m => m.getId() == Protocol.S_LOADED);
			}

			void Read()
			{
				while (!closed)
				{
					try
					{
						if (socket.Available == 0)
						{
							Thread.Sleep(10);
							continue;
						}
						Msg m = connection.read();
						if (m == null)
							continue;
						lock (got)
							got.Add(m);
						if (m.getId() == Protocol.S_JOIN_SUCCESSFUL)
							Send(new CPayTransaction(((Message) m).getIntAt(0), 0));
						else if (m.getId() == Protocol.S_PAY_TRANSACTION && ((SPayTransaction) m).reason == Protocol.TRANSACTION_SUCCESSFUL)
							Send(new Msg((short) Protocol.C_READY));
					}
					catch (Exception)
					{
						return;
					}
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
					Assert.Fail("bob did not get the message; he got " + string.Join(", ", got.Select(m => m.getId())));
				return null;
			}

			/// Bob leaves his table, if any, and the room.
			public void Dispose()
			{
				Send(new Msg((short) Protocol.C_LEAVE_GAME));
				Thread.Sleep(100);
				closed = true;
				socket.Close();
			}
		}

		/// The program in the dice room, logged in as a player of its own in each test (so that a
		/// seat kept for it in one test is not restored in another).
		static Engine InLobby(GameServer server, string name)
		{
			var e = new Engine(true, server.DicePort);
			e.LogIn(name, name + "12345");
			e.RunUntil(s => s.Contains("normalBtn [button]") && s.Contains("TopBar(Clone)") && !s.Contains("PreloadPanel"), 60);
			return e;
		}

		/// Quick play of a normal table for two at the first bet.
		static void QuickPlay(Engine e)
		{
			Assert.True(ScreenText.Tap("panel_classics(Clone)/normalBtn"));
			e.RunUntil("acceptText", 10);
			Assert.True(ScreenText.Tap("YACreateGameDialogSimple/accept"));
		}

		/// The player leaves the game from its menu (so that no seat is kept for the tests after).
		internal static void LeaveTable(Engine e)
		{
			Assert.True(ScreenText.Tap("ingame_header(Clone)/settingsButton"));
			e.RunUntil("BackToMenu [button]", 10);
			Assert.True(ScreenText.Tap("settings_ingame_portrait(Clone)/BackToMenu"));
			e.RunUntil("OverlayPanel(Clone)", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(s => s.Contains("normalBtn [button]") && !s.Contains("OverlayPanel(Clone)"), 10);
		}

		static CEnqueue SameTable()
		{
			return new CEnqueue(0, 500000, 2);
		}

		/// Quick play waits for opponents, and cancel takes the player out of the queue: bob, who
		/// asks for the same table after, waits alone; when the player asks again the two play each
		/// other.
		[Fact]
		public void QuickPlayWaitsCancelsAndPairsPlayersOfTheSameTable()
		{
			var server = GameServer.Instance;
			using var e = InLobby(server, "ann");
			QuickPlay(e);
			e.RunUntil("search_opponent(Clone)", 10);
			Assert.True(ScreenText.Tap("search_opponent(Clone)/cancel"));
			e.RunUntil(s => !s.Contains("search_opponent(Clone)") && s.Contains("normalBtn [button]"), 10);

			using var bob = new Peer(server.DicePort);
			bob.Send(SameTable());
			Thread.Sleep(1000);
			Assert.False(bob.Has(m => m.getId() == Protocol.S_JOIN_SUCCESSFUL));
			QuickPlay(e);
			e.RunUntil("playerName \"bob\"", 10);
			var round = (SYANewRoundMsg) bob.Wait(m => m is SYANewRoundMsg);
			Assert.Equal(new[] { "ann", "bob" }, round.players.Select(p => p.name).OrderBy(n => n));
			LeaveTable(e);
		}

		/// A created table is announced to the room; bob joins it and shows at the creator's
		/// table, and the creator starts the game.
		[Fact]
		public void ACreatedTableIsJoinedByAnotherPlayerAndStarted()
		{
			var server = GameServer.Instance;
			using var e = InLobby(server, "cid");
			using var bob = new Peer(server.DicePort);
			e.RunUntil("RoomScreenMoney(Clone)", 10);
			Assert.True(ScreenText.Tap("RoomScreenMoney(Clone)/createGame"));
			e.RunUntil(s => s.Contains("YACreateGameDialogV2") && !s.Contains("lobbyScreen"), 10);
			Assert.True(ScreenText.Tap("YACreateGameDialogV2/createButton"));
			e.RunUntil("startButton [button]", 10);

			var table = (SAddGame) bob.Wait(m => m is SAddGame a && a.creator == "cid");
			bob.Send(new CJoin(Protocol.C_JOIN, table.gameId));
			e.RunUntil("playerName \"bob\"", 10);
			bob.Wait(m => m.getId() == Protocol.S_PAY_TRANSACTION);
			Thread.Sleep(500);
			Assert.True(ScreenText.Tap("WFPScreen(Clone)/startButton"));
			e.RunUntil("rollButton [button]", 10);
			bob.Wait(m => m.getId() == Protocol.S_GAME_STARTED);
			LeaveTable(e);
		}

		/// The player watches eve's table from the room's list: the table shows, and eve's move
		/// is seen on her card.
		[Fact]
		public void APlayerWatchesAnotherPlayersTable()
		{
			var server = GameServer.Instance;
			using var e = InLobby(server, "bob");
			using var eve = new Peer(server.DicePort, "eve", "eve12345");
			eve.Send(SameTable());
			eve.Wait(m => m is SYANewRoundMsg);
			// eve's tile in the room's list (others may be there, of tables still kept)
			var tile = new System.Text.RegularExpressions.Regex("(YAGameTile\\(Clone\\)(\\[\\d+\\])?) \\[tap\\](?:\n(?! *YAGameTile).*)*?\n *creator \"eve\"");
			string path = tile.Match(e.RunUntil(s => tile.IsMatch(s), 15)).Groups[1].Value;
			Assert.True(ScreenText.Tap(path));
			e.RunUntil("card_portrait_normal(Clone)", 10);
			Thread.Sleep(500);

			eve.Send(new Msg((short) YAProtocol.C_DIES_REQUEST));
			var roll = (SYARollMsg) eve.Wait(m => m is SYARollMsg r && r.playerId != 0);
			eve.Send(new CYAMoveMsg(YACard.CHANCE_INDEX, 0));
			string chance = "score0 \"" + roll.dice.Sum() + "\"";
			e.RunUntil(s =>
			{
				int at = s.IndexOf("label \"Chance\"");
				int end = at < 0 ? -1 : s.IndexOf("royalBonus", at);
				return end > 0 && s.Substring(at, end - at).Contains(chance);
			}, 10);
		}

		/// The player's link drops in a game with bob: bob is told, and the next login restores
		/// the game, bob being told again.
		[Fact]
		public void ADroppedPlayersGameIsRestoredOnTheNextLogin()
		{
			var server = GameServer.Instance;
			using var bob = new Peer(server.DicePort);
			using (var e = InLobby(server, "dan"))
			{
				bob.Send(SameTable());
				QuickPlay(e);
				e.RunUntil("playerName \"bob\"", 10);
			}
			bob.Wait(m => m.getId() == Protocol.S_CONNECTION_PROBLEM_NOTIFY && ((Msg.Str) m).Value == "dan");

			using var again = new Engine(true, server.DicePort);
			again.LogIn("dan", "dan12345");
			again.RunUntil("hud_playerturn(Clone)", 60);
			bob.Wait(m => m.getId() == Protocol.S_RESUME_GAME);
			LeaveTable(again);
		}
	}
}
