using System.Text.RegularExpressions;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The Facebook sign-in through the client's own screens, with the Facebook stand-in's user
	/// set (FB_STANDIN_USER) for the test alone.
	[Collection("engine")]
	public class FacebookLoginTests
	{
		/// A Facebook user new to the server signs in from the sign-in screen, confirms the name
		/// that the client proposes (terms ticked, play) and reaches the lobby under that name.
		[Fact]
		public void ANewFacebookUserConfirmsANameAndReachesTheLobbyUnderIt()
		{
			var server = GameServer.Instance;
			string before = Environment.GetEnvironmentVariable("FB_STANDIN_USER");
			string id = Random.Shared.NextInt64(100000000000, 999999999999).ToString();
			Environment.SetEnvironmentVariable("FB_STANDIN_USER", id + ":Tess Tester:EAAtoken" + id);
			try
			{
				using var e = new Engine(false, server.Port);
				e.RunUntil("fbButton [button]", 60);
				Assert.True(ScreenText.Tap("SignInView(Clone)/fbButton"));

				var proposed = new Regex("nameField \\[input \"([^\"]+)\"\\]");
				string name = proposed.Match(e.RunUntil(s => s.Contains("ConfirmInfoDialog(Clone)") && proposed.IsMatch(s), 30)).Groups[1].Value;
				Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/termsToggle"));
				Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/playButton"));

				e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("avatar [tap]") && !s.Contains("ConfirmInfoDialog(Clone)"), 30);
				Assert.True(ScreenText.Tap("TopBar(Clone)/avatar"));
				e.RunUntil("profileName \"" + name + "\"", 10);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FB_STANDIN_USER", before);
				Facebook.Unity.FB.LogOut();
			}
		}
	}
}
