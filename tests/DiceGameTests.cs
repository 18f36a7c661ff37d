using com.selmeren.client;
using games.renranex.client;
using games.renranex.client.panels;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The dice game's own jobs, played end to end against the game's server stand-in.
	[Collection("engine")]
	public class DiceGameTests
	{
		/// Logs in to the dice game and waits for its lobby.
		static Engine Lobby(string name = "demo", string password = "demo1234")
		{
			var e = new Engine(true, GameServer.Instance.DicePort);
			e.LogIn(name, password);
			e.RunUntil(s => s.Contains("normalBtn [button]") && s.Contains("TopBar(Clone)") && !s.Contains("PreloadPanel"), 60);
			return e;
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
		/// jackpot above zero and the points that win it.
		[Fact]
		public void TheJackpotGrowsWithTheBetsAndShowsAtTheTable()
		{
			using var e = Lobby();
			e.RunUntil(s => s.Contains("acceptText") || !ScreenText.Tap("panel_classics(Clone)/normalBtn") && false, 10);
			Assert.True(ScreenText.Tap("YACreateGameDialogSimple/accept"));
			string table = e.RunUntil("chatMessage \"<#D4AF37>JACKPOT:</color> ", 30);
			Assert.Matches("JACKPOT:</color> [1-9][0-9,.]* - Get 600 points", table);
		}

		/// The home screen's Party button (open from level 3) lists the party room; entering it
		/// moves the client to that room's port, where the party table shows.
		[Fact]
		public void ThePartyRoomIsListedAndEntered()
		{
			using var e = Lobby("party", "party1234");
			e.RunUntil(s => s.Contains("partyBtn [button] \"Party\""), 10);
			Assert.True(ScreenText.Tap("panel_classics(Clone)/partyBtn"));
			e.RunUntil("labelName \"Party\"", 10);
			Assert.True(ScreenText.Tap("RowRoom(Clone)/buttonEnter"));
			e.RunUntil("YAGamePanelPartyModePortrait(Clone)", 30);
		}
	}
}
