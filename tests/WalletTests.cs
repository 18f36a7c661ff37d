using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The wallet (shop) of the lobby. Buying stays untested: the server stand-in gives no
	/// PRODUCT_URL and serves no product list, so the shop offers no product to choose.
	[Collection("engine")]
	public class WalletTests
	{
		/// Logged in, the lobby's buy-coins button opens the shop on its credits tab, which shows
		/// the account's balance as the lobby's top bar does.
		[Fact]
		public void TheLobbysBuyCoinsButtonOpensTheShopWithTheBalance()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.RunUntil("LoginView(Clone)", 60);
			Assert.True(ScreenText.Type("LoginView(Clone)/login", "demo"));
			Assert.True(ScreenText.Type("LoginView(Clone)/pass", "demo1234"));
			Assert.True(ScreenText.Tap("LoginView(Clone)/play"));

			var balance = new Regex("\n\\s*balance \"([1-9][0-9,]*)\"");
			string amount = balance.Match(e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("buyCoins [button]") && balance.IsMatch(s), 60)).Groups[1].Value;
			Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
			string shop = e.RunUntil("PaymentDialog(Clone)", 10);
			Assert.Contains("moneyButtonText \"Credits\"", shop);
			e.RunUntil("currentBalanceText \"" + amount + "\"", 10);
		}
	}
}
