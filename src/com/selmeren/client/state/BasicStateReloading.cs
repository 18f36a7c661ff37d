/*
 * Takes the client through login and reload. It answers the parameter request, then either logs in
 * or forces a logout of a name in use. It stores the login result and retries bank balance
 * requests. On message 104 it switches to the hall and shows the content pane. This state is built
 * without a parent, so any id that has no case falls to State and throws ArgumentException. That
 * is why ids to be dropped have to be listed explicitly. Many handlers write their results into
 * Env.
 */
using System.Text;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using Image = UnityEngine.UI.Image;
using Msg = com.selmeren.nio.Msg;

namespace com.selmeren.client.state
{
	public class BasicStateReloading : State
	{
		/// <summary>
		/// Set on SC_LOGIN and cleared on login failure or login success; BasicStateReloadingEnergy
		/// clears it as well. SC_REQ_BANKBALANCE messages count toward retries only while it is
		/// set.
		/// </summary>
		protected internal bool waitingForBankAnswer;

		/// <summary>
		/// Counts bank-balance messages seen while waiting, and nothing here resets it. Every third
		/// one from 3 through 117 asks for the balance again; for example, counter 6 logs retry #2.
		/// From 120 on it keeps counting but no longer retries.
		/// </summary>
		private int counter;

		public BasicStateReloading()
		{
		}

		/// <summary>
		/// Kept across SC_COMPRESSED_MSG messages: each call is given the buffer left by the
		/// previous one, and its result replaces that buffer.
		/// </summary>
		private byte[] compressedData;

		public override void processMessage(Msg m)
		{
			CLogin login;

			switch (m.getId())
			{
				case Protocol.SC_TICK_TOCK:
					if (Env.GetClient().listener.isFacebook())
					{
						Env.GetFacebookRequestsManager().initReqHistory((SFBGiftRequest)m);
					}

					break;
				// These ids are consumed with no action; without a case here they would reach
				// State and throw.
				case 108:
				case 150:
				case 153:
				case 169:
				case 224:
				case 263:
				case 264:
				case 270:
				case 272:
				case 277:
				case 304:
				case 335:
				case 998:
				case 999:
					break;
				case Protocol.SC_PLAYERLIST_ITEM:
					listener.setPlayerList(m as SPlayerList);
					break;
				case Protocol.SC_SET_INVENTORY:
					Env.GetCollections().setInventory((SInventory)m);
					break;
				case Protocol.SC_COMPRESSED_MSG:
					compressedData = SCompressedMsg.processCompressedMsg(client, (SCompressedMsg)m, compressedData);
					break;
				// Passed on unchanged through the listener's sendMsg.
				case 300:
				case 301:
				case 302:
				case 303:
				case 338:
				case 378:
				case 381:
				case 703:
				case 724:
				case 725:
					sendMsg(m);
					break;
				default:
					base.processMessage(m);
					break;
				case Protocol.SC_ADDPLAYER:
					listener.addPlayer((SAddPlayer)m);
					break;
				case Protocol.SC_REQ_BANKBALANCE:
					if (waitingForBankAnswer)
					{
						// Example: the first message sees counter 0 and only increments it; the
						// fourth sees 3, and since 3 % 3 == 0 it sends retry #1.
						if (counter > 0 && counter % 3 == 0 && counter < 120)
						{
							Logger.info("Could not retrieve balance from gameserver retrying #" + counter / 3 + "...");
							addMsg(Protocol.MC_REQ_BANK_BALANCE);
						}

						counter++;
					}

					break;
				case 189:
					listener.reqJSCall((SReqJSCall)m);
					break;
				case Protocol.SC_LOGIN_FAILED:
					waitingForBankAnswer = false;
					listener.doLoginFailed((SLoginFailed)m);
					break;
				case 190:
					listener.doAddSuspect((SAddSuspect)m);
					break;
				case Protocol.SC_REQ_PARAMS:
					addMsg(new CQueryParams(Env.GetString(DefaultKeySet.GAME_PLATFORM), Env.GetString(DefaultKeySet.GAME_LANGUAGE), false));
					break;
				case Protocol.SC_LOGIN:
					waitingForBankAnswer = true;
					break;
				case Protocol.SC_BINGO_ROOM_ROUND_TIME:
					Env.GetRoomList().Update((SBingoRoomRoundTime) m);
					break;
				case Protocol.SC_ADDGAME:
					listener.addGame((SAddGame)m);
					break;
				case Protocol.SC_UPDATEROOMLIST:
					Env.GetRoomList().SetData((SUpdateRoomList) m);
					break;
				case 106:
					Env.Put(((SParam) m).key, ((SParam) m).value);
					break;
				case Protocol.SC_LOGIN_OK:
					// The flag defaults to true when absent, so a missing value is also written
					// back as false.
					if (Env.GetBoolean(DefaultKeySet.LOGOUTED, true))
					{
						Env.Put(DefaultKeySet.LOGOUTED, false);
					}

					waitingForBankAnswer = false;
					listener.RestartTracker(((SLoginOK) m).uid);
					Env.GetMe().setId(((SLoginOK) m).uid);
					listener.setThisGameID(((SLoginOK) m).gameId);
					Env.Put(DefaultKeySet.USER, ((SLoginOK) m).name);
					// MC_LOADED is queued only after the uid, game id and user name have been
					// stored.
					addMsg(Protocol.MC_LOADED);
					Fabric.Crashlytics.Crashlytics.SetKeyValue("Player name", ((SLoginOK) m).name);
					break;
				// Finishes reloading: chat connects and the state switches to the hall before the
				// tables are initialised and the content pane is shown.
				case 104:
					listener.afterReloading();
					listener.doShowIgnored();
					listener.contentPane.chat.connect();
					setState(ClientFSM.STATE_HALL);
					client.contentPane.initTables();
					listener.postReloadingActions();
					Env.GetClient().ShowScreen(Client.ScreenType.CONTENT_PANE);
					break;
				case 105:
					listener.doVersion((SVersion) m);
					break;
				case 107:
					Logger.SetEnableRemoteLogger(Env.GetBoolean(DefaultKeySet.ENABLE_REMOTE_LOGGER, false));
					Env.GetMe().Name = Env.GetString(DefaultKeySet.USER);
					// Defaults to true, so the first pass shows the login dialog, clears the flag
					// and returns early, which skips the Crashlytics server key. Later passes log
					// in directly.
					if (Env.GetBoolean(DefaultKeySet.SHOW_LOGIN_DIALOG, true))
					{
						Env.GetClient().listener.setState(0);
						Env.Put(DefaultKeySet.SHOW_LOGIN_DIALOG, false);
						Env.GetClient().listener.showLoginDialog();
						return;
					}

					login = Env.GetClient().GetLoginMsg(true);
					if (!Env.GetBoolean(DefaultKeySet.EXTENDED_LOGIN_CHECK, false))
					{
						// Also defaults to true. While set, the code sends a forced logout with
						// the stored user and encrypted password and starts a coroutine that waits
						// for it, instead of sending the login built above.
						if (Env.GetBoolean(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, true))
						{
							addMsg(new CForceLogout(Env.GetString(DefaultKeySet.USER), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED)));
							Env.Put(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, false);
							Env.GetClient().parentBehaviour.StartCoroutine(ClientListener.WaitForLogout());
						}
						else
						{
							addMsg(login);
						}
					}
					else
					{
						Env.InvokeLaterJSFunction("certificationFailed()");
					}

					Fabric.Crashlytics.Crashlytics.SetKeyValue("Server", Env.GetString(DefaultKeySet.GAME_SERVER) + ":" + Env.GetString(DefaultKeySet.GAME_PORT));
					break;
				case 147:
					// Message 147 clears the flag and passes its string value to the chat; message
					// 330 below sets the flag and forwards the message.
					Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false);
					Env.GetClient().listener.contentPane.chat.sendChatKey(((Msg.Str) m).Value);
					break;
				case 330:
					Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, true);
					sendMsg(m);
					break;
				case 221:
					listener.changeUserName((SChangeUserName) m);
					break;
				case 223:
					listener.doElritecCall((SElritecCall) m);
					break;
				case 170:
					listener.doIgnore((SIgnore) m);
					break;
				case 207:
					listener.rememberGifts((SGifts) m);
					break;
				case 208:
					listener.changeUserId((SChangeUserId) m);
					break;
				case 117:
					listener.updateBuddy((SUpdateBuddy) m);
					break;
				case 177:
					listener.doAddBuddy((SAddBuddy) m, false);
					break;
				case 129:
					listener.setSilenced((SSilenced2) m);
					break;
			}
		}

		#region Message

		/// <summary>
		/// Only SC_ADDGAME is handled in this overload; anything else reaches State and throws,
		/// because this state has no parent.
		/// </summary>
		public override void processMessage(Message m)
		{
			short id = m.getId();
			if (Protocol.SC_ADDGAME == id)
			{
				listener.addGame(m);
			}
			else
			{
				base.processMessage(m);
			}
		}

		#endregion Message

		public override string ToString()
		{
			return "Reloading";
		}
	}
}
