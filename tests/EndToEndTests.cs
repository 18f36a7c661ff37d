using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The jobs of the program played end to end against the game's server stand-in.
	[Collection("engine")]
	public class EndToEndTests
	{
		/// The lines of the screen (or of a part of it) under the first line that is the node.
		static List<string> Under(IEnumerable<string> lines, string node)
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

		static List<string> Under(string screen, string node)
		{
			return Under(screen.Split('\n').Select(l => l.TrimEnd('\r')), node);
		}

		static bool Has(List<string> lines, string line)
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

		/// A stage of a tournament against the server's robot: the drawn numbers are marked on the
		/// card, a line is claimed when the card says it can be, and the stage's result shows.
		[Fact]
		public void ABingoStageIsPlayedToItsResult()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("tournament_card(Clone)[0]/enter"));
			e.RunUntil("buttonStart");
			Assert.True(ScreenText.Tap("panel_ladder(Clone)/buttonStart"));
			string result = e.RunUntil(screen =>
			{
				if (screen.Contains("result_dialog(Clone)"))
					return true;
				var overview = Under(screen, "balloverview(Clone)");
				var drawn = new HashSet<string>();
				for (int k = 0; k < 75; k++)
					if (Has(Under(overview, "cellOverview(Clone)[" + k + "]"), "mark"))
						drawn.Add("text1 \"" + (k + 1) + "\"");
				var card = Under(screen, "gamecard(Clone)");
				for (int c = 0; c < 25; c++)
				{
					var cell = Under(card, "cells[" + c + "]");
					if (c != 12 && Has(cell, "button [button]") && !Has(cell, "mark") && cell.Any(l => drawn.Contains(l.Trim())))
						ScreenText.Tap("gamecard(Clone)/cells[" + c + "]/button");
				}
				var controls = Under(screen, "controls_panel(Clone)");
				if (Has(controls, "blink") && Has(controls, "Claim [button]"))
					ScreenText.Tap("controls_panel(Clone)/Claim");
				return false;
			}, 90);
			var dialog = Under(result, "result_dialog(Clone)");
			Assert.True(Has(dialog, "header \"Bronze Cup\""), result);
			Assert.True(Has(dialog, "playerName1 \"demo\""), result);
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
