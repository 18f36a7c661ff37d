using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The platform's jobs around the lobby (gifts, chat, friends, notifications, haptics,
	/// feedback, Facebook gifts) end to end against the game's server stand-in.
	[Collection("engine")]
	public class PlatformTests
	{
		/// The day's first load brings the daily gift, paid into the balance; the timed gift's
		/// countdown (3 s on the tests' server) ends in the collect button, whose claim pays the
		/// timed gift.
		[Fact]
		public void TheDailyGiftIsPaidAndTheTimedGiftIsCollectedWhenItsTimerRunsOut()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn("demo2", "demo1234");
			e.RunUntil(s => s.Contains("dialogTitle \"Daily gift\"") && s.Contains("balance \"10,500\""), 60);
			Assert.True(ScreenText.Tap("GiftOverlayView(Clone)/dailyGitView/thanksBtn"));
			e.RunUntil(s => s.Contains("giftMessage \"Next gift in 00:00\"") && !s.Contains("GiftOverlayView(Clone)"), 20);
			Assert.True(ScreenText.Tap("BTSubHeader(Clone)/timedGift/collect"));
			e.RunUntil(s => s.Contains("dialogTitle \"Your gift\"") && s.Contains("balance \"10,600\""), 20);
		}
	}
}
