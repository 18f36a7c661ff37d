using System.Text.RegularExpressions;
using com.selmeren.client;
using com.selmeren.client.data;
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
		/// the balance unchanged. The shop opened again, the next purchase reaches the store and
		/// fails the same way.
		[Fact]
		public void TheShopShowsTheBalanceAndTheServersProductsAndEachUnpaidPurchaseFails()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();

			var balance = new Regex("\n\\s*balance \"([1-9][0-9,]*)\"");
			string amount = balance.Match(e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("buyCoins [button]") && balance.IsMatch(s), 60)).Groups[1].Value;
			for (int purchase = 0; purchase < 2; purchase++)
			{
				Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
				string shop = e.RunUntil("PaymentDialog(Clone)", 10);
				Assert.Contains("moneyButtonText \"Credits\"", shop);
				e.RunUntil("currentBalanceText \"" + amount + "\"", 10);

				// coins_small of data/products.xml: its price and text.
				var item = new Regex("\n\\s*(ShopItem\\(Clone\\)(\\[\\d+\\])?)\n\\s*buyButton \\[button\\]\n\\s*buyButtonText \"0.99\"\n\\s*itemIcons\n\\s*textLabel \"1,000 coins\"");
				string label = item.Match(e.RunUntil(s => item.IsMatch(s), 10)).Groups[1].Value;
				Assert.True(ScreenText.Tap("PaymentDialog(Clone)/coinsGameObject/moneyContainer/" + label + "/buyButton"));
				e.RunUntil(s => Regex.IsMatch(s, "\n\\s*statusLabel \"Purchase failed! [^\"\n]*coins_small was not paid") && s.Contains("okButton [button]"), 10);
				Assert.True(ScreenText.Tap("InfoPopup(Clone)/okButton"));
				e.RunUntil(s => !s.Contains("PaymentDialog(Clone)") && !s.Contains("InfoPopup(Clone)"), 10);
			}
			e.Frames(60);
			Assert.Equal(amount, balance.Match(ScreenText.Print()).Groups[1].Value);
		}

		/// Each login makes a new shop, which shows the server's products as the first one did.
		[Fact]
		public void TheShopOfASecondLoginShowsTheServersProducts()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			void ShopShowsTheProducts()
			{
				e.RunUntil(s => s.Contains("buyCoins [button]") && !s.Contains("PreloadPanel"), 60);
				Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
				e.RunUntil("textLabel \"1,000 coins\"", 10);
			}
			e.LogIn();
			ShopShowsTheProducts();
			Assert.True(ScreenText.Tap("PaymentDialog(Clone)/closeButton"));
			Assert.True(ScreenText.Tap("TopBar(Clone)/settings"));
			e.RunUntil("logoutBtn", 10);
			Assert.True(ScreenText.Tap("MainMenu(Clone)/logoutBtn"));
			e.RunUntil("Do you want to log out?", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.LogIn();
			ShopShowsTheProducts();
		}

		/// Opening the shop asks the web API for its access token (the video reward's calls carry
		/// it), which the server's HTTP side gives for the player's id and password, posted, so
		/// the password is in no address.
		[Fact]
		public void OpeningTheShopGetsTheWebApisAccessToken()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil(s => s.Contains("buyCoins [button]") && !s.Contains("PreloadPanel"), 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
			e.RunUntil(s => !string.IsNullOrEmpty(Env.GetString(DefaultKeySet.SELMEREN_API_ACCESS_TOKEN, null)), 10);
			Assert.DoesNotMatch("/api/accesstokens[^\n]*password", server.Log);
		}

		/// The own profile's savings button opens the savings wallet; its scrollbar dragged to the
		/// start keeps a tenth of a new player's 10,000 coins to play and saves the rest
		/// (C_SET_PLAY_BALANCE): the top bar shows 1,000, and the wallet opened again counts the
		/// 9,000 that the server keeps (S_SAVINGS_BALANCE) in the total.
		[Fact]
		public void TheSavingsWalletSavesCoinsThatTheServerKeeps()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			e.RunUntil("newUserText", 60);
			Assert.True(ScreenText.Tap("SignInView(Clone)/newUserText"));
			e.RunUntil("ChooseNameView(Clone)", 10);
			Assert.True(ScreenText.Type("ChooseNameView(Clone)/nameText", "s" + Random.Shared.Next(10000000, 99999999)));
			Assert.True(ScreenText.Tap("ChooseNameView(Clone)/playButton"));
			e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("balance \"10,000\""), 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/avatar"));
			e.RunUntil("walletVal \"0\"", 10);
			Assert.True(ScreenText.Tap("BasicUserTooltip(Clone)/saveDepositBtn"));
			e.RunUntil("totalBalance \"10,000\"", 10);
			e.Frames(30);
			Assert.True(ScreenText.Drag("SavingWalletDialog(Clone)/coinScroll", 0));
			e.RunUntil("savingCoins \"9,000\"", 10);
			Assert.True(ScreenText.Tap("SavingWalletDialog(Clone)/confirmButton"));
			e.RunUntil(s => s.Contains("walletVal \"9,000\"") && Regex.IsMatch(s, "\n    balance \"1,000\""), 10);
			Assert.True(ScreenText.Tap("BasicUserTooltip(Clone)/saveDepositBtn"));
			e.RunUntil(s => s.Contains("totalBalance \"10,000\"") && s.Contains("ingameCoins \"1,000\""), 10);
		}
	}
}
