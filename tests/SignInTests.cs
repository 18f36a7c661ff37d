using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The sign-in and account jobs of a new user, from the first start's sign-in screen.
	[Collection("engine")]
	public class SignInTests
	{
		/// The first start, with nothing stored, offers the ways to sign in instead of logging in
		/// by itself.
		[Fact]
		public void TheFirstStartShowsTheSignInChoices()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			string screen = e.RunUntil(s => s.Contains("SignInView(Clone)") || s.Contains("LoginView(Clone)"), 60);
			Assert.Contains("gpButtonText \"Log in with SelmeRen\"", screen);
			Assert.DoesNotContain("LoginView(Clone)", screen);
		}

		/// The phone's back key on the sign-in screen asks before closing; OK closes the game.
		[Fact]
		public void TheBackKeyAsksAndOkClosesTheGame()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			e.RunUntil("quitButton [button]", 60);
			EngineLoop.PressKey(KeyCode.Escape);
			e.RunUntil("Do you want to close the game?", 10);
			Assert.False(EngineLoop.QuitRequested);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[0]"));
			e.RunUntil(_ => EngineLoop.QuitRequested, 10);
		}

		/// A tap on the sign-in screen's quit button asks before closing too; No keeps the game.
		[Fact]
		public void TheQuitButtonAsksAndNoKeepsTheGame()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			e.RunUntil("quitButton [button]", 60);
			Assert.True(ScreenText.Tap("SignInView(Clone)/quitButton"));
			e.RunUntil("Do you want to close the game?", 10);
			Assert.True(ScreenText.Tap("OverlayPanel(Clone)/buttons[1]"));
			e.RunUntil(s => !s.Contains("Do you want to close the game?"), 10);
			Assert.False(EngineLoop.QuitRequested);
		}

		/// A lost password asked for by a name that no player has is refused; by an existing
		/// player's name it is sent.
		[Fact]
		public void AForgottenPasswordIsSentForAnExistingName()
		{
			using var e = new Engine(false, GameServer.Instance.Port);
			e.RunUntil("gpButton [button]", 60);
			Assert.True(ScreenText.Tap("SignInView(Clone)/gpButton"));
			e.RunUntil("forgotPass", 10);
			Assert.True(ScreenText.Tap("LoginView(Clone)/forgotPass"));
			e.RunUntil("ForgotPasswordDialog(Clone)", 10);
			Assert.True(ScreenText.Type("ForgotPasswordDialog(Clone)/nameText", "nobody_here"));
			Assert.True(ScreenText.Tap("ForgotPasswordDialog(Clone)/requestButton"));
			e.RunUntil("error \"No player has this name\"", 10);
			Assert.True(ScreenText.Type("ForgotPasswordDialog(Clone)/nameText", "demo"));
			Assert.True(ScreenText.Tap("ForgotPasswordDialog(Clone)/requestButton"));
			e.RunUntil("ForgotPasswordSuccessDialog(Clone)", 10);
		}

		/// A guest who logs out is offered to personalize the account, signs up with an e-mail
		/// and a password, and is then a player whose log out asks only whether to log out.
		[Fact]
		public void AGuestSignsUpWithAnEmailAndIsNoLongerAGuest()
		{
			string name = "g" + System.Random.Shared.Next(10000000, 99999999);
			using var e = new Engine(false, GameServer.Instance.Port);
			SignUpAsGuest(e, name);
			// the client logs in again with the new password, then has the name confirmed
			e.RunUntil("nameField [input \"" + name + "\"]", 30);
			Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/playButton"));
			e.RunUntil("CongratulationsDialog(Clone)", 10);
			Assert.True(ScreenText.Tap("CongratulationsDialog(Clone)/playButton"));
			Assert.True(ScreenText.Tap("TopBar(Clone)/settings"));
			e.RunUntil("logoutBtn", 10);
			Assert.True(ScreenText.Tap("MainMenu(Clone)/logoutBtn"));
			string screen = e.RunUntil("Do you want to log out?", 10);
			Assert.DoesNotContain("PersonalizeInfoDialog(Clone)", screen);
		}

		/// A new guest of the name signs up with an e-mail and a password, up to the name's
		/// confirmation.
		static void SignUpAsGuest(Engine e, string name)
		{
			e.RunUntil("newUserText", 60);
			Assert.True(ScreenText.Tap("SignInView(Clone)/newUserText"));
			e.RunUntil("ChooseNameView(Clone)", 10);
			Assert.True(ScreenText.Type("ChooseNameView(Clone)/nameText", name));
			Assert.True(ScreenText.Tap("ChooseNameView(Clone)/playButton"));
			e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("settings [button]"), 60);

			Assert.True(ScreenText.Tap("TopBar(Clone)/settings"));
			e.RunUntil("logoutBtn", 10);
			Assert.True(ScreenText.Tap("MainMenu(Clone)/logoutBtn"));
			e.RunUntil("PersonalizeInfoDialog(Clone)", 10);
			Assert.True(ScreenText.Tap("PersonalizeInfoDialog(Clone)/gpButton"));
			e.RunUntil("SignUpWithEmailDialog(Clone)", 10);
			Assert.True(ScreenText.Type("SignUpWithEmailDialog(Clone)/mailField", name + "@example.org"));
			Assert.True(ScreenText.Type("SignUpWithEmailDialog(Clone)/passField", "secret99"));
			Assert.True(ScreenText.Type("SignUpWithEmailDialog(Clone)/repeatePassField", "secret99"));
			Assert.True(ScreenText.Tap("SignUpWithEmailDialog(Clone)/termsToggle"));
			Assert.True(ScreenText.Tap("SignUpWithEmailDialog(Clone)/playButton"));
		}

		/// A name changed in the confirmation is checked and taken: the client logs in under it.
		[Fact]
		public void AChangedNameInTheConfirmationIsTaken()
		{
			string name = "g" + System.Random.Shared.Next(10000000, 99999999);
			using var e = new Engine(false, GameServer.Instance.Port);
			SignUpAsGuest(e, name);
			e.RunUntil("nameField [input \"" + name + "\"]", 30);
			Assert.True(ScreenText.Type("ConfirmInfoDialog(Clone)/nameField", name + "x"));
			Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/playButton"));
			e.RunUntil("CongratulationsDialog(Clone)", 30);
			Assert.Equal(name + "x", com.selmeren.client.Env.GetMe().getName());
		}

		/// A build older than the server's oldest playable version gets the update dialog with no
		/// way to play without updating.
		[Fact]
		public void AMustUpdateAnswerShowsTheUpdateDialogWithoutPlayWithoutUpdate()
		{
			var server = GameServer.Instance;
			string file = Path.Combine(server.DataDir, "version.txt");
			string before = File.ReadAllText(file);
			File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(before, "(?m)^MIN_VERSION=.*$", "MIN_VERSION=99.0"));
			try
			{
				using var e = new Engine(false, server.Port);
				string screen = e.RunUntil("UpdateDialog(Clone)", 60);
				Assert.Contains("updateButton [button]", screen);
				Assert.DoesNotContain("withoutButton", screen);
			}
			finally
			{
				File.WriteAllText(file, before);
			}
		}

		/// The same account on a second phone is refused as a name in use; Force login tells the
		/// first phone to quit (S_PLZ_DIE), and the second plays.
		[Fact]
		public void AForcedLoginEndsTheOtherPhonesSession()
		{
			var server = GameServer.Instance;
			using var first = new BarePlayer(server.Port, "ann", "ann12345");
			using var e = new Engine(false, server.Port);
			e.LogIn("ann", "ann12345");
			e.RunUntil("You are already playing Bingo Tournament on another device.", 30);
			Assert.True(ScreenText.Tap("NameInUseErrorDialog(Clone)/forceButton"));
			e.RunUntil(_ => first.Has(m => m.getId() == com.selmeren.client.nio.Protocol.S_PLZ_DIE), 20);
			e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("settings [button]"), 60);
		}
	}
}
