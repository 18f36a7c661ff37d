using System.Text.RegularExpressions;
using games.renranex.common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The jobs of the program played end to end against the game's server stand-in.
	[Collection("engine")]
	public class EndToEndTests
	{
		/// The lines of the screen (or of a part of it) under the first line that is the node.
		internal static List<string> Under(IEnumerable<string> lines, string node)
		{
			var all = lines.ToList();
			var r = new List<string>();
			int at = all.FindIndex(l => l.Trim() == node);
			if (at < 0)
				return r;
			int indent = all[at].Length - all[at].TrimStart().Length;
			for (int k = at + 1; k < all.Count && all[k].Length - all[k].TrimStart().Length > indent; k++)
				r.Add(all[k]);
			return r;
		}

		internal static List<string> Under(string screen, string node)
		{
			return Under(screen.Split('\n').Select(l => l.TrimEnd('\r')), node);
		}

		internal static bool Has(List<string> lines, string line)
		{
			return lines.Any(l => l.Trim() == line);
		}

		[Fact]
		public void LoggingInShowsTheLobbyWithTheServersTournamentsAndTheBalance()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			// the account's balance (the demo account starts with 10,000 and pays the stakes)
			string lobby = e.RunUntil(s => s.Contains("Bronze Cup") && System.Text.RegularExpressions.Regex.IsMatch(s, "balance \"[1-9][0-9,]*\""), 60);
			Assert.Contains("name \"Gold Cup\"", lobby);
			Assert.Contains("costValue \"2,000\"", lobby);
		}

		/// A stage of a tournament against a player who claims nothing: the drawn numbers are
		/// marked on the card, a line is claimed when the card says it can be, and the server's
		/// answer reaches the screen: the prize (the player's trophy) and the stage won with its
		/// payout.
		[Fact]
		public void ABingoStageIsPlayedToItsResult()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			using var opponent = new BarePlayer(server.Port, "demo2", "demo1234");
			opponent.Send(new com.selmeren.nio.Msg.Int(com.selmeren.bingotournament.client.nio.BTProtocol.C_START_TOURNAMENT, 1));
			Assert.True(ScreenText.Tap("tournament_card(Clone)[0]/enter"));
			e.RunUntil("buttonStart");
			Assert.True(ScreenText.Tap("panel_ladder(Clone)/buttonStart"));
			BingoTests.PlayToResult(e);
			string result = e.RunUntil(s => Has(Under(s, "result_dialog(Clone)"), "trophys1[0]"), 5);
			var dialog = Under(result, "result_dialog(Clone)");
			Assert.True(Has(dialog, "header \"Bronze Cup\""), result);
			Assert.True(Has(dialog, "playerName1 \"demo\""), result);
			Assert.True(Has(dialog, "resultWin \"You won!\"") && Has(dialog, "rewardValue \"150\""), result);
		}
	
		/// A dice table against the server's robot, played to the round's end: a die tapped after
		/// the first throw is held (as the server echoes it) and keeps its value on the next
		/// throw, the chosen row takes what the card offers, the robot plays its turns, and when
		/// every row is full the result screen shows the round's result (S 173); back in the
		/// lobby, the balance is the one after the bet and the winnings.
		[Fact]
		public void ADiceRoundIsPlayedToItsResult()
		{
			var server = GameServer.Instance;
			using var e = new Engine(true, server.DicePort);
			e.LogIn();
			var balance = new Regex("TopBar\\(Clone\\)[\\s\\S]*?\n\\s*balance \"([0-9,]+)\"");
			string lobby = e.RunUntil(s => s.Contains("normalBtn [button]") && balance.IsMatch(s) && !s.Contains("PreloadPanel"), 60);
			long before = long.Parse(balance.Match(lobby).Groups[1].Value.Replace(",", ""));
			Assert.True(ScreenText.Tap("panel_classics(Clone)/normalBtn"));
			string dialog = e.RunUntil("acceptText", 10);
			long bet = long.Parse(Regex.Match(dialog, "title \"Bet\"\\s+dropdown \\[dropdown \\d+ \"([0-9,]+)\"").Groups[1].Value.Replace(",", ""));
			Assert.True(ScreenText.Tap("YACreateGameDialogSimple/accept"));

			// a free row of the card, with what the dice score there
			var offer = new Regex("\n\\s*(\\w+)\n\\s*BackgroundMultiImage\n\\s*score0Button \\[button\\]\n\\s*score0 \"([0-9]+)\"");
			for (int turn = 0; turn < YACard.ACTIVE_CELL_COUNT; turn++)
			{
				// the player's turn: the robot's banner gone, the throw offered
				e.RunUntil(s => s.Contains("rollButton [button]\n") && s.Contains("roll_amount \"3\"") && !s.Contains("hud_playerturn(Clone)"), 30);
				Assert.True(ScreenText.Tap("hud(Clone)/rollButton"));
				string thrown = e.RunUntil(s => s.Contains("roll_amount \"2\"") && offer.IsMatch(s), 10);
				if (turn == 0)
				{
					var die = GameObject.Find("cubes/Dice1").GetComponent<Dice>();
					Assert.True(ScreenText.Tap("cubes/Dice1"));
					e.RunUntil(s => die.IsHold, 10);
					int kept = die.WinNum;
					Assert.True(ScreenText.Tap("hud(Clone)/rollButton"));
					e.RunUntil(s => !offer.IsMatch(s), 10);
					thrown = e.RunUntil(s => s.Contains("roll_amount \"1\"") && offer.IsMatch(s), 10);
					Assert.True(die.IsHold);
					Assert.Equal(kept, die.WinNum);
				}
				Match row = offer.Match(thrown);
				string name = row.Groups[1].Value, points = row.Groups[2].Value;
				Assert.True(ScreenText.Tap(name + "/score0Button"));
				e.RunUntil("confirmButton [button]", 10);
				Assert.True(ScreenText.Tap("score_confirm(Clone)/confirmButton"));
				// the row takes the throw's points (on the first turn, what the card offered)
				e.RunUntil(s => Under(Under(s, name), "score0Container").Any(l => turn == 0 ? l.Trim() == "score0 \"" + points + "\"" : l.Contains("score0 \"")), 10);
			}

			// the round's result (S 173): the end scores of the card, the places and the pot
			var end = new Regex("label \"END SCORE\"\\s+score3 \"\"\\s+score2 \"\"\\s+score1 \"([0-9]+)\"\\s+score0 \"([0-9]+)\"");
			var mine = new Regex("name \"demo\"\\s+avatar\\s+avatarFrame\\s+positionLabel \"([0-9])\"\\s+iconCheck\\s+scoreLabel \"([0-9]+)\"\\s+turnsLabel \"\"\\s+coinsWin \"([0-9,]+)\"");
			string result = e.RunUntil(s => s.Contains("result_screen_finished(Clone)") && end.IsMatch(s) && mine.IsMatch(s), 30);
			int score = int.Parse(end.Match(result).Groups[2].Value), robot = int.Parse(end.Match(result).Groups[1].Value);
			Match entry = mine.Match(result);
			Assert.Equal(score.ToString(), entry.Groups[2].Value);
			Assert.Equal(score >= robot ? "1" : "2", entry.Groups[1].Value);
			long won = long.Parse(entry.Groups[3].Value.Replace(",", ""));
			Assert.Equal(score > robot ? 2 * bet : score == robot ? bet : 0, won);

			// back in the lobby when the game is over: the balance after the bet and the winnings
			string back = e.RunUntil(s => s.Contains("normalBtn [button]") && balance.IsMatch(s), 30);
			Assert.Equal(before - bet + won, long.Parse(balance.Match(back).Groups[1].Value.Replace(",", "")));
		}
	}
}
