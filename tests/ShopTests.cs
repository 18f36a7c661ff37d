using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The dice game's cup shop, with the cups of the server stand-in's data (data/items-33.txt),
	/// paid in coins from the balance.
	[Collection("engine")]
	public class ShopTests
	{
		static readonly Regex Balance = new Regex("TopBar\\(Clone\\)[\\s\\S]*?\n\\s*balance \"([0-9,]+)\"");

		static long BalanceOf(string screen)
		{
			return long.Parse(Balance.Match(screen).Groups[1].Value.Replace(",", ""));
		}

		/// The shop shows the free cup in use and the others for their price; buying one takes its
		/// price from the balance and puts it in use; a cup dearer than the balance opens the coin
		/// wallet instead.
		[Fact]
		public void ACupIsBoughtWithCoinsAndTooLittleBalanceOpensTheCoinWallet()
		{
			var server = GameServer.Instance;
			using var e = new Engine(true, server.DicePort);
			e.LogIn();
			long before = BalanceOf(e.RunUntil(s => s.Contains("shopCupsBtn [button]") && !s.Contains("PreloadPanel") && Balance.IsMatch(s), 60));
			Assert.True(ScreenText.Tap("TopBar(Clone)/rd_subheader(Clone)/shopCupsBtn"));
			e.RunUntil(s => Regex.IsMatch(s, "title \"Leather cup\"\\s+buttons\\[0\\] \\[button\\]\\s+label \"In use\"")
				&& Regex.IsMatch(s, "title \"Wooden cup\"(\\s+buttons\\[\\d\\] \\[button\\])+\\s+label \"500\""), 10);

			Assert.True(ScreenText.Tap("CupShopItemView(Clone)[1]/buttons[2]"));
			e.RunUntil("\"Do you want to buy this cup for 500 coins?\"", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(s => Regex.IsMatch(s, "title \"Wooden cup\"\\s+buttons\\[0\\] \\[button\\]\\s+label \"In use\"") && BalanceOf(s) == before - 500, 10);

			Assert.True(ScreenText.Tap("CupShopItemView(Clone)[2]/buttons[2]"));
			e.RunUntil("\"Do you want to buy this cup for 150,000 coins?\"", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(s => s.Contains("PaymentDialog(Clone)") && s.Contains("moneyButtonText \"Credits\""), 10);
			Assert.Equal(before - 500, BalanceOf(ScreenText.Print()));
		}
	}
}
