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

		/// The lobby's chat commands: "/me" shows the action line, a bare "/msg" its usage line,
		/// "/msg name text" reaches the player in private and opens the private chat, and a name
		/// that no player has is told (C_IS_PLAYER_ONLINE).
		[Fact]
		public void MeMsgAndTheirUsageLinesWorkInTheLobbysChat()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string dir = Directory.CreateTempSubdirectory("chat-test").FullName;
			var ngircd = ChatTests.StartIrcServer(server.Port + 3, dir);
			try
			{
				using var pal = ChatTests.RoomPlayer(server.Port, name);
				using var irc = new ChatTests.Irc(server.Port + 3, name);
				using var e = new Engine(false, server.Port);
				e.LogIn();
				e.RunUntil("chat(Clone)", 60);
				e.RunUntil(s => irc.Text.Contains(" 001 "), 20);
				Action<string> say = line =>
				{
					Assert.True(ScreenText.Type("chat(Clone)/inputField", line));
					Assert.True(ScreenText.Tap("chat(Clone)/chat"));
				};
				say("/me waves");
				e.RunUntil(s => s.Contains("PlayerSegment \"demo\"") && s.Contains("TextSegment[2] \"waves\""), 20);
				say("/msg");
				e.RunUntil("TextSegment \"You must specify a nickname or channel!\"", 10);
				say("/msg " + name + " psst");
				e.RunUntil(s => irc.Text.Contains("PRIVMSG " + name + " :psst"), 20);
				Assert.True(ScreenText.Tap("privateChatToggle(Clone)/toggle"));
				e.RunUntil("TextSegment[2] \"psst\"", 10);
				say("/msg nobody" + name + " hi");
				e.RunUntil("There is no player named nobody" + name, 10);
			}
			finally
			{
				ngircd.Kill();
				ngircd.WaitForExit(5000);
				Directory.Delete(dir, true);
			}
		}

		/// Another player asks to be friends (C_ADD_BUDDY): the request shows in the notify panel
		/// (S_ADD_BUDDY), its accept (C_ACK_ADD_BUDDY) puts the player in the friend list, and the
		/// account keeps the friend, online, for the next login (S_BUDDY_LIST, S_UPDATE_BUDDY).
		[Fact]
		public void AFriendRequestIsAcceptedFromItsNoticeAndTheFriendIsKept()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using var pal = ChatTests.RoomPlayer(server.Port, name);
			using (var e = new Engine(false, server.Port))
			{
				e.LogIn();
				e.RunUntil("Bronze Cup", 60);
				new com.selmeren.nio.Connection(pal, null).send(new com.selmeren.nio.Msg.Str((short) com.selmeren.client.nio.Protocol.C_ADD_BUDDY, "demo"), true);
				e.RunUntil(s => s.Contains("ProfileName \"" + name + "\"") && s.Contains("Action \"wants to be your friend\""), 20);
				Assert.True(ScreenText.Tap("NotifyBasicPlayer(Clone)/GreenButton"));
				Assert.True(ScreenText.Tap("TopBar(Clone)/friends"));
				e.RunUntil("playerName \"" + name + "\"", 10);
			}
			using (var e = new Engine(false, server.Port))
			{
				e.LogIn();
				e.RunUntil("Bronze Cup", 60);
				Assert.True(ScreenText.Tap("TopBar(Clone)/friends"));
				e.RunUntil("playerName \"" + name + "\"", 10);
			}
		}

		/// With HAPTIC_ENABLE set the menu offers the haptics switch, and each tap turns the
		/// TouchSense stand-in's haptics with it.
		[Fact]
		public void TheMenusHapticsSwitchTurnsTouchSenseOnAndOff()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/settings"));
			bool on = e.RunUntil("hapticCheckBox [", 10).Contains("hapticCheckBox [x]");
			for (int i = 0; i < 2; i++)
			{
				on = !on;
				Assert.True(ScreenText.Tap("MainMenu(Clone)/hapticBtn"));
				e.RunUntil("hapticCheckBox [" + (on ? "x" : " ") + "]", 10);
				Assert.Equal(on, TouchSense.instance.hapticsEnabled);
			}
		}

		/// The feedback dialog takes the typed message and mails it, with the greeting, to the
		/// settings' address and subject.
		[Fact]
		public void TheFeedbackDialogMailsTheTypedMessage()
		{
			var server = GameServer.Instance;
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("BTSubHeader(Clone)/feedback"));
			e.RunUntil("FeedbackDialog(Clone)", 10);
			Assert.True(ScreenText.Type("FeedbackDialog(Clone)/messageInput", "The cards are great"));
			var mail = new StringWriter();
			TextWriter output = Console.Out;
			Console.SetOut(mail);
			try
			{
				Assert.True(ScreenText.Tap("FeedbackDialog(Clone)/submit"));
			}
			finally
			{
				Console.SetOut(output);
			}
			Assert.Contains("e-mail to feedback@games.example, subject \"Bingo Tournament feedback (build", mail.ToString());
			Assert.Contains("The cards are great<br><br>Greetings from demo", mail.ToString());
			e.RunUntil("contentLabel \"Thank you for your feedback!\"", 10);
		}
	}
}
