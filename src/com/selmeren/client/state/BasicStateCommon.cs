/*
 * Routes messages for the client's common state: each processMessage override switches on the
 * message id, casts the message to its concrete class and hands it to the listener, to Env
 * services, to the chat pane or to a JavaScript call in the page. Incoming notifications update
 * buddies, players, games, achievements, collections and balances, or show overlays and
 * notifications. Client command ids are sent on with sendMsg, some only after a local check such
 * as ignoring oneself or an age dialog. The compressedData field carries a buffer from one
 * compressed message to the next. Ids this class does not handle go to the base State, except 903,
 * which is dropped.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.mail;
using com.selmeren.billing;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.notify;
using com.selmeren.client.gui;
using com.selmeren.util;
using com.selmeren.util.support;
using System;
using DG.Tweening;

namespace com.selmeren.client.state
{
	/// <summary>
	/// A State subclass with two processMessage overrides, one for Msg objects and one for Message
	/// objects read by position; unmatched ids go to State's own handlers.
	/// </summary>
	public class BasicStateCommon : State
	{
		/// <summary>
		/// Buffer that SCompressedMsg.processCompressedMsg returns and gets back on the next id 184
		/// message, so data from one compressed message carries into the next; it starts as null.
		/// </summary>
		private byte[] compressedData;

	    public BasicStateCommon()
		{
		}

	    /// <summary>
	    /// Most cases use direct casts, which throw InvalidCastException if an id arrives with the
	    /// wrong class; the cases written with `as` get null instead.
	    /// </summary>
	    public override void processMessage(com.selmeren.nio.Msg m)
		{
			switch (m.getId())
			{
				case 164:
					listener.addGame((SAddGame)m);
					// The game id is set on the listener again only when the added game is the
					// local player's game, and only after addGame has registered it.
					if (((SAddGame) m).gameId == Env.GetMe().getGameId())
					{
						listener.setGameID(Env.GetMe().getGameId());
					}
					break;

				case 184:
					this.compressedData = SCompressedMsg.processCompressedMsg(this.client, (SCompressedMsg)m, this.compressedData);
					break;

				case 114:
					// The table is desynched before the clear and synched again after every add,
					// update and ignore has been applied; clear(false) and the emptied ignore list
					// make this message replace the whole list rather than merge into it.
					listener.contentPane.DesynchBuddyTable();
					Env.GetBuddiesList().clear(false);
					listener.ignoredUsers.Clear();
	    
					SBuddyList buddyList = (SBuddyList)m;
	    
					foreach (SBuddyList.Add add in buddyList.addList)
					{
						// Adds from the full list pass true, while the single-buddy message 177
						// passes false.
						listener.doAddBuddy(add.toMsg(), true);
					}
	    
					// Updates run after all adds, so an update in the same message is applied
					// after the buddies have been added.
					foreach (SBuddyList.Update update in buddyList.updateList)
					{
						listener.updateBuddy(update.toMsg());
					}

					foreach (SBuddyList.Ignore ignore in buddyList.ignoreList)
					{
						listener.doIgnore(ignore.toMsg());
					}

                    listener.contentPane.SynchBuddyTable();
					break;

				case 202:
					Env.GetRoomList().SetData((SUpdateRoomList)m);
					break;

				case 191:
					// Both flags are stored before disconnect() is called, and the listener is
					// told to shut down only after the connection is closed.
					Env.Put(DefaultKeySet.DISABLE_RECONNECT_SYSTEM, true);
					Env.Put(DefaultKeySet.DISCONNECTED_BY_SERVER_REQUEST, true);
					client.disconnect();
					listener.pleaseDieAction();
					break;

				case 204:
					// The sender is looked up among players first, then among buddies; if neither
					// has them, no notification is shown.
					var player = Env.GetPlayer(((SGrats) m).sender) ?? Env.GetBuddy(((SGrats)m).sender);
					if (player != null)
					{
						Env.ShowNotify(new GratsNotify(player));
					}
					break;

			    case 245:
				{
				    // Both lookups run, and each object found gets the same progress data, so a
				    // uid known as both a player and a buddy is updated in both places.
				    var achievProgu = (SAchievProgress) m;
				    var p = Env.GetPlayer(achievProgu.uid);
				    var b = Env.GetBuddy(achievProgu.uid);
				    if (p != null)
				        p.setAchievProgress(achievProgu.data);
				    if (b != null)
				        b.setAchievProgress(achievProgu.data);
				    break;
				}
            case 242:
				    // Writes connection info to chat: server host and port, a fixed build line,
				    // then each newline-separated line of the message text as its own info
				    // message.
				    client.contentPane.chat.addInfoMessage(new object[] {Env.GetString(DefaultKeySet.GAME_SERVER) + ":" + Env.GetInt(DefaultKeySet.GAME_PORT)});
				    client.contentPane.chat.addInfoMessage(new object[] {"Applet version: 22.3.8-Build20161220-5967a"});
				    StringTokenizer stringTokenizer = new StringTokenizer(((com.selmeren.nio.Msg.Str)m).Value, "\n");
				    while (stringTokenizer.hasMoreTokens())
				    {
				        client.contentPane.chat.addInfoMessage(new object[] {stringTokenizer.nextToken()});
				    }
				    break;

			    case 241:
				    SSharePurchase sSharePurchase = (SSharePurchase)m;
				    BasicPlayer player2 = Env.GetPlayer(sSharePurchase.uid) ?? Env.GetBuddy(sSharePurchase.uid);
				    if (player2 != null)
				    {
				        Env.ShowNotify(new AchievNotify(player2, sSharePurchase.aid));
				    }
				    break;

			    case 203:
				    // A missing setting counts as enabled: the notification is skipped only when
				    // the key exists and holds true.
				    if (!Env.Exists(DefaultKeySet.USER_CFG_DISABLE_FRIEND_WON_NOTIFY) ||
				        !Env.GetBoolean(DefaultKeySet.USER_CFG_DISABLE_FRIEND_WON_NOTIFY, false))
				    {
				        SShareThatIWon sShareThatIWon = (SShareThatIWon) m;
				        BasicPlayer basicPlayer = Env.GetPlayer(sShareThatIWon.uid) ?? Env.GetBuddy(sShareThatIWon.uid);
				        if (basicPlayer != null)
				        {
				            Env.ShowNotify(new FriendWonNotify(basicPlayer, sShareThatIWon.type));
				        }
				    }
				    break;

			    case 240:
				    listener.logoutNotify();
				    break;

			    case 239:
				    // The channel name is escaped because it is placed inside a double-quoted JS
				    // string; the port and the int value are inserted as bare numbers.
				    Env.InvokeLaterJSFunction("reportUser(1, " + Env.GetInt(DefaultKeySet.GAME_PORT) + ", " +
				                              ((com.selmeren.nio.Msg.Int) m).Value + ", 0, \"" +
				                              escapeJsString(Env.GetChat().getGameChannel()) + "\")");
				    break;

			    case 235:
				    // The same achievement data goes to the achievements store and to the
				    // marketplace screen, so both show it.
				    Env.GetAchievements().update(((SAchievementInfo)m).achiev);
                    Env.GetClient().contentPane.marketPlaceScreen.update(((SAchievementInfo)m).achiev);
				    break;

			    case 236:
				    Env.GetClient().contentPane.marketPlaceScreen.transactionFinished(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 274:
				    // Unlike the nullable `as` casts used nearby, this pack is cast directly.
				    listener.setPlayerList(m as SPlayerList);
				    break;

			    case 161:
			    {
				    listener.addPlayer((SAddPlayer) m);
				    break;
			    }

			    case 234:
				    listener.updatePlayer((SUpdatePlayers)m);
				    break;

			    case 152:
				    break;

			    case 264:
			    {
				    Env.GetCollections().setData(m as SCollectionInfoPack);
				    break;
			    }

			    case 150:
			    {
				    Env.GetAchievements().set((SAchievementInfoPack) m);
				    break;
			    }

			    case 149:
			    {
				    // The achievements are added to the player entry and to the buddy entry for
				    // the uid, each one if it exists.
				    SAddAchievs sAddAchievs = (SAddAchievs) m;
				    BasicPlayer basicPlayer2 = Env.GetPlayer(sAddAchievs.uid);
				    if (basicPlayer2 != null)
				    {
				        basicPlayer2.addAchievs(sAddAchievs.achievs);
				    }
                    basicPlayer2 = Env.GetBuddy(sAddAchievs.uid);
                    if (basicPlayer2 != null)
                    {
                        basicPlayer2.addAchievs(sAddAchievs.achievs);
                    }
				    break;
			    }
			    case 275:
			    {
				    var acc = m as SAchievUnlockedAcc;
			        // Each entry goes to the player and the buddy with its uid; its aid and index
			        // lists are copied to arrays, and false is passed as the third argument,
			        // unlike the other addAchievs calls here.
			        foreach (var entry in acc.entries)
			        {
			            var sAddAchievs2 = entry;
			            var basicPlayer3 = Env.GetPlayer(sAddAchievs2.uid);
			            if (basicPlayer3 != null)
			            {
			                basicPlayer3.addAchievs(sAddAchievs2.aid.ToArray(), sAddAchievs2.index.ToArray(), false);
			            }
			            basicPlayer3 = Env.GetBuddy(sAddAchievs2.uid);
			            if (basicPlayer3 != null)
			            {
			                basicPlayer3.addAchievs(sAddAchievs2.aid.ToArray(), sAddAchievs2.index.ToArray(), false);
			            }
			        }
			        break;
            }
			    case 272:
			    {
				    break;
			    }

			    case 132:
			    {
				    SAchievUnlocked sAchievUnlocked = (SAchievUnlocked) m;
				    BasicPlayer basicPlayer4 = Env.GetPlayer(sAchievUnlocked.uid);
				    if (basicPlayer4 != null)
				    {
				        basicPlayer4.addAchievs(sAchievUnlocked);
				    }
                    basicPlayer4 = Env.GetBuddy(sAchievUnlocked.uid);
                    if (basicPlayer4 != null)
                    {
                        basicPlayer4.addAchievs(sAchievUnlocked);
                    }
				    break;
			    }

			    case 110:
			    {
				    SGetSharedGift sGetSharedGift = (SGetSharedGift) m;
				    // Three texts come from templates whose key is the constant with the gift id
				    // appended. The item name is built first because the title and text templates
				    // can use it through %itemName%. The placeholder arrays alternate placeholder
				    // and value.
				    string name = UIUtils.format(Env.GetString(DefaultKeySet.LB_SHAREDGIFT_ITEM_NAME_ + sGetSharedGift.giftId),
				        new string[] {"%userName%", Env.GetMe().Name, "%amountCredits%", Convert.ToString(sGetSharedGift.amount), "%giftHash%", sGetSharedGift.hash});
				    string str = UIUtils.format(Env.GetString(DefaultKeySet.LB_SHAREDGIFT_FINDTITLE_ + sGetSharedGift.giftId),
				        new string[]
				        {
				            "%userName%", Env.GetMe().Name, "%amountCredits%", Convert.ToString(sGetSharedGift.amount), "%giftHash%", sGetSharedGift.hash,
				            "%itemName%", name
				        });
				    string str2 = UIUtils.format(Env.GetString(DefaultKeySet.LB_SHAREDGIFT_FINDTEXT_ + sGetSharedGift.giftId),
				        new string[]
				        {
				            "%userName%", Env.GetMe().Name, "%amountCredits%", Convert.ToString(sGetSharedGift.amount), "%giftHash%", sGetSharedGift.hash,
				            "%itemName%", name
				        });

				    // Every string goes inside a single-quoted JS literal, so each is passed
				    // through escapeJsString; amount is inserted without quotes as a number.
				    Env.InvokeLaterJSFunction("processSharedGiftMessage(" + sGetSharedGift.amount + ", '" + escapeJsString(str2) + "', '" +
				                              escapeJsString(str) + "', '" + escapeJsString(sGetSharedGift.img) + "', false, '" + escapeJsString(sGetSharedGift.hash) +
				                              "')");
				    break;
			    }

			    case 148:
				    IMail mail = ((SAddIMail) m).mail;
				    if (mail.intrusiveness == 2 && mail.parsers == 4)
				    {
				        int num = int.Parse(mail.subject);
				        Logger.debug(new object[] {"unknown mail type"});
				    }
				    break;

			    case 115:
				    break;

			    case 189:
				    listener.reqJSCall((com.selmeren.client.nio.cmd.SReqJSCall)m);
				    break;

			    case 147:
				    Env.GetClient().listener.contentPane.chat.sendChatKey(((com.selmeren.nio.Msg.Str) m).Value);
				    break;

			    case 117:
				    listener.updateBuddy((com.selmeren.client.nio.cmd.SUpdateBuddy) m);
				    break;

			    case 228:
				    listener.guestRegisterResult((SGuestRegisterResult) m);
				    break;

			    case 232:
				    listener.ingameLoginResult((SIngameLoginResult) m);
				    break;

			    case 238:
				    // The check ignores case: when the failed name is the player's own, the
				    // "ignore yourself" text is used; otherwise the failed-add text with <name>
				    // replaced by that name.
				    string str3 = !Env.GetMe().getName().EqualsIgnoreCase(((com.selmeren.nio.Msg.Str) m).Value)
				        ? Env.GetString(DefaultKeySet.LB_ADD_BUDDY_FAILED).Replace("<name>", ((com.selmeren.nio.Msg.Str) m).Value)
				        : Env.GetString(DefaultKeySet.LB_ADD_BUDDY_IGNORE_YOURSELF);
				    // The desktop layout shows a modal overlay; other layouts let the listener
				    // show the error.
				    if (Env.LayoutType == LayoutType.LAYOUT_DESKTOP)
				    {
				        new OverlayPanel(null, str3, new[] {Env.GetString(DefaultKeySet.LB_OK)}, null, 256, null, null)
				            .showPanel(false);
				    }
				    else
				    {
				        listener.ShowAddBuddyErrorMessage(str3);
				    }
				    break;

			    case 170:
				    listener.doIgnore((SIgnore) m);
				    break;

			    case 207:
				    // The gifts are stored first so that showGiftsIfNeeded can see them.
				    listener.rememberGifts((SGifts) m);
				    listener.showGiftsIfNeeded(false);
				    break;

			    case 153:
			    case 155:
				    break;

			    case 219:
				    // Ids 219 and 118 both remove the buddy whose id is in the message.
				    listener.doRemoveBuddy(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 118:
				    listener.doRemoveBuddy(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 199:
				    listener.doRemoveSuspect(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 230:
				    listener.setSuspectData((com.selmeren.client.nio.cmd.SSuspectData) m);
				    break;

			    case 151:
				    Env.GetChat().correctPrivateChatName(((com.selmeren.nio.Msg.Str) m).Value);
				    break;

			    case 106:
				    // Stores a key and value from the server straight into Env, so later Env reads
				    // see the server's value.
				    Env.Put(((SParam) m).key, ((SParam) m).value);
				    break;

			    case 165:
				    listener.removeGame(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 169:
				    listener.updateGame((SUpdateGame) m);
				    break;

			    case 177:
				    listener.doAddBuddy((SAddBuddy) m, false);
				    break;

			    case 157:
				    listener.doLoginFailed((SLoginFailed) m);
				    break;

			    case 129:
			    {
				    listener.setSilenced((SSilenced2) m);
				    break;
			    }

			    case 215:
				    listener.updatePlayerGame((SUpdatePlayerGame) m, true);
				    break;

			    case 212:
				    listener.updatePlayerStatus((SUpdatePlayerStatus) m);
				    break;

			    case 214:
				    listener.updatePlayerStatusMsg((SUpdatePlayerStatusMsg) m);
				    break;

			    case 216:
				    listener.updatePlayerVIPStatus((SUpdatePlayerVIPStatus) m);
				    break;

			    case 276:
			    {
				    SUpdatePlayerShowcaseAcc sUpdatePlayerShowcaseAcc = (SUpdatePlayerShowcaseAcc) m;
				    foreach (SUpdatePlayerShowcaseAccEntry current2 in sUpdatePlayerShowcaseAcc.entries)
				    {
				        listener.updatePlayerShowcase(current2.uid, current2.showcase);
				    }
				    break;
			    }

			    case 213:
				    listener.updatePlayerShowcase((SUpdatePlayerShowcase) m);
				    break;

			    case 211:
				    listener.updatePlayerRating((SUpdatePlayerRating) m);
				    break;

			    case 131:
			    {
				    SIsPlayerOnline sIsPlayerOnline = (SIsPlayerOnline) m;
				    // A player who exists but is offline and a player who does not exist get
				    // different chat lines; an existing player who is online gets no message.
				    if (!sIsPlayerOnline.online && sIsPlayerOnline.exist)
				    {
				        listener.contentPane.chat.addInfoMessage(new object[]
				        {
				            sIsPlayerOnline.name,
				            UIUtils.insert(Env.GetString(DefaultKeySet.LB_CHAT_PLAYER_IS_OFFLINE), sIsPlayerOnline.name)
				        });
				    }
				    else if (!sIsPlayerOnline.exist)
				    {
				        listener.contentPane.chat.addInfoMessage(new object[]
				        {
				            sIsPlayerOnline.name,
				            UIUtils.insert(Env.GetString(DefaultKeySet.LB_CHAT_NO_SUCH_PLAYER), sIsPlayerOnline.name)
				        });
				    }
				    break;
			    }

			    case 226:
				    listener.setState(10);
				    break;

			    case 227:
				    listener.setState(1);
				    break;

			    case 163:
				    listener.removePlayer(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 111:
			    {
				    listener.shutdownMsg((SShutdownIn) m);
				    break;
			    }

			    case 112:
				    listener.contentPane.setOmniscientHere(false);
				    break;

			    case 113:
				    listener.contentPane.setOmniscientHere(true);
				    break;

			    case 128:
			        // Runs as a coroutine that waits for the client to start. It then disconnects
			        // chat, turns off reconnecting, closes the connection, mutes audio, clears the
			        // glass pane, kills every DOTween tween, passes the int value to the page and
			        // removes the game content pane. The lambda captures m and reads its value
			        // when it runs. The tracker gets 0 here, while case 180 passes the ban
			        // duration.
			        Env.StartCoroutine(listener.WaitForClientStart(() =>
			        {
                        listener.contentPane.chat.disconnect(true);
                        Env.Put(DefaultKeySet.DISABLE_RECONNECT_SYSTEM, true);
                        Env.Put(DefaultKeySet.DISCONNECTED_BY_SERVER_REQUEST, true);
                        client.disconnect();
                        Env.GetAudioSystem().SetMute(true);

                        Env.GetGlassPane().removeAll();
                        DOTween.KillAll();
                        
                        Env.InvokeLaterJSFunction("game_error_banned_user(" + ((com.selmeren.nio.Msg.Int)m).Value + ");");
			            client.RemoveGameContentPane();

			            Tracker.communityReceivedSanctionBan(0);
			        }));

                    
                    
				    break;

			    case 185:
			    {
				    listener.stopSilenced(((com.selmeren.nio.Msg.Int) m).Value);
				    break;
			    }

			    case 186:
				    Env.InvokeLaterJSFunction("game_error_warned_user(" + ((com.selmeren.nio.Msg.Int) m).Value + ");");
				    break;

			    case 142:
			    {
				    var transaction = (SPayTransaction)m;
                    // A technical message is only logged; the transaction is handled the same way
                    // either way.
                    if (transaction.technicalMsg != null)
				    {
				        Logger.warn("[Transaction] " + transaction.technicalMsg);
				    }

				    // The new balance is applied before any branching, so it is stored for every
				    // outcome.
				    Env.GetMe().setBalance(transaction.balance);
			        // The reason only controls the flow when the transaction window is disabled
			        // and the player state is 3: 0 sends MC_READY (and for guests also finishes
			        // the current dialog), 1 shows either the add-energy dialog or the
			        // out-of-money overlay depending on ENABLE_ROOM_THEME, and any other reason
			        // does nothing. Otherwise the reason goes to the current transaction dialog.
			        if (!client.IsTransactionWindowEnabled() && client.listener.getPlayerState() == 3)
			        {
			            if (transaction.reason == 0)
			            {
			                Env.GetClient().addMsg(com.selmeren.client.nio.Protocol.MC_READY);

			                //In case if buy-in failed, but guest received money
			                if (Env.GetMe().isGuest())
			                {
			                    client.getCurrentTransactionDialog().transactionFinished(transaction.reason);
			                }
			            }
			            else if (transaction.reason == 1)
			            {
			                if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false))
			                {
			                    Env.ShowAddEnergyDialog(true);
			                }
			                else
			                {
			                    new OutOfMoneyOverlay(null).Show();
			                }
			            }
			        }
                    else
                    {
                        client.getCurrentTransactionDialog().transactionFinished(transaction.reason);
                    }
			        break;
			    }

			    case 218:
			    {
				    SDeniedAddingBuddy sDeniedAddingBuddy = (SDeniedAddingBuddy) m;
				    // Fills three placeholders in the limit text: <current> and <max> with the
				    // numbers converted to strings, and <type> with the user type as sent.
				    new OverlayPanel(Env.GetString(DefaultKeySet.LB_BUDDIES_LIMIT_REACHED_TITLE),
                        Env.GetString(DefaultKeySet.LB_BUDDIES_LIMIT_REACHED_TEXT).Replace("<current>", Convert.ToString(sDeniedAddingBuddy.numOfBuddies)).Replace("<max>", Convert.ToString(sDeniedAddingBuddy.max)).Replace("<type>", sDeniedAddingBuddy.userType),
					    new string[] {Env.GetString(DefaultKeySet.LB_OK)}, null, 220, null, null).showPanel(false);
				    break;
			    }

			    case 190:
				    listener.doAddSuspect((SAddSuspect) m);
				    break;

			    case 180:
				    Env.StartCoroutine(listener.WaitForClientStart(() =>
				    {
                        listener.contentPane.chat.disconnect(true);
                        // The ban text gets the duration through getBanPeriodDesc and the reason;
                        // the tracker gets the same duration.
                        new OverlayPanel(Env.GetString("LB_BANNED_TITLE"), UIUtils.insert(Env.GetString("LB_BANNED"), this.getBanPeriodDesc(((SBanned)m).duration), ((SBanned)m).reason), 220).showPanel(false);
                        Tracker.communityReceivedSanctionBan((m as SBanned).duration);
                    }));
				    break;

			    case 181:
				    SPlayerBanned sPlayerBanned = (SPlayerBanned) m;
				    // The ban flag picks the template: false gives the silenced text and true the
				    // banned text; both get the name, the period text and the reason.
				    listener.contentPane.chat.addInfoMessage(new object[]
				    {
				        ChatType.LOBBY,
				        UIUtils.insert((!sPlayerBanned.ban) ? Env.GetString("LB_PLAYER_SILENCED") : Env.GetString("LB_PLAYER_BANNED"),
				            sPlayerBanned.playerName, getBanPeriodDesc(sPlayerBanned.duration), sPlayerBanned.reason)
				    });
				    break;

			    case 220:
				    // True means the target is an admin; false means the ignore list is full.
				    if (((com.selmeren.nio.Msg.Bool) m).Value)
				    {
				        client.contentPane.chat.addInfoMessage(new object[] {Env.GetString("LB_CANT_IGNORE_ADMIN")});
				    }
				    else
				    {
				        client.contentPane.chat.addInfoMessage(new object[] {Env.GetString("LB_REACHED_MAX_IGNORE_LIST")});
				    }
				    break;

			    case 178:
				    Env.StartCoroutine(listener.WaitForClientStart(() =>
				    {
                        listener.contentPane.chat.disconnect(true);
                        new OverlayPanel(Env.GetString("LB_KICKED_TITLE"),
                            UIUtils.insert(Env.GetString("LB_KICKED"), ((com.selmeren.nio.Msg.Str) m).Value), 220).showPanel(false);
                    }));
				    break;

			    case 179:
				    listener.contentPane.chat.addInfoMessage(new object[]
				    {
				        ChatType.LOBBY,
				        UIUtils.insert(Env.GetString("LB_PLAYER_KICKED"), ((SPlayerKicked) m).name,
				            ((SPlayerKicked) m).reason)
				    });
				    break;

			    case 233:
			    {
				    new OverlayPanel(Env.GetString(DefaultKeySet.LB_DATABASE_IS_UNAVAILABLE_TITLE),
				        Env.GetString(DefaultKeySet.LB_DATABASE_IS_UNAVAILABLE_CONTENT), new[]
				        {
				            Env.GetString(DefaultKeySet.LB_OK)
				        }, null, 260, null, null).showPanel(false);
				    listener.hideAdminBox();
				    break;
			    }

			    case 225:
				    listener.doRemoveAllBuddies();
				    break;

			    case 188:
				    listener.contentPane.chat.addInfoMessage(new object[]
				    {
				        ChatType.LOBBY,
				        UIUtils.insert(Env.GetString("LB_PLAYER_REPORTED"), ((SPlayerReported) m).name,
				            ((SPlayerReported) m).reason)
				    });
				    break;

			    case 222:
				    listener.doStopIgnoreAll(((com.selmeren.nio.Msg.Int) m).Value);
				    break;

			    case 217:
				    listener.setState(1);
				    break;

			    case 229:
				    listener.setSuspectAliases((SSuspectAliases) m);
				    break;

			    case 109:
			    {
				    listener.setStatistics((SStatistics) m);
				    break;
			    }

			    case 249:
			    case 250:
			    case 251:
			    case 252:
			    case 253:
				    break;

			    case 224:
				    listener.SetSavingsBalance(((com.selmeren.nio.Msg.LongM) m).Value);
				    break;

				case 254:
					Logger.info(new object[]
					{
						"received SAppleInAppPurchaseResult"
					});

					var sAppleInAppPurchaseResult = (SAppleInAppPurchaseResult)m;

					// If no BillingController instance exists, the verification result is only
					// logged as received and then dropped.
					if (com.selmeren.billing.BillingController.Instance != null)
					{
						BillingController.Instance.ServerVerificationResponce(sAppleInAppPurchaseResult.successful, sAppleInAppPurchaseResult.error, sAppleInAppPurchaseResult.transactionId);
					}

					break;

				case 168:
			    {
				    AckBan ackBan = (AckBan) m;
				    // Only an "already banned" acknowledgement produces output; any other ack is
				    // ignored.
				    if (ackBan.alreadyBanned)
				    {
				        Env.GetChat()
				            .addInfoMessage(
				                new object[]
				                {
				                    Env.GetString(DefaultKeySet.LB_UNABLE_TO_BAN_ALLREADY_BANNED).Replace("<name>",
				                        ackBan.userName)
				                });
				    }
				    break;
			    }

			    case 208:
			    {
				    listener.changeUserId((SChangeUserId) m);
				    break;
			    }

			    case 221:
			    {
				    listener.changeUserName((SChangeUserName) m);
				    break;
			    }

			    case 223:
			    {
				    listener.doElritecCall((SElritecCall) m);
				    break;
			    }

			    case 261:
				    // The gift request history is set up only when the listener reports the
				    // social-network platform mode.
				    if (Env.GetClient().listener.isFacebook())
				    {
				        Env.GetFacebookRequestsManager().initReqHistory((SFBGiftRequest) m);
				    }
				    break;

			    case 243:
				    break;

			    case 256:
				    listener.ssoRegisterResult((SSSORegisterResult) m);
				    break;

			    case 255:
			    {
				    listener.ssoLoginResult((SSSOLoginResult) m);
				    break;
			    }

			    case 258:
			    {
				    listener.requestCredentialsResult((SRequestCredentialsResult) m);
				    break;
			    }

			    case 262:
			    {
				    listener.updatePlayerAvatar((SUpdatePlayerAvatar) m);
				    break;
			    }

                case 266:
                    Env.GetCollections().addCollectableComponent((SAddCollectableComponent) m);
                    break;

                case 267:
                    Env.GetCollections().addGameItem((SAddGameItem) m);
                    break;

                case 268:
                    Env.GetCollections().addCollection(((com.selmeren.nio.Msg.Int) m).Value);
                    break;

                case 269:
                    break;

                case 263:
                    break;

                case 270:
                    break;

                case 183:
                    Env.GetRoomList().Update((SBingoRoomRoundTime) m);
                    break;

                case 278:
                {
                break;
                }

                case 277:
                {
                break;
                }

                case 280:
                    listener.gameFinishedNotify((SGameFinishedNotify) m);
                    break;

                case 281:
                    listener.postRoundResult((SRoundResult) m);
                    break;

				case 921:
			    {
				    var uiChatCmd = (UIChatCmd) m;
				    Env.GetChat()
				        .addInfoMessage(new object[]
				        {
				            uiChatCmd.channel, "Unknown command: " + uiChatCmd.command,
				            new com.selmeren.util.support.Color(uiChatCmd.cInfo[0], uiChatCmd.cInfo[1], uiChatCmd.cInfo[2])
				        });
				    break;
			    }

			    case 306:
				    // The report is sent, and as long as its complete flag is false it is put back
				    // in the queue with addMsg.
				    sendMsg(m);
				    if (!((CBugReport) m).complete)
				    {
				        addMsg(m);
				    }
				    break;

			    case 342:
				    // Ignoring one's own name, compared without regard to case, shows a local chat
				    // notice and is not sent to the server.
				    if (((CIgnore) m).name.Equals(Env.GetMe().Name, StringComparison.OrdinalIgnoreCase))
				    {
				        listener.contentPane.chat.addInfoMessage(new object[]
				        {
				            Env.GetString(DefaultKeySet.LB_IGNORE_YOURSELF_CHAT_MSG)
				        });
				    }
				    else
				    {
				        sendMsg(m);
				    }
				    break;

			    case 341:
				    listener.doReport((CReport) m);
				    break;

			    case 318:
			    {
				    // Room and game jumps are passed to the page as JS calls with the id from the
				    // message.
				    Env.InvokeLaterJSFunction("roomJump(" + ((com.selmeren.nio.Msg.Int) m).Value + ")");
				    break;
			    }

			    case 319:
			    {
				    Env.InvokeLaterJSFunction("gameJump(" + ((com.selmeren.nio.Msg.Int) m).Value + ")");
				    break;
			    }

			    case 356:
				    // The request is sent before the tracker records it; for 394, accept chooses
				    // which tracker event is recorded.
				    sendMsg(m);
				    Tracker.communitySendBuddyRequest();
				    break;

			    case 394:
				    sendMsg(m);
				    if (((AckAddBuddy) m).accept)
				    {
				        Tracker.communityAcceptBuddyRequest();
				    }
				    else
				    {
				        Tracker.communityDeclineFriendRequest();
				    }
				    break;

			    case 300:
			    case 304:
			    case 305:
			    case 308:
			    case 313:
			    case 314:
			    case 315:
			    case 316:
			    case 330:
			    case 333:
			    case 335:
			    case 336:
			    case 337:
			    case 338:
			    case 343:
			    case 344:
			    case 351:
			    case 352:
			    case 354:
			    case 355:
			    case 358:
			    case 363:
			    case 366:
			    case 367:
			    case 370:
			    case 372:
			    case 374:
			    case 375:
			    case 376:
			    case 377:
			    case 378:
			    case 379:
			    case 381:
			    case 384:
			    case 385:
			    case 386:
			    case 387:
				case 388:
				case 389:
				case 390:
                case 391:
                case 392:
                case 393:
			    case 395:
			    case 396:
			    case 397:
			    case 398:
			    case 705:
			    case 707:
			    case 708:
			    case 709:
			    case 710:
			    case 715:
			    case 718:
			    case 725:
			    case 727:
			    case 729:
			    case 733:
			    case 734:
			    case 738:
			    case 739:
				    // These ids are sent unchanged to the server.
				    sendMsg(m);
				    break;

			    case 373:
			    case 706:
					// The age dialog takes the message instead of it being sent only when game_id
					// is 41 and SHOW_AGE_DIALOG is true; in every other case it is sent right
					// away.
					if (Env.GetClient().game_id == 41 && Env.GetBoolean(DefaultKeySet.SHOW_AGE_DIALOG, false))
					{
					    AgeVerificationDialog.Show(m);
				    }
				    else
				    {
				        sendMsg(m);
				    }
				    break;

			    case 711:
			    case 712:
			    case 713:
			    case 714:
			    case 716:
			    case 719:
				    break;

			    case 922:
				    Env.GetClient().CloseApp();
				    break;
				case 999:
					break;

				case 998:
					// The disconnect is tracked with the game's duration only when there is a
					// current game.
					if (Env.GetMyGame() != null)
					{
						Tracker.gamePlayDisconnectFromGame(Env.GetMyGame().getDuration());
					}
					break;

			    default:
				    // Id 903 is dropped here; every other unmatched id goes to
				    // State.processMessage.
				    if (m.getId() != 903)
				    {
				        base.processMessage(m);
				    }
				    break;
			}
		}

        /// <summary>
        /// Handles the Message type, whose fields are read by position with getStringAt, getIntAt
        /// and getBooleanAt; ids not listed go to the base class.
        /// </summary>
        public override void processMessage(com.selmeren.client.nio.Message m)
	    {
	        switch (m.getId())
	        {
	            case 909:
	            {
	                // The message array matches the button labels by index: OK is paired with a
	                // new id 319 message carrying the int at position 1, which the Msg overload
	                // sends to the page as gameJump, and Cancel with null.
	                new OverlayPanel(Env.GetString("LB_CHANGE_GAME_TITLE"),
	                    UIUtils.insert(Env.GetString("LB_CHANGE_GAME_TEXT"), m.getStringAt(0)), new string[]
	                    {
	                        Env.GetString(DefaultKeySet.LB_OK), Env.GetString(DefaultKeySet.LB_CANCEL)
	                    }, new com.selmeren.nio.Msg[]
	                    {
	                        new com.selmeren.nio.Msg.Int(319, m.getIntAt(1)), null
	                    }, 220, null, null).showPanel(false);
	                break;
	            }

	            case 164:
	            {
	                listener.addGame(m);
	                // Same rule as the Msg version of 164: the game id is set again only for the
	                // player's own game, with the game id read from position 0.
	                if (m.getIntAt(0) == Env.GetMe().getGameId())
	                {
	                    listener.setGameID(Env.GetMe().getGameId());
	                }
	                break;
	            }

	            case 130:
	                Env.GetChat().addKickInfoMessage(new object[] {m.getStringAt(0), m.getBooleanAt(1)});
	                break;

	            case 135:
	            {
	                // The info overlay is shown only when the player state is at least 1;
	                // otherwise the text is dropped.
	                if (listener.getPlayerState() >= 1)
	                {
	                    new OverlayPanel(Env.GetString("LB_INFO_TITLE"), m.getStringAt(0), new[]
	                    {
	                        Env.GetString(DefaultKeySet.LB_OK)
	                    }, null, 200, null, null).showPanel(false);
	                }
	                break;
	            }

	            case 231:
	                listener.showChatSelector(m);
	                break;

	            case 345:
	                sendMsg(m);
	                break;

	            case 380:
	                sendMsg(m);
	                break;

	            default:
	                base.processMessage(m);
	                break;
	        }
	    }

	    /// <summary>
	    /// The default text is the period times 60 plus " sec", so 5 gives "300 sec". BAN_DURATION
	    /// is read as comma-separated label:number pairs, and the first pair whose number equals
	    /// period supplies the label instead; with "Hour:60,Day:1440" and period 1440 the result is
	    /// "Day". A pair with no colon or a non-numeric number throws inside the try, is logged and
	    /// skipped.
	    /// </summary>
	    private string getBanPeriodDesc(int period)
	    {
	        var result = Convert.ToString(period * 60) + " sec";
	        var options = Env.GetString(DefaultKeySet.BAN_DURATION).Split(',');
	        foreach (var option in options)
	        {
	            var couple = option.Split(':');
	            try
	            {
	                var value = couple[0];
	                var limit = int.Parse(couple[1]);
	                if (limit == period)
	                {
	                    result = value;
	                    break;
	                }
	            }
	            catch (Exception e)
	            {
	                Logger.error(e.StackTrace);
	            }
	        }
	        return result;
	    }

	    /// <summary>
	    /// Backslashes are doubled first, so the backslashes added before quotes, CR and LF are not
	    /// doubled again; for example a'b becomes a\'b. A null input returns null, which C# string
	    /// concatenation treats as empty.
	    /// </summary>
	    private static string escapeJsString(string value)
	    {
	        if (value == null)
	        {
	            return null;
	        }
	        return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
	    }
	}
}
