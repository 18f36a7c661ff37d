using com.selmeren.client;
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
			TapMenuLeave(e);
			e.RunUntil("OverlayPanel(Clone)", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(s => s.Contains("normalBtn [button]") && !s.Contains("OverlayPanel(Clone)"), 10);
		}

		/// The in-game menu's leave.
		internal static void TapMenuLeave(Engine e)
		{
			Assert.True(ScreenText.Tap("ingame_header(Clone)/settingsButton"));
			e.RunUntil("BackToMenu [button]", 10);
			Assert.True(ScreenText.Tap("settings_ingame_portrait(Clone)/BackToMenu"));
		}

		/// The player creates a table from the room (where given, with that join option of the create
		/// screen's second tab) and waits at it.
		static void CreateTable(Engine e, string joinOption = null)
		{
			e.RunUntil("RoomScreenMoney(Clone)", 10);
			Assert.True(ScreenText.Tap("RoomScreenMoney(Clone)/createGame"));
			e.RunUntil(s => s.Contains("YACreateGameDialogV2") && !s.Contains("lobbyScreen"), 10);
			if (joinOption != null)
			{
				Assert.True(ScreenText.Tap("YACreateGameDialogV2/togglePrivacyOptions"));
				e.RunUntil("toggleGroup", 10);
				Assert.True(ScreenText.Tap("YACreateGameDialogV2/options/tabJoinOptions(Clone)/toggleGroup/" + joinOption));
			}
			Assert.True(ScreenText.Tap("YACreateGameDialogV2/createButton"));
			e.RunUntil("startButton [button]", 10);
		}

		/// bob joins the table that the creator made, as the room announced it, once its
		/// settings (the bet) are in.
		static void Join(BarePlayer bob, string creator)
		{
			var table = (SAddGame) bob.Wait(m => m is SAddGame a && a.creator == creator);
			bob.Wait(m => m is SUpdateGame u && u.gameId == table.gameId && u.key == SAddGame.JOIN);
			bob.Send(new CJoin(Protocol.C_JOIN, table.gameId));
		}

		/// The creator leaves the table before the start.
		static void LeaveWaiting(Engine e)
		{
			Assert.True(ScreenText.Tap("WFPScreen(Clone)/backButton"));
			e.RunUntil("normalBtn [button]", 10);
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
			using var e = DiceGameTests.Lobby("ann", "ann12345");
			QuickPlay(e);
			e.RunUntil("search_opponent(Clone)", 10);
			Assert.True(ScreenText.Tap("search_opponent(Clone)/cancel"));
			e.RunUntil(s => !s.Contains("search_opponent(Clone)") && s.Contains("normalBtn [button]"), 10);

			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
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
			using var e = DiceGameTests.Lobby("cid", "cid12345");
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			CreateTable(e);

			Join(bob, "cid");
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
			using var e = DiceGameTests.Lobby("bob", "bob12345");
			using var eve = new BarePlayer(server.DicePort, "eve", "eve12345", true);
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
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			using (var e = DiceGameTests.Lobby("dan", "dan12345"))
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

		/// bob lets his move time run out: the player is told, waits once (bob's turn starts again
		/// with another move time), then claims the win, which ends the game with the player first.
		[Fact]
		public void AnOpponentsMoveTimeRunsOutAndThePlayerWaitsThenClaimsTheWin()
		{
			var server = GameServer.Instance;
			using var e = DiceGameTests.Lobby("demo2", "demo1234");
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			bob.Send(SameTable());
			QuickPlay(e);
			e.RunUntil("bob has run out of time", 20);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(s => !s.Contains("OverlayPanel(Clone)"), 10);
			e.RunUntil("bob has run out of time", 20);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[1]"));
			e.RunUntil("result_screen_finished(Clone)", 10);
			bob.Wait(m => m.getId() == Protocol.S_VOTE_RESULT && ((Msg.Int) m).Value == Protocol.VOTE_RESULT_YOU_KICKED);
			var result = (SRoundResult) bob.Wait(m => m is SRoundResult);
			Assert.Equal("demo2", result.players.Single(p => p.place == 0).name);
		}

		/// The creator challenges bob from the waiting screen; bob accepts and takes the seat.
		[Fact]
		public void TheCreatorChallengesAPlayerWhoAcceptsAndTakesASeat()
		{
			var server = GameServer.Instance;
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			using var e = DiceGameTests.Lobby("ann", "ann12345");
			CreateTable(e);
			Assert.True(ScreenText.Tap("WFPScreen(Clone)/challengeButton"));
			e.RunUntil("ChallengePopup(Clone)", 10);
			Assert.True(ScreenText.Tap("ChallengePopup(Clone)/toggleAll"));
			var row = new System.Text.RegularExpressions.Regex("(ChallengePopupItem\\(Clone\\)(\\[\\d+\\])?)\n(?:(?! *ChallengePopupItem).*\n)*? *playerName \"bob\"");
			string path = row.Match(e.RunUntil(s => row.IsMatch(s), 10)).Groups[1].Value;
			Assert.True(ScreenText.Tap("ChallengePopup(Clone)/scrollContainer/playerTable(Clone)/rowContainer/" + path + "/buttonChallenge"));
			e.RunUntil("Waiting for bob to answer", 10);

			var offer = (SJoinOffer) bob.Wait(m => m is SJoinOffer);
			bob.Send(new CAcceptJoinOffer(offer.uid, offer.gameId, true));
			e.RunUntil(s => s.Contains("playerName \"bob\"") && !s.Contains("Waiting for bob to answer"), 10);
			LeaveWaiting(e);
		}

		/// The creator kicks bob out of his seat: bob is told and the seat is free again.
		[Fact]
		public void TheCreatorKicksASeatedPlayerOut()
		{
			var server = GameServer.Instance;
			using var e = DiceGameTests.Lobby("cid", "cid12345");
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			CreateTable(e);
			Join(bob, "cid");
			e.RunUntil("kick [button]", 10);
			Assert.True(ScreenText.Tap("WFPScreen(Clone)/slotsContainer/WFPScreenSlot[1]/WFPScreenFullSlotView(Clone)/kick"));
			e.RunUntil(s => !s.Contains("playerName \"bob\"") && s.Contains("WFPScreenEmptySlotView(Clone)"), 10);
			bob.Next(Protocol.S_KICKED_OUT);
			LeaveWaiting(e);
		}

		/// A table made to need the creator's approval: bob who joins waits, and is seated when the
		/// creator accepts.
		[Fact]
		public void ATableThatNeedsApprovalSeatsAPlayerTheCreatorAccepts()
		{
			var server = GameServer.Instance;
			using var e = DiceGameTests.Lobby("dan", "dan12345");
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			CreateTable(e, "toggles[2]");
			Join(bob, "dan");
			bob.Next(Protocol.S_JOIN_NEED_APPROVAL);
			e.RunUntil("bob wants to join your game", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil("playerName \"bob\"", 10);
			bob.Next(Protocol.S_JOIN_SUCCESSFUL);
			LeaveWaiting(e);
		}

		/// The creator leaves the table before the start: the creator and bob, who joined and paid,
		/// get their bets back.
		[Fact]
		public void TheCreatorLeavesBeforeTheStartAndEachPaidSeatGetsItsBetBack()
		{
			var server = GameServer.Instance;
			using var e = DiceGameTests.Lobby("eve", "eve12345");
			using var bob = new BarePlayer(server.DicePort, "bob", "bob12345", true);
			long before = Env.GetMe().getBalance();
			int uid = ((SLoginOK) bob.Wait(m => m is SLoginOK)).uid;
			CreateTable(e);
			Join(bob, "eve");
			var paid = (SPayTransaction) bob.Wait(m => m is SPayTransaction);
			e.RunUntil(s => Env.GetMe().getBalance() < before, 10);
			LeaveWaiting(e);
			e.RunUntil(s => Env.GetMe().getBalance() == before, 10);
			bob.Wait(m => m is SUpdatePlayerRating r && r.uid == uid && r.balance > paid.balance);
		}

		/// eve plays quick play against a robot, keeping the most frequent value, until she scores
		/// a renranex (five of a kind in its box); her statistics then count it.
		[Fact]
		public void AScoredRenranexCountsInThePlayersStatistics()
		{
			using var eve = new BarePlayer(GameServer.Instance.DicePort, "eve", "eve12345", true);
			int uid = ((SLoginOK) eve.Wait(m => m is SLoginOK)).uid;
			eve.Send(new Msg.Int((short) Protocol.C_STATISTICS, uid));
			int before = int.Parse(((SStatistics) eve.Take(m => m is SStatistics s && s.uid == uid)).stats[Protocol.STAT_RENRANEX_RENRANEX]);
			for (bool scored = false; !scored; )
			{
				eve.Send(new CEnqueue(0, 750000, 2));
				eve.Take(m => m is SYANewRoundMsg, 30);
				var card = new YACard(1, 0);
				for (int turn = 0; turn < YACard.ACTIVE_CELL_COUNT && !scored; turn++)
				{
					eve.Take(m => m.getId() == Protocol.S_YOU_MAKE_MOVE, 30);
					int[] dice = null;
					for (int roll = 0; roll < YACard.MAX_DROP_COUNT; roll++)
					{
						int keep = dice == null ? 0 : dice.GroupBy(d => d).OrderByDescending(g => g.Count()).First().Key;
						for (int i = 0; dice != null && i < dice.Length; i++)
							eve.Send(new CYAHoldMsg(i, dice[i] == keep));
						eve.Send(new Msg((short) YAProtocol.C_DIES_REQUEST));
						dice = ((SYARollMsg) eve.Take(m => m is SYARollMsg r && r.playerId == uid)).dice;
					}
					card.initDies(dice);
					scored = dice.Distinct().Count() == 1 && card.getPoints(0, YACard.YATHZEE_INDEX) > 0;
					int row = scored ? YACard.YATHZEE_INDEX : Enumerable.Range(0, YACard.ROW_COUNT).First(r => card.getPoints(0, r) >= 0 && (r != YACard.YATHZEE_INDEX || turn == YACard.ACTIVE_CELL_COUNT - 1));
					card.move(0, row, true);
					eve.Send(new CYAMoveMsg(row, 0));
				}
			}
			eve.Send(new Msg.Int((short) Protocol.C_STATISTICS, uid));
			var stats = (SStatistics) eve.Take(m => m is SStatistics s && s.uid == uid);
			Assert.Equal((before + 1).ToString(), stats.stats.GetValueOrDefault(Protocol.STAT_RENRANEX_RENRANEX));
		}
	}
}
