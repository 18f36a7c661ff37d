using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The wallet (shop) of the lobby, with the products of the server stand-in's list
	/// (PRODUCT_URL) and the billing stand-in's store, which takes no payment.
	[Collection("engine")]
	public class WalletTests
	{
		/// Logged in, the lobby's buy-coins button opens the shop on its credits tab, which shows
		/// the account's balance as the lobby's top bar does and the server's products. Buying one
		/// fails, as the store is not paid: the payment popup says so, and OK closes the shop with
		/// the balance unchanged.
		[Fact]
		public void TheShopShowsTheBalanceAndTheServersProductsAndAnUnpaidPurchaseFails()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();

			var balance = new Regex("\n\\s*balance \"([1-9][0-9,]*)\"");
			string amount = balance.Match(e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("buyCoins [button]") && balance.IsMatch(s), 60)).Groups[1].Value;
			Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
			string shop = e.RunUntil("PaymentDialog(Clone)", 10);
			Assert.Contains("moneyButtonText \"Credits\"", shop);
			e.RunUntil("currentBalanceText \"" + amount + "\"", 10);

			// coins_small of data/products.xml: its price and text.
			var item = new Regex("\n\\s*(ShopItem\\(Clone\\)(\\[\\d+\\])?)\n\\s*buyButton \\[button\\]\n\\s*buyButtonText \"0.99\"\n\\s*itemIcons\n\\s*textLabel \"1,000 coins\"");
			string label = item.Match(e.RunUntil(s => item.IsMatch(s), 10)).Groups[1].Value;
			Assert.True(ScreenText.Tap("PaymentDialog(Clone)/moneyContainer/" + label + "/buyButton"));
			e.RunUntil(s => Regex.IsMatch(s, "\n\\s*statusLabel \"Purchase failed! [^\"\n]*coins_small") && s.Contains("okButton [button]"), 10);
			Assert.True(ScreenText.Tap("InfoPopup(Clone)/okButton"));
			e.RunUntil(s => !s.Contains("PaymentDialog(Clone)") && !s.Contains("InfoPopup(Clone)"), 10);
			e.Frames(60);
			Assert.Equal(amount, balance.Match(ScreenText.Print()).Groups[1].Value);
		}
	}
}
