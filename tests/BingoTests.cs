using System.Text.RegularExpressions;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using UnityEngine.UI;
using Xunit;
using static Tests.EndToEndTests;

namespace Tests
{
	/// The bingo game's jobs around a round: waiting for an opponent, the ball tube, a round
	/// taken back after the link dropped, an opponent's link trouble.
	[Collection("engine")]
	public class BingoTests
	{
		static string Balance(string screen)
		{
			return Regex.Match(screen, "balance \"([0-9,]+)\"").Groups[1].Value;
		}

		/// From the lobby: the Bronze Cup's start, up to the search for an opponent.
		static void StartBronzeCup(Engine e)
		{
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("tournament_card(Clone)[0]/enter"));
			e.RunUntil("buttonStart");
			Assert.True(ScreenText.Tap("panel_ladder(Clone)/buttonStart"));
		}

		/// The round played on to the stage's result: each drawn number on the card is marked,
		/// and a line is claimed when the card says it can be. The screen with the result.
		internal static string PlayToResult(Engine e, double seconds = 90)
		{
			return e.RunUntil(screen =>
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
			}, seconds);
		}

		/// The numbers of the player's card, in the order of its cells.
		static string Card(string screen)
		{
			return string.Join(",", Under(screen, "gamecard(Clone)").Where(l => l.Trim().StartsWith("text1 ")).Select(l => l.Trim()));
		}

		static int BallsInTube(string screen)
		{
			return Regex.Matches(screen, "ball_DO_Ext\\(Clone\\)").Count;
		}

		/// The player waits for an opponent and leaves the search (C_UNQUEUE): the server takes the
		/// player out of the queue and gives the stake back.
		[Fact]
		public void LeavingTheSearchForAnOpponentGivesTheStakeBack()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			string before = Balance(e.RunUntil(s => Balance(s) != "" && s.Contains("Bronze Cup"), 60));
			StartBronzeCup(e);
			e.RunUntil(s => s.Contains("playerName2 \"?\"") && Balance(s) != before, 5);
			Assert.True(ScreenText.Tap("panel_startgame(Clone)/buttonBack"));
			e.RunUntil(s => Balance(s) == before, 10);
			e.Frames(400); // past the time after which a robot would be seated
			Assert.DoesNotContain("gamecard(Clone)", ScreenText.Print());
		}

		/// The balls drawn roll into the tube one after the other.
		[Fact]
		public void TheBallTubeShowsTheBallsAsTheyAreDrawn()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			StartBronzeCup(e);
			e.RunUntil(s => BallsInTube(s) >= 3, 40);
			PlayToResult(e);
		}

		/// The player's link drops during a round; at the next login the server sends the round
		/// (S_RESTORE_ROUND) and it goes on with the same card and the balls drawn so far.
		[Fact]
		public void ARoundGoesOnAfterTheLinkDroppedAndThePlayerLogsInAgain()
		{
			var server = GameServer.Instance;
			string card;
			using (var e = new Engine(false, server.Port))
			{
				e.LogIn();
				StartBronzeCup(e);
				card = Card(e.RunUntil(s => BallsInTube(s) >= 2, 40));
			}
			using var again = new Engine(false, server.Port);
			again.LogIn();
			again.RunUntil(s => Card(s) == card && BallsInTube(s) >= 2, 60);
			PlayToResult(again);
		}

		/// Two players who wait for the same tournament play each other. When one's link drops,
		/// the other is told (the connection problem dialog, and lines in the chat, which the
		/// lobby shows) and told again when the player is back; when the player stays away, the
		/// other votes the player out and wins the stage.
		[Fact]
		public void AnOpponentsLinkTroubleIsShownAndTheOpponentCanBeVotedOut()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			var opponent = new BarePlayer(server.Port, "demo2", "demo1234");
			opponent.Send(new Msg.Int(BTProtocol.C_START_TOURNAMENT, 1));
			StartBronzeCup(e);
			e.RunUntil(s => Has(Under(s, "opp"), "name \"demo2\"") && BallsInTube(s) >= 1, 30);

			opponent.Dispose();
			string entry = "ConnectionProblemScreen(Clone)/entriesContainer/Entry(Clone)[0]";
			e.RunUntil(s => Has(Under(s, "Entry(Clone)[0]"), "textStatus \"Reconnecting...\""), 10);
			using (var returned = new BarePlayer(server.Port, "demo2", "demo1234"))
			{
				Assert.NotEmpty(((SRoundData)returned.Next(BTProtocol.S_RESTORE_ROUND)).balls);
				e.RunUntil(s => !s.Contains("ConnectionProblemScreen"), 10);
			}
			e.RunUntil(s => Has(Under(s, "Entry(Clone)[0]"), "kick [button] \"Kick\""), 20);
			Assert.True(ScreenText.Tap(entry + "/kick"));
			string result = e.RunUntil("result_dialog(Clone)", 10);
			Assert.True(Has(Under(result, "result_dialog(Clone)"), "resultWin \"You won!\""), result);
			Assert.DoesNotContain(Under(result, "result_dialog(Clone)"), l => l.Contains("resultLose"));
			Assert.True(ScreenText.Tap("result_dialog(Clone)/contentWin/back"));
			var chat = Under(e.RunUntil("TextPaneViewPhone", 10), "TextPaneViewPhone").Select(l => l.Trim()).ToList();
			int problem = chat.IndexOf("TextSegment \"demo2 has connection problems.\"");
			int back = chat.IndexOf("TextSegment \"demo2 is back.\"");
			Assert.True(problem >= 0 && back > problem && chat.LastIndexOf("TextSegment \"demo2 has lost the connection.\"") > back, string.Join("\n", chat));
		}
	}
}
