using com.selmeren.client;
using games.renranex.client;
using games.renranex.client.panels;
using UnityEngine.UI;
using Xunit;
using static Tests.EndToEndTests;

namespace Tests
{
	/// The dice game's own jobs, played end to end against the game's server stand-in.
	[Collection("engine")]
	public class DiceGameTests
	{
		/// Logs in to the dice game and waits for its lobby.
		internal static Engine Lobby(string name = "demo", string password = "demo1234")
		{
			var e = new Engine(true, GameServer.Instance.DicePort);
			e.LogIn(name, password);
			e.RunUntil(s => s.Contains("normalBtn [button]") && s.Contains("TopBar(Clone)") && !s.Contains("PreloadPanel"), 60);
			return e;
		}

		/// A tap shows the touch trail at the pointer, and the trail goes a moment after the
		/// release.
		[Fact]
		public void ATapsTouchTrailGoesAfterTheRelease()
		{
			using var e = Lobby();
			Assert.True(ScreenText.Tap("panel_classics(Clone)/shopDiceBtn"));
			e.RunUntil("touch_trail(Clone)", 10);
			e.RunUntil(s => !s.Contains("touch_trail(Clone)"), 10);
		}

		/// The launch count that the client keeps as a user value comes back from the server at
		/// each login and grows; after a won game at the third launch the rating dialog shows its
		/// stars, and a low rating leads to the thank-you page.
		[Fact]
		public void TheRatingDialogShowsAtTheThirdLaunchAndTakesAStar()
		{
			int launches = 0;
			Engine e = null;
			while (launches < 3)
			{
				e?.Dispose();
				e = Lobby();
				e.Frames(10);
				int now = Env.GetInt("USER_CFG_APP_LAUNCH_COUNT");
				Assert.True(launches == 0 || now == launches + 1, "launch count " + now + " after " + launches);
				launches = now;
			}
			using (e)
			{
				Env.GetMe<YAPlayer>().setWonLatestPlayedGame(true);
				YAHomeScreen.RateOurApplication();
				e.RunUntil("stars[4]", 10);
				Assert.True(ScreenText.Tap("RatingDialog(Clone)/stars[1]"));
				Assert.True(ScreenText.Tap("RatingDialog(Clone)/buttonContinue"));
				e.RunUntil("labelTitle2 \"Thank you!\"", 10);
			}
		}

		/// The jackpot grows with the bets: at a table's start (its bet paid) the header shows a
		/// jackpot above zero and the points that win it. It is the classic room's: a player in
		/// the party room is not told it.
		[Fact]
		public void TheJackpotGrowsWithTheBetsAndShowsAtTheTable()
		{
			using var e = Lobby();
			using var party = new BarePlayer(GameServer.Instance.DicePort + 2, "party", "party1234", true);
			Assert.True(ScreenText.Tap("panel_classics(Clone)/normalBtn"));
			e.RunUntil("acceptText", 10);
			Assert.True(ScreenText.Tap("YACreateGameDialogSimple/accept"));
			string table = e.RunUntil("chatMessage \"<#D4AF37>JACKPOT:</color> ", 30);
			Assert.Matches("JACKPOT:</color> [1-9][0-9,.]* - Get 600 points", table);
			Assert.False(party.Has(m => m.getId() == games.renranex.common.YAProtocol.S_SET_JACKPOT));
			DiceTableTests.LeaveTable(e);
		}

		/// The home screen's Party button (open from level 3) lists the party room; entering it
		/// moves the client to that room's port, where the party table shows.
		static Engine PartyRoom()
		{
			var e = Lobby("party", "party1234");
			e.RunUntil(s => s.Contains("partyBtn [button] \"Party\""), 10);
			Assert.True(ScreenText.Tap("panel_classics(Clone)/partyBtn"));
			e.RunUntil("labelName \"Party\"", 10);
			Assert.True(ScreenText.Tap("RowRoom(Clone)/buttonEnter"));
			e.RunUntil("YAGamePanelPartyModePortrait(Clone)", 30);
			return e;
		}

		static readonly string[] Rows = { "aces", "twos", "threes", "fours", "fives", "sixes", "kindOf3", "kindOf4", "fullHouse", "smallStraight", "largeStraight", "royalDice", "chance" };

		/// In the party room (entered from the room list) a card is bought for the round and played: each move the dice are
		/// rolled and the best cell the card offers is written, until the card is full and the
		/// round's result comes.
		[Fact]
		public void APartyRoundIsBoughtAndPlayedToItsResult()
		{
			using var e = PartyRoom();
			e.RunUntil("buttonText \"Start\"", 60);
			Assert.True(ScreenText.Tap("buyCardsPart/joinBox/button"));
			int wait = 0;
			string result = e.RunUntil(screen =>
			{
				if (screen.Contains("result_screen_finished_partymode(Clone)"))
					return true;
				if (--wait > 0)
					return false;
				wait = 30;
				if (screen.Contains("confirmButton [button]"))
				{
					Assert.True(ScreenText.Tap("score_confirm(Clone)/confirmButton"));
					return false;
				}
				var offers = Rows.Select(r => (row: r, lines: Under(Under(screen, "card_portrait_party(Clone)"), r)))
					.Where(x => x.lines.Any(l => l.Trim() == "score0Button [button]"))
					.Select(x => (x.row, points: int.Parse(x.lines.First(l => l.Trim().StartsWith("score0 \"")).Trim().Split('"')[1])))
					.ToList();
				if (offers.Count > 0)
					ScreenText.Tap(offers.OrderByDescending(o => o.points).First().row + "/score0Button");
				else if (Under(screen, "hud(Clone)").Any(l => l.Trim() == "rollButton [button]"))
					ScreenText.Tap("hud(Clone)/rollButton");
				return false;
			}, 120);
			// the only buyer takes the pot: the one card's price
			var first = Under(result, "entries[0]").Select(l => l.Trim()).ToList();
			Assert.Contains("name \"party\"", first);
			Assert.Contains("coinsWin \"10\"", first);
		}

		/// The party room's practice button, while a round runs without the player, starts the
		/// tutorial (the server marks the player as practising): the player follows each hint
		/// (confirms it, throws, holds the dice it names, marks the row it names) to the last
		/// hint, whose confirmation leaves the practice (the server marks it stopped).
		[Fact]
		public void ThePracticeButtonStartsTheTutorialAndItsStepsRun()
		{
			using var e = PartyRoom();
			// the practice is offered while the round runs without the player; it starts with a
			// minute of the round left at least, so that the same round runs when it ends
			var timer = new System.Text.RegularExpressions.Regex("timer\\s+min \"(\\d+)\"\\s+sec \"(\\d+)\"");
			e.RunUntil(s => s.Contains("tittle \"Round ends\"") && int.TryParse(timer.Match(s).Groups[1].Value, out int min) && min > 0, 120);
			Assert.True(ScreenText.Tap("buyCardsPart/joinBox/practice"));
			var practice = System.Diagnostics.Stopwatch.StartNew();
			// a part of each hint, then what the player taps for it
			string[] steps = { "Please read|ok", "Mark scoreboard|ok", "Upper section|ok", "Lower section|ok",
				"3 throws each turn|roll", "Select the fives|Dice1 Dice2 roll", "Select the 5 and|Dice3 roll", "full house|fullHouse",
				"God job|ok", "leaderboard|ok", "round timer|ok", "winnings you can claim|ok",
				"Next turn|roll", "small straight. Select|Dice2 Dice3 Dice4 Dice5 roll", "large straight. Mark|largeStraight",
				"Your turn, Throw|roll", "You have 3 fives|Dice1 Dice2 Dice3 roll", "fourth 5|Dice4 roll", "as chance|chance", "current rank|ok",
				"Next try|roll", "2 fours|Dice1 Dice2 roll", "Select the four and|Dice3 roll", "Mark the fours|fours", "35 bonus|ok",
				"Fire away|roll", "2 sixes|Dice3 Dice4 roll", "Keep the six|Dice1 roll", "small straight for 0|smallStraight",
				"no longer placed|ok", "last turn|roll", "Save the 1's|Dice1 Dice2 Dice3 roll", "ROYALDICE|royalDice",
				"ranked number 1|ok", "round time when buying|ok", "You won!|ok" };
			foreach (string step in steps)
			{
				string[] hint = step.Split('|');
				e.RunUntil(s => Under(s, "TutorialHintOverlay(Clone)").Any(l => l.Trim().StartsWith("label \"") && l.Contains(hint[0])), 20);
				foreach (string t in hint[1].Split(' '))
				{
					e.RunUntil(_ => ScreenText.Tap(t == "ok" ? "TutorialHintOverlay(Clone)/button" : t == "roll" ? "hud(Clone)/rollButton" : t.StartsWith("Dice") ? "cubes/" + t : t + "/score0Button"), 10);
					e.Frames(10);
					if (char.IsLower(t[0]) && t != "ok" && t != "roll")
						e.RunUntil(_ => ScreenText.Tap("score_confirm(Clone)/confirmButton"), 10);
				}
			}
			e.RunUntil(s => !s.Contains("TutorialHintOverlay(Clone)"), 10);
			Assert.Contains("[id=349.0]", GameServer.Instance.Log);
			Assert.Contains("[id=350.0]", GameServer.Instance.Log);
			// back from the practice, the round's timer reads the time left in the round
			e.Frames(30);
			var left = timer.Match(ScreenText.Print());
			Assert.True(int.Parse(left.Groups[1].Value) * 60 + int.Parse(left.Groups[2].Value) <= 302 - practice.Elapsed.TotalSeconds, left.Value);
		}

		/// A practice left midway (the in-game menu's leave) takes its hint away with it.
		[Fact]
		public void APracticeLeftMidwayTakesItsHintAway()
		{
			using var e = PartyRoom();
			e.RunUntil("tittle \"Round ends\"", 60);
			Assert.True(ScreenText.Tap("buyCardsPart/joinBox/practice"));
			e.RunUntil("TutorialHintOverlay(Clone)", 20);
			DiceTableTests.TapMenuLeave(e);
			e.RunUntil(s => s.Contains("joinBox") && !s.Contains("TutorialHintOverlay(Clone)"), 10);
		}
	}
}
