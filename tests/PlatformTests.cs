using System.Text.RegularExpressions;
using com.selmeren.client.nio;
using com.selmeren.nio;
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
			e.RunUntil(s => s.Contains("giftMessage \"Next gift in 00:00\"") && s.Contains("collect [button]") && !s.Contains("GiftOverlayView(Clone)"), 20);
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
		/// (S_ADD_BUDDY), its accept (C_ACK_ADD_BUDDY) puts the player in the friend list with the
		/// player's coins (S_STATISTICS), and the account keeps the friend, online, for the next
		/// login (S_BUDDY_LIST, S_UPDATE_BUDDY).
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
				e.RunUntil(s => Regex.IsMatch(s, "playerCoins \"[1-9][0-9,]*\"\n *playerName \"" + name + "\""), 10);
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

		/// Facebook gifts (FB_STANDIN_SHARED: the Facebook stand-in's users and app requests): a
		/// friend's gift, told to the server (C_FB_GIFT_REQUEST), is accepted in the gift requests
		/// that closing the shop opens (C_FB_ACCEPT_GIFT_REQUEST), paid into the balance, and a gift
		/// goes back to the friend's app requests.
		[Fact]
		public void AFacebookFriendsGiftIsAcceptedIntoTheBalanceAndAGiftIsSentBack()
		{
			var server = GameServer.Instance;
			string before = Environment.GetEnvironmentVariable("FB_STANDIN_USER");
			string shared = Path.GetTempFileName();
			string id = Random.Shared.NextInt64(100000000000, 999999999999).ToString();
			string friend = "gifter" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using var pal = ChatTests.RoomPlayer(server.Port, friend);
			new com.selmeren.nio.Connection(pal, null).send(new com.selmeren.client.nio.cmd.CFBGiftRequest("tag" + id, new List<string> { id }), true);
			File.WriteAllLines(shared, new[]
			{
				"user\tfb" + friend + "\t" + friend,
				"request\treq" + id + "\tfb" + friend + "\t" + friend + "\t" + id + "\t2026-01-01T00:00:00Z\tgame=42,userId=1,name=" + friend + ",itemType=0,giftType=0,amount=100,utracker=tag" + id + "\tA gift",
			});
			Environment.SetEnvironmentVariable("FB_STANDIN_SHARED", shared);
			Environment.SetEnvironmentVariable("FB_STANDIN_USER", id + ":Gina Gift:EAAtoken" + id);
			try
			{
				using var e = new Engine(false, server.Port);
				e.RunUntil("fbButton [button]", 60);
				Assert.True(ScreenText.Tap("SignInView(Clone)/fbButton"));
				e.RunUntil(s => s.Contains("ConfirmInfoDialog(Clone)") && s.Contains("nameField [input \""), 30);
				Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/termsToggle"));
				Assert.True(ScreenText.Tap("ConfirmInfoDialog(Clone)/playButton"));
				e.RunUntil(s => s.Contains("balance \"10,500\"") && s.Contains("buyCoins [button]"), 30);
				Assert.True(ScreenText.Tap("TopBar(Clone)/buyCoins"));
				e.RunUntil("PaymentDialog(Clone)", 10);
				Assert.True(ScreenText.Tap("PaymentDialog(Clone)/closeButton"));
				e.RunUntil("nameLabel \"" + friend + "\"", 10);
				Assert.True(ScreenText.Tap("FBRequestPanel(Clone)/acceptButton"));
				e.RunUntil("balance \"10,600\"", 10);
				e.RunUntil(s => File.ReadAllLines(shared).Select(l => l.Split('\t')).Any(l => l[0] == "request" && l[2] == id && l[4] == "fb" + friend), 10);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FB_STANDIN_USER", before);
				Environment.SetEnvironmentVariable("FB_STANDIN_SHARED", null);
				Facebook.Unity.FB.LogOut();
				File.Delete(shared);
			}
		}

		/// Another player's balance change (eve saves coins, C_SET_PLAY_BALANCE) reaches the
		/// players who see eve: the lobby's player list shows eve's new balance, and eve's profile,
		/// opened from there, the coins and the account's statistics (C_STATISTICS).
		[Fact]
		public void AnotherPlayersBalanceChangeAndStatisticsReachThePlayersWhoSeeThePlayer()
		{
			using var e = DiceGameTests.Lobby();
			using var eve = new BarePlayer(GameServer.Instance.DicePort, "eve", "eve12345", true);
			eve.Send(new Msg.LongM((short) Protocol.C_SET_PLAY_BALANCE, 12340000));
			Assert.True(ScreenText.Tap("panel_classics(Clone)/top3List/playerList"));
			var row = new Regex("(player_row\\(Clone\\)(\\[\\d\\])?)\n((?!.*player_row).*\n)*? *playerCoins \"1,234\"\n *playerName \"eve\"");
			Assert.True(ScreenText.Tap(row.Match(e.RunUntil(s => row.IsMatch(s), 10)).Groups[1].Value + "/avatarButton"));
			e.RunUntil(s => s.Contains("profileName \"eve\"") && s.Contains("coinVal \"1,234\"") && Regex.IsMatch(s, "statisticValue\\(Clone\\)\\[0\\] \"\\d+\""), 10);
		}

		/// A friend's coins are the friend's statistics (S_STATISTICS): the friend list's row shows
		/// them from the login on, and follows the friend's balance outside the room (the friend,
		/// on the dice game's port, saves coins: C_SET_PLAY_BALANCE).
		[Fact]
		public void AFriendsRowShowsTheFriendsCoinsFromTheLoginAndAfterABalanceChange()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var demo = new BarePlayer(server.Port, "demo", "demo1234");
			using var pal = ChatTests.RoomPlayer(server.DicePort, name);
			using (demo)
			{
				new com.selmeren.nio.Connection(pal, null).send(new Msg.Str((short) Protocol.C_ADD_BUDDY, "demo"), true);
				var asked = (com.selmeren.client.nio.cmd.SAddBuddy) demo.Wait(m => m is com.selmeren.client.nio.cmd.SAddBuddy a && a.name == name);
				demo.Send(new com.selmeren.client.nio.cmd.AckAddBuddy((short) Protocol.C_ACK_ADD_BUDDY, 0, asked.uid, true));
			}
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/friends"));
			e.RunUntil(s => Regex.IsMatch(s, "playerCoins \"[1-9][0-9,]*\"\n *playerName \"" + name + "\""), 10);
			new com.selmeren.nio.Connection(pal, null).send(new Msg.LongM((short) Protocol.C_SET_PLAY_BALANCE, 12340000), true);
			e.RunUntil(s => Regex.IsMatch(s, "playerCoins \"1,234\"\n *playerName \"" + name + "\""), 10);
		}

		/// A friend who has gone offline (S_UPDATE_BUDDY, not online) keeps a row in the friend list.
		[Fact]
		public void AnOfflineFriendKeepsARowInTheFriendList()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (var demo = new BarePlayer(server.Port, "demo", "demo1234"))
			{
				using (var pal = ChatTests.RoomPlayer(server.Port, name))
				{
					new com.selmeren.nio.Connection(pal, null).send(new Msg.Str((short) Protocol.C_ADD_BUDDY, "demo"), true);
					var asked = (com.selmeren.client.nio.cmd.SAddBuddy) demo.Wait(m => m is com.selmeren.client.nio.cmd.SAddBuddy a && a.name == name);
					demo.Send(new com.selmeren.client.nio.cmd.AckAddBuddy((short) Protocol.C_ACK_ADD_BUDDY, 0, asked.uid, true));
					demo.Wait(m => m is com.selmeren.client.nio.cmd.SUpdateBuddy u && u.name == name && u.online);
				}
				demo.Wait(m => m is com.selmeren.client.nio.cmd.SUpdateBuddy u && u.name == name && !u.online);
			}
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/friends"));
			e.RunUntil("playerName \"" + name + "\"", 10);
		}

		/// The lobby's player list shows a row for each player of the room, with the name and coins.
		[Fact]
		public void ThePlayerListShowsARowForEachPlayerOfTheRoom()
		{
			using var e = DiceGameTests.Lobby();
			using var dan = new BarePlayer(GameServer.Instance.DicePort, "dan", "dan12345", true);
			Assert.True(ScreenText.Tap("panel_classics(Clone)/top3List/playerList"));
			e.RunUntil(s => Regex.IsMatch(s, "playerCoins \"[1-9][0-9,]*\"\n *playerName \"dan\"") && s.Contains("playerName \"demo\""), 10);
		}

		/// A friend request sent from the friends dialog's search is cancelled from its row among
		/// the sent requests on the Requests tab, which shows no Accept for it
		/// (C_CANCEL_AUTHORIZATION_REQUEST): gone there and for the other player (S_REMOVE_BUDDY).
		[Fact]
		public void ASentFriendRequestIsCancelledForBothPlayers()
		{
			var server = GameServer.Instance;
			using var dan = new BarePlayer(server.Port, "dan", "dan12345");
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			Assert.True(ScreenText.Tap("TopBar(Clone)/friends"));
			e.RunUntil("searchTableButton [", 10);
			Assert.True(ScreenText.Tap("FriendList(Clone)/searchTableButton"));
			e.RunUntil("searchingInput [input", 10);
			Assert.True(ScreenText.Type("FriendList(Clone)/searchingDialog/searchingInput", "dan"));
			Assert.True(ScreenText.Tap("FriendList(Clone)/searchingDialog/addButton"));
			Assert.True(ScreenText.Tap("FriendList(Clone)/requestTableButton"));
			e.RunUntil(s => s.Contains("playerName \"dan\"") && !s.Contains("\"Accept\""), 10);
			var asked = (com.selmeren.client.nio.cmd.SAddBuddy) dan.Wait(m => m is com.selmeren.client.nio.cmd.SAddBuddy a && a.name == "demo");
			Assert.True(ScreenText.Tap("FriendList(Clone)/requestList/rowContainer/pendingFriendRow(Clone)/redButton"));
			e.RunUntil(s => !s.Contains("pendingFriendRow(Clone)") && dan.Has(m => m.getId() == com.selmeren.client.nio.Protocol.S_REMOVE_BUDDY && ((com.selmeren.nio.Msg.Int) m).Value == asked.uid), 10);
		}

		/// Another player's status text (C_PERSONAL_STATUS_MSG) shows on the profile each time it
		/// opens: the status input, on only while the own status is edited, leaves the label alone.
		[Fact]
		public void AnotherPlayersStatusTextShowsOnAReopenedProfile()
		{
			var server = GameServer.Instance;
			string name = "pal" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using var pal = ChatTests.RoomPlayer(server.Port, name);
			using var e = new Engine(false, server.Port);
			e.LogIn();
			e.RunUntil("Bronze Cup", 60);
			new com.selmeren.nio.Connection(pal, null).send(new Msg.Str((short) Protocol.C_PERSONAL_STATUS_MSG, "Gone fishing"), true);
			Assert.True(ScreenText.Tap("statusPanel/playerList"));
			var row = new Regex("(player_row\\(Clone\\)(\\[\\d+\\])?)\n((?!.*player_row).*\n)*? *playerName \"" + name + "\"");
			string avatar = row.Match(e.RunUntil(s => row.IsMatch(s), 10)).Groups[1].Value + "/avatarButton";
			for (int i = 0; i < 2; i++)
			{
				Assert.True(ScreenText.Tap(avatar));
				e.RunUntil(s => s.Contains("profileName \"" + name + "\"") && s.Contains("Text \"Gone fishing\""), 10);
				Assert.True(ScreenText.Tap("BasicUserTooltip(Clone)/closeBtn"));
				e.RunUntil(s => !s.Contains("BasicUserTooltip(Clone)"), 10);
			}
		}

		/// The profile's avatar button takes the picture that the device's picker hands back (the
		/// stand-in's file) and uploads it: the server serves it at the player's avatar address,
		/// and the blank picture again once it is removed.
		[Fact]
		public void APickedAvatarIsUploadedServedAndRemoved()
		{
			var server = GameServer.Instance;
			byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAYAAACddGYaAAAAEUlEQVR4nGM4YWT0H4YZkDkAp0UNAwLmgl8AAAAASUVORK5CYII=");
			string picture = Path.Combine(Directory.CreateTempSubdirectory("avatar-test").FullName, "picture.png");
			File.WriteAllBytes(picture, png);
			string address = "http://127.0.0.1:" + (server.Port + 1) + "/avatars/128x128/cid.png";
			using var http = new HttpClient();
			Environment.SetEnvironmentVariable("PICKER_STANDIN_PICTURE", picture);
			try
			{
				using var e = new Engine(false, server.Port);
				e.LogIn("cid", "cid12345");
				e.RunUntil(s => s.Contains("Bronze Cup") && s.Contains("avatar [tap]"), 60);
				Assert.True(ScreenText.Tap("TopBar(Clone)/avatar"));
				e.RunUntil("avatarEditBtn [button]", 10);
				Assert.True(ScreenText.Tap("BasicUserTooltip(Clone)/avatarEditBtn"));
				e.RunUntil("browseFromGalleryBtn [button]", 10);
				Assert.True(ScreenText.Tap("ChangeAvatar(Clone)/browseFromGalleryBtn"));
				e.RunUntil(_ => http.GetByteArrayAsync(address).Result.SequenceEqual(png), 10);
				Assert.True(ScreenText.Tap("BasicUserTooltip(Clone)/avatarEditBtn"));
				e.RunUntil("removePhotoBtn [button]", 10);
				Assert.True(ScreenText.Tap("ChangeAvatar(Clone)/removePhotoBtn"));
				e.RunUntil(_ => !http.GetByteArrayAsync(address).Result.SequenceEqual(png), 10);
			}
			finally
			{
				Environment.SetEnvironmentVariable("PICKER_STANDIN_PICTURE", null);
			}
		}
	}
}
