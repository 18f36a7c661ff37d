/*
 * Drives the client from connecting through login and data download into the lobby, handling the
 * many server messages that arrive meanwhile. Login success (103) records the player and starts
 * the chat. It then loads the game panel in a coroutine whose callback sends MC_LOADED. Id 156
 * queries script parameters, which arrive as single values (106) or as gzip chunks (108) collected
 * across calls. A bank wait started by 200 is retried on 155, and 104 finishes loading and
 * switches to state 1.
 */
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;

using ICSharpCode.SharpZipLib.GZip;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Logger = com.selmeren.util.Logger;
using Message = com.selmeren.client.nio.Message;
using Protocol = com.selmeren.client.nio.Protocol;
using Tracker = com.selmeren.client.data.tracking.Tracker;

namespace com.selmeren.client.state {

public class BasicStateLoading : State {
	
	/// <summary>
	/// Counts id 155 messages received while waiting for the bank; it is only ever incremented, so
	/// retries stop for good once it reaches 120.
	/// </summary>
	private int counter = 0;
	/// <summary>
	/// Set by id 200 and cleared by login success or failure; while it is false, id 155 is ignored.
	/// </summary>
	private bool waitingForBankAnswer = false;

	/// <summary>
	/// State kept for id 184: each call passes the previous value to
	/// SCompressedMsg.processCompressedMsg and stores what it returns.
	/// </summary>
	private byte[] compressedData = null;
	/// <summary>
	/// Chunks of the gzip parameter payload from id 108, kept in arrival order until the chunk
	/// marked last arrives.
	/// </summary>
	private readonly LinkedList<byte[]> paramsData = new LinkedList<byte[]>();

	public BasicStateLoading() {
	}


	override public void processMessage(Msg m) {
		switch (m.getId())
		{
		case 255:
			listener.ssoLoginResult(m as SSSOLoginResult);
			break;
		case 256:
			listener.ssoRegisterResult(m as SSSORegisterResult);
			break;
		case 258:
			listener.requestCredentialsResult(m as SRequestCredentialsResult);
			break;
		case 261:
			if (Env.GetClient().listener.isFacebook()) {
				Env.GetFacebookRequestsManager().initReqHistory(m as SFBGiftRequest);
			}
			break;
			
		case 264:
			Env.GetCollections().setData(m as SCollectionInfoPack);
			break;
			
		case 265:
			Env.GetCollections().setInventory(m as SInventory);
			break;
			
		case 189:
			listener.reqJSCall(m as SReqJSCall);
			break;
			
		case 190:
			listener.doAddSuspect(m as SAddSuspect);
			break;
			
		case 183:
			Env.GetRoomList().Update(m as SBingoRoomRoundTime);
			break;
			
		// These ids are consumed with no action, so they never reach the parent state.
		case 153:
		case 224:
		case 263:
		case 270:
		case 272:
		case 277:
		case 278:
		case 304:
		case 335:
		case 998:
		case 999:
			break;

		case 300:
		case 301:
		case 302:
		case 303:
		case 322:
		case 338:
		case 372:
		case 374:
		case 378:
		case 381:
		case 388:
		case 392:
		case 703:
		case 722:
		case 724:
		case 725:
		case 734:
			sendMsg(m);
			break;

		case 373:
		case 706: {
			// The age dialog, which is given the message, appears only for game id 41 with
			// SHOW_AGE_DIALOG on; otherwise the message is forwarded like the ids above.
			if (Env.GetClient().game_id == 41 && Env.GetBoolean(DefaultKeySet.SHOW_AGE_DIALOG, false)) {
				com.selmeren.client.content.dialogs.AgeVerificationDialog.Show(m);
			} else {
				sendMsg(m);
			}
			break;
		}

		// client script parameters processing
		case 106: {
			Env.Put((m as SParam).key, (m as SParam).value);
			break;
		}
		case 108: {
			SParams sParams = m as SParams;

			// Each chunk is appended before the last flag is checked, so the final chunk is part
			// of the payload.
			paramsData.AddLast(sParams.data);

			if (sParams.last) {
				// The buffer is sized from the sum of the chunk lengths, and each chunk is then
				// copied at the running offset; chunks of 3 and 5 bytes give 8 bytes, copied at
				// offsets 0 and 3.
				int allSize = 0;

				foreach (object o in paramsData) {
					byte[] data = (byte[]) o;

					allSize += data.Length;
				}

				byte[] allData = new byte[allSize];
				int i = 0;

				foreach (object o in paramsData) {
					byte[] data = (byte[]) o;

					Array.Copy(data, 0, allData, i, data.Length);
					i += data.Length;
				}

				try {
					MemoryStream memStream = new MemoryStream(allData);
					GZipInputStream gzipStream = new GZipInputStream(memStream);
					StreamReader reader = new StreamReader(gzipStream);
					StringBuilder sb = new StringBuilder();
					string line;

					while ((line = reader.ReadLine()) != null) {
						sb.Append(line);
					}

					string[] args = sb.ToString().Split(new[] {"\u0001"}, StringSplitOptions.None);
					for (i = 0; i < args.Length;) {
						String key = args[i++];
						String value = args[i++];

						try {
							Env.Put(key, value);
						}
						catch (Exception e) {
							Logger.warn(e, "wrong param: " + key + " = " + value);
						}
					}

					reader.Close();
				}
				catch (IOException e) {
					Logger.warn(e, string.Empty);
				}

				// The buffer is cleared after the last chunk even when reading threw an
				// IOException, so the next payload starts empty.
				paramsData.Clear();
			}

			break;
		}

		case 147: {
			Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false);
			Env.GetClient().listener.contentPane.chat.sendChatKey(((Msg.Str) m).Value);
				break;
			}

			case 161:
				listener.addPlayer(m as SAddPlayer);
				break;

			case 164:
				listener.addGame(m as SAddGame);
				break;

			case 274:
				listener.setPlayerList(m as SPlayerList);
				break;

			case 117:
				listener.updateBuddy(m as SUpdateBuddy);
				break;

			
			case 170: {
				listener.doIgnore((m as SIgnore));
				break;
			}
			case 177: {
				listener.doAddBuddy((m as SAddBuddy), false);
				break;
			}
			case 157: {
				waitingForBankAnswer = false;
				listener.doLoginFailed((m as SLoginFailed));
				break;
			}
			case 156: {
				bool queryRoomChange;
				// A room change is queried only when SKIP_ROOM_CHANGE is off and this is the first
				// login, and only if no room is saved or the saved room uses another server or
				// port. FIRST_LOGIN is cleared afterwards, so later 156 messages always query
				// false.
				if (!Env.GetBoolean(DefaultKeySet.SKIP_ROOM_CHANGE, true) && Env.INSTANCE.getBoolean(DefaultKeySet.FIRST_LOGIN, true, true)) {
					RoomListParser.Room? savedRoom = client.GetSavedRoom();
					bool sameServer = savedRoom.HasValue
						&& Env.GetString(DefaultKeySet.GAME_SERVER).Equals(savedRoom.Value.machine)
						&& Env.GetInt(DefaultKeySet.GAME_PORT).Equals(savedRoom.Value.port);
					queryRoomChange = !sameServer;
				} else {
					queryRoomChange = false;
				}
				addMsg(new CQueryParams(Env.GetString(DefaultKeySet.GAME_PLATFORM), Env.GetString(DefaultKeySet.GAME_LANGUAGE), queryRoomChange));
				Env.Put(DefaultKeySet.FIRST_LOGIN, false);
				client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_RECEIVING_DATA));
				Tracker.loadingPhase("ReceivingData", client.loadingStartTime);
				break;
			}
			case 103: {
				Env.GetDefaults().replace("<currentPlayer>", (m as SLoginOK).name);

				client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_CREATING_APPLICATION));
				Tracker.loadingPhase("CreatingApplication", client.loadingStartTime);
				
				// Login success ends any bank wait, so later 155 messages stop requesting the
				// balance.
				waitingForBankAnswer = false;
				Env.InvokeLaterJSFunction("loadingProcess('connect', 50)");
				listener.RestartTracker((m as SLoginOK).uid);
				Env.GetMe().setId((m as SLoginOK).uid);
				listener.setThisGameID((m as SLoginOK).gameId);
				Env.Put(DefaultKeySet.USER, (m as SLoginOK).name);
				Env.GetClient().SaveUserData();
				if (client.contentPane != null && client.contentPane.chat != null) {
					client.contentPane.chat.connect();
				}
				// MC_LOADED is sent only from the callback, once loadGamePanel has finished. The
				// callback also frees memory and unused assets and hides the resource loader's
				// game object.
				Env.GetClient().ResourceLoader.StartCoroutine(
					listener.loadGamePanel(() =>
					{
						GC.Collect();
						Resources.UnloadUnusedAssets();	
						addMsg(Protocol.MC_LOADED);
						client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_RECEIVING_ROOM_INFO));
						Tracker.loadingPhase("ReceivingRoomInfo", client.loadingStartTime);
						Env.GetClient().ResourceLoader.gameObject.SetActive(false);
					})
				);

				Fabric.Crashlytics.Crashlytics.SetKeyValue("Player name", (m as SLoginOK).name);
				break;
			}
			case 104: {
				client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_LOADING_READY));
				Tracker.loadingPhase("Ready", client.loadingStartTime);
				
				Env.Put(DefaultKeySet.TIME_FINISHED_LOADING, JavaSystem.currentTimeMillis());
				
				listener.doShowIgnored();
				listener.postLoadingActions();

				// Lobby entry follows this order: state 1, then the chat rejoin, then loading is
				// finished and the content pane gets its tables and the message's bool.
				setState(1);
				listener.contentPane.chat.rejoin();

				client.finishLoading();
				client.contentPane.initTables();
				client.contentPane.postLoadingActions((m as Msg.Bool).Value);
				Env.GetAudioSystem().play(DefaultKeySet.SF_ENTER_LOBBY);
				break;
			}

			case 105: {
				listener.doVersion((m as SVersion));
				break;
			}

			case 107: {
				client.InitElritecParam();
				
				// The update check runs only while the stored flag is true. The flag is set false
				// first, then an SElritecCall 704 with the build, language and game id is queued
				// on the client; otherwise listener.sEndParams runs.
				if (Env.INSTANCE.getBoolean(DefaultKeySet.SHOW_UPDATE_DIALOG_IN_LOADING_STATE, true, true)) {
					Env.Put(DefaultKeySet.SHOW_UPDATE_DIALOG_IN_LOADING_STATE, false);
					String bodyParam = "action=iosCheckVersion&" + 
									   "buildVersion=" + WWW.EscapeURL("22.3.8-Build20161220-5967a") + "&" + 
									   "position=login&" + 
									   "lang=" + Locale.SystemLanguageToSupportedLocale().getLanguage() + "&" +
									   "gameId=" + Env.GetClient().game_id;
					
					Env.GetClient().addMsg(new SElritecCall(704, bodyParam, false));
				}
				else {
					listener.sEndParams();
				}
					
					Fabric.Crashlytics.Crashlytics.SetKeyValue("Server", Env.GetString(DefaultKeySet.GAME_SERVER) + ":" + Env.GetString(DefaultKeySet.GAME_PORT));
				break;
			}

			case 150: {
				Env.GetAchievements().set(m as SAchievementInfoPack);
				break;
			}

			case 155: {
				if (waitingForBankAnswer) {
					// While waiting, a retry goes out on every third 155 message below 120.
					// Counters 3, 6 … 117 send MC_REQ_BANK_BALANCE as retries #1 to #39; the first
					// message, at counter 0, sends none.
					if (counter > 0 && counter % 3 == 0 && counter < 120) {
						Logger.info("Could not retrieve balance from gameserver retrying #" + (counter / 3) + "...");
						addMsg(Protocol.MC_REQ_BANK_BALANCE);
					}
					counter++;
				}
				break;
			}

			case 200: {
				waitingForBankAnswer = true;
				client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_WAITING_FOR_THE_TRANSACTION_SERVER));
				Tracker.loadingPhase("WaitingForBank", client.loadingStartTime);
				break;
			}

			case 202: {
				Env.GetRoomList().SetData(m as SUpdateRoomList);
				break;
			}

			case 207: {
				listener.rememberGifts(m as SGifts);
				break;
			}

			case 208: {
				listener.changeUserId(m as SChangeUserId);
				break;
			}

			case 184:
				compressedData = SCompressedMsg.processCompressedMsg(client, (SCompressedMsg) m, compressedData);
				break;

			case 223:
				listener.doElritecCall((m as SElritecCall));
				break;
			case 129: {				
				listener.setSilenced(m as SSilenced2);
				break;
			}
			case 240: {
				listener.logoutNotify();
				break;
			}
			case 922: {
				Env.GetClient().CloseApp();
				break;
			}
			case 232:
				listener.ingameLoginResult(m as SIngameLoginResult);
				break;

			case 330: {
				// The chat-key flag is set before forwarding; the next id 147 clears it again.
				Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, true);
				sendMsg(m);
				break;
			}

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}
		
	}

	override public void processMessage(Message m) {
		switch (m.getId())
		{
			// The Message overload handles only 164; all other Message ids go to the parent.
			case 164: {
				listener.addGame(m); 
				break;
			}

			default: {
				base.processMessage(m); //anything else goes to parent
				break;
			}
		}

	}
	
	override public String ToString() {
		return "Loading";
	}

	private void sv() {
		GC.Collect();
		Resources.UnloadUnusedAssets();	
		addMsg(Protocol.MC_LOADED);
		client.setLoadingStatus(Env.GetString(DefaultKeySet.LB_RECEIVING_ROOM_INFO));
		Tracker.loadingPhase("ReceivingRoomInfo", client.loadingStartTime);
		Env.GetClient().ResourceLoader.gameObject.SetActive(false);
	}
}
}
