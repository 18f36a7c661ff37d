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
	
		/// A dice table against the server's robot: the dice are thrown, the card offers what
		/// they score, the chosen row takes it, and the turn passes to the robot, which scores too.
		[Fact]
		public void ADiceTurnIsThrownScoredAndPassedOn()
		{
			var server = GameServer.Instance;
			using var e = new Engine(true, server.DicePort);
			e.LogIn();
			e.RunUntil(s => s.Contains("normalBtn [button]") && s.Contains("TopBar(Clone)") && !s.Contains("PreloadPanel"), 60);
			e.RunUntil(s => s.Contains("acceptText") || !ScreenText.Tap("panel_classics(Clone)/normalBtn") && false, 10);
			Assert.True(ScreenText.Tap("YACreateGameDialogSimple/accept"));
			e.RunUntil("rollButton [button]", 30);
			e.Frames(60);
			Assert.True(ScreenText.Tap("hud(Clone)/rollButton"));

			var offer = new System.Text.RegularExpressions.Regex("score0Button \\[button\\]\\s+score0 \"([1-9][0-9]*)\"");
			string points = offer.Match(string.Join("\n", Under(e.RunUntil(s => offer.IsMatch(string.Join("\n", Under(s, "chance"))), 20), "chance"))).Groups[1].Value;
			Assert.True(ScreenText.Tap("chance/score0Button"));
			e.RunUntil("confirmButton [button]", 10);
			Assert.True(ScreenText.Tap("score_confirm(Clone)/confirmButton"));
			e.RunUntil(s =>
			{
				var chance = Under(s, "chance");
				return Has(Under(chance, "score0Container"), "score0 \"" + points + "\"")
					&& Under(s, "card_portrait_normal(Clone)").Any(l => l.Contains("score1 \"") && System.Text.RegularExpressions.Regex.IsMatch(l, "score1 \"[1-9]"));
			}, 30);
		}
	}
}
