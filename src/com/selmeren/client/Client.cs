/*
 * Base game client that boots the game, keeps it connected to the game server and owns the
 * top-level screens. Init keeps the previous Env, builds a new Env for this client and starts
 * initImpl as a coroutine. initImpl shows the preload screen, copies login and connection settings
 * from the old Env, then connects either to a stored server and port or by trying rooms from a
 * fetched list, before it creates the listener and network monitor. startLoading later loads
 * smiles and runs the subclass initGame before the content pane is added. Update must be driven
 * every frame to pump the view, content pane, listener, timers and log. Credentials and the last
 * room are persisted in PlayerPrefs.
 */
namespace com.selmeren.client
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Plugins;
	using UnityEngine;
	using com.selmeren.util;
	using WalletDialog = com.selmeren.client.content.dialogs.wallet.WalletDialog;
	using SmilesBundle = com.selmeren.client.content.chat.smiles.SmilesBundle;
	using DefaultKeySet = com.selmeren.client.data.DefaultKeySet;
	using Evt = com.selmeren.client.data.tracking.aws.Evt;
	using Tracker = com.selmeren.client.data.tracking.Tracker;
	using FacebookAvatarManager = com.selmeren.client.phone.FacebookAvatarManager;
	using AvatarManagerSquare = com.selmeren.client.phone.AvatarManagerSquare;
	using BasicPlayer = com.selmeren.client.data.player.BasicPlayer;
	using CLogin = com.selmeren.client.nio.cmd.CLogin;
	using Protocol = com.selmeren.client.nio.Protocol;
	using Msg = com.selmeren.nio.Msg;
	using MsgFactory = com.selmeren.nio.MsgFactory;
	using Logger = com.selmeren.util.Logger;
	using Dimension = com.selmeren.util.geom.Dimension;
	using UIUtils = com.selmeren.client.gui.UIUtils;
	using Configuration = com.selmeren.util.support.Configuration;
	using Timer = com.selmeren.util.support.Timer;
	using TimerManager = com.selmeren.util.support.TimerManager;
	using StringTokenizer = com.selmeren.util.support.StringTokenizer;

	/// <summary>
	/// Base game client: connects to the game server and manages client screens.
	/// </summary>
	public abstract class Client
	{
		public const bool EVNONIX = false;

		/// <summary>
		/// Types of client screen
		/// </summary>
		public enum ScreenType
		{
			PRELOAD = 0,
			LOGIN = 1,
			CONTENT_PANE = 2
		}

		/// <summary>
		/// Game identifier that GetLoginMsg puts into every CLogin message.
		/// </summary>
		public int game_id;

		/// <summary>
		/// Client listener
		/// </summary>
		public ClientListener listener;

		/// <summary>
		/// Client content pane
		/// </summary>
		public com.selmeren.client.content.ContentPane contentPane;

		/// <summary>
		/// Smiles for chat
		/// </summary>
		public SmilesBundle smiles;

		/// <summary>
		/// Client view
		/// </summary>
		private readonly view.IClientView view;

		/// <summary>
		/// Message sender
		/// </summary>
		public nio.GSConnection sender;

		/// <summary>
		/// Preload panel
		/// </summary>
		protected PreloadPanel preloadPanel;

		/// <summary>
		/// Create game screen
		/// </summary>
		public content.screens.main.game.creategame.CreateGameScreen cgd;

		/// <summary>
		/// Player settings screen
		/// </summary>
		public content.screens.main.game.creategame.PlayerSettingsScreen playerSettings;

		/// <summary>
		/// WFP dialog, that's shown instead of CGD when ready for play message was not sent to me within specified time
		/// </summary>
		public com.selmeren.client.content.screens.main.game.wfp.WFPScreen wfps;

		/// <summary>
		/// Current transaction dialog
		/// </summary>
		protected content.dialogs.banking.ITransactionDialog currentTransactionDialog;

		/// <summary>
		/// Classic transaction dialog
		/// </summary>
		protected content.dialogs.banking.ITransactionDialog transactionDialog;

		/// <summary>
		/// Perks dialog
		/// </summary>
		protected content.dialogs.banking.PerksDialog perksDialog;

		/// <summary>
		/// Smart network monitor
		/// </summary>
		public nio.NetworkMonitor networkMonitor;

		/// <summary>
		/// When true, the next startLoading skips initImages and reuses the existing smiles;
		/// startLoading sets it back to false after its first yield.
		/// </summary>
		public bool softReboot;

		/// <summary>
		/// Sleep timer
		/// </summary>
		private readonly Timer sleepTimer;

		/// <summary>
		/// Time, when the loading (Client init) was started
		/// </summary>
		public float loadingStartTime;

		/// <summary>
		/// Path to directory with resources
		/// </summary>
		private readonly string contentFolder;

		/// <summary>
		/// Hosts the Init coroutine, the room list request and the network monitor loop. SetFps
		/// casts it to ClientBehaviour, so it is expected to be one.
		/// </summary>
		public readonly MonoBehaviour parentBehaviour;

		/// <summary>
		/// Square avatars
		/// </summary>
		private readonly AvatarManagerSquare avatarManagerSquareSmall;

		/// <summary>
		/// Supplies the room list used when no server and port are stored; initImpl inserts the
		/// saved room into its rooms list in place.
		/// </summary>
		private readonly RoomListParser roomListParser;

		/// <summary>
		/// Wallet dialog
		/// </summary>
		public WalletDialog walletDialog;

		/// <summary>
		/// Component for running resource loading coroutines.
		/// </summary>
		private MonoBehaviour resourceLoader;

		public bool needToCloseSocket = true;

		/// <summary>
		/// Creates a new base client.
		/// </summary>
		protected Client(string contentFolder, MonoBehaviour parentBehaviour, LayoutType layoutType, bool isPortrait = false)
		{
			// The view is created last, after every field it might rely on has been set; the
			// layout type is also copied to Locale.
			this.contentFolder = contentFolder;
			this.parentBehaviour = parentBehaviour;
			this.LayoutType = layoutType;
			this.IsPortrait = isPortrait;

			// Created once per client; ApplyAvatar routes only images up to 1.5 times the small
			// square width here.
			avatarManagerSquareSmall = new AvatarManagerSquare(1024, DefaultKeySet.AvatarSize.SQUARE_SMALL_SIZE);
			roomListParser = new RoomListParser();

			// One-shot timer with a placeholder delay; Sleep sets the real delay each time it is
			// used.
			sleepTimer = new Timer(0);
			sleepTimer.setRepeats(false);
			view = CreateView();
			Locale.ClientLayoutType = layoutType;
		}

		/// <summary>
		/// Converts type of current content pane </summary>
		/// @param <T> type of content pane
		/// @return current content pane with specified type
		/// @since 1.2 </param>
		public T GetContentPane<T>() where T : com.selmeren.client.content.ContentPane
		{
			// A content pane of another type makes this cast throw InvalidCastException; a null
			// pane comes back as null.
			return (T) contentPane;
		}

		public int getWidth()
		{
			return view.getWidth();
		}

		public int getHeight()
		{
			return view.getHeight();
		}

		public Dimension getSize()
		{
			// Returns a new Dimension holding the view size at the moment of the call; it does not
			// follow later resizes.
			return new Dimension(getWidth(), getHeight());
		}

		public virtual void finishLoading()
		{
			// Ends loading: leaves reconnect mode, requests the player's stats, lets the view
			// finish, reports 100 percent to the page script and turns on log autoflush.
			sender.stopReconnecting();
			Env.GetMe().reqStats();
			view.finishLoading();
			Env.InvokeLaterJSFunction("loadingProcess('finished', 100)");
			Logger.setAutoflush(true);
		}

		/// <summary>
		/// Shows preload frame on top
		/// </summary>
		public void showPreloadPanel()
		{
			ShowScreen(ScreenType.PRELOAD);
		}

		protected void CreatePreloadPanel()
		{
			// Must run before any ShowScreen(PRELOAD); initImpl calls it when a subclass has not
			// created the panel itself.
			preloadPanel = new PreloadPanel();
			AddScreen(preloadPanel, ScreenType.PRELOAD);
		}

		public void AddScreen<T>(Presenter<T> screen, ScreenType type) where T : com.selmeren.util.IView
		{
			// Only the presenter's View is registered with the client view; the presenter object
			// itself is not kept here.
			view.AddScreen(screen.View, type);
		}

		/// <summary>
		/// Main client initialization
		/// </summary>
		public void Init()
		{
			// Tracker and loading clock are set first so the loading phases tracked in initImpl
			// measure from here. The device is also kept from sleeping during play.
			com.selmeren.client.data.tracking.Tracker.Init(LayoutType);
			loadingStartTime = Time.time;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// The current Env is read before a new Env is built for this client, so initImpl can
			// copy its settings.
			Env envOld = Env.INSTANCE;
			new Env(this);

			Env.Put(DefaultKeySet.PING_LAST_TIME, long.MinValue);

			// The rest of initialisation runs as a coroutine so it can wait across frames for the
			// panel, clips, room list and connection.
			parentBehaviour.StartCoroutine(initImpl(envOld));
		}

		protected IEnumerator initImpl(Env envOld)
		{
			// Without a panel from the subclass, one is built after a short delay.
			if (preloadPanel == null)
			{
				yield return new WaitForSeconds(0.1f);

				CreatePreloadPanel();
			}

			ShowScreen(ScreenType.PRELOAD);
			preloadPanel.SetValue(20);

			// Polls once per frame, logging each time, until the movie clip manager reports it is
			// ready.
			while (!GPMovieClipManager.Inited)
			{
				Logger.debug("GPMovieClipManager not inited");
				yield return null;
			}

			loadConst();

			bool disconnectDuringLoading = false;
			// A non-null old Env means Init is running again. Credentials, the server and port and
			// the login flow flags are carried over, so the new session can log in without asking
			// the user again.
			if (envOld != null)
			{
				Env.Put(DefaultKeySet.USER, envOld.getString(DefaultKeySet.USER));

				Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, envOld.getString(DefaultKeySet.PASSWORD_ENCRYPTED));
				Env.Put(DefaultKeySet.GAME_PORT, envOld.getString(DefaultKeySet.GAME_PORT));
				Env.Put(DefaultKeySet.GAME_SERVER, envOld.getString(DefaultKeySet.GAME_SERVER));
				Env.Put(DefaultKeySet.AUTH_TOKEN, envOld.getString(DefaultKeySet.AUTH_TOKEN));
				Env.Put(DefaultKeySet.AUTO_LOGIN, envOld.getBoolean(DefaultKeySet.AUTO_LOGIN, false, false));

				Env.Put(DefaultKeySet.FACEBOOK_AUTH_TOKEN, envOld.getString(DefaultKeySet.FACEBOOK_AUTH_TOKEN));
				Env.Put(DefaultKeySet.IS_FACEBOOK_USER, envOld.getBoolean(DefaultKeySet.IS_FACEBOOK_USER, false, false));
				Env.Put(DefaultKeySet.SHOW_UPDATE_DIALOG_IN_LOADING_STATE, envOld.getBoolean(DefaultKeySet.SHOW_UPDATE_DIALOG_IN_LOADING_STATE, true, true));
				Env.Put(DefaultKeySet.PLAY_WITHOUT_UPDATE, envOld.getBoolean(DefaultKeySet.PLAY_WITHOUT_UPDATE, false, true));
				Env.Put(DefaultKeySet.SHOW_LOGIN_DIALOG, envOld.getBoolean(DefaultKeySet.SHOW_LOGIN_DIALOG, false, true));
				Env.Put(DefaultKeySet.FIRST_LOGIN, envOld.getBoolean(DefaultKeySet.FIRST_LOGIN, false, false));
				Env.Put(DefaultKeySet.SKIP_CHOOSE_NAME_FOR_FACEBOOK, envOld.getBoolean(DefaultKeySet.SKIP_CHOOSE_NAME_FOR_FACEBOOK, false, false));
				Env.Put(DefaultKeySet.LOGOUTED, envOld.getBoolean(DefaultKeySet.LOGOUTED, false, true));
				Env.Put(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, envOld.getBoolean(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, false, false));
				Env.Put(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, envOld.getBoolean(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, false, false));

				// This flag later puts the connection into reconnect mode and makes the code wait
				// for it to finish.
				disconnectDuringLoading = envOld.getBoolean(DefaultKeySet.DISCONNECT_DURING_LOADING, false, true);

				// networkMonitor is only non-null when this client already ran Init once. In that
				// case its dialog is shown unless fast connect is set.
				if (disconnectDuringLoading && networkMonitor != null && networkMonitor.Dialog != null &&
				    envOld.getBoolean(DefaultKeySet.FAST_CONNECT, false, true) == false)
				{
					networkMonitor.Dialog.ShowDialog();
				}
			}

			Logger.setLevel(2);

			// Normal path, used on a first start or when FAST_CONNECT is false; the else branch is
			// the fast connect path.
			if (envOld == null || envOld.getBoolean(DefaultKeySet.FAST_CONNECT, false, true) == false)
			{

				// With a stored server and port, the room list is skipped and SKIP_ROOM_CHANGE is
				// set.
				bool connectToDefinedServer = (Env.Exists(DefaultKeySet.GAME_SERVER) && Env.Exists(DefaultKeySet.GAME_PORT));
				string connectingMsg = Env.GetString(DefaultKeySet.LB_CONNECTION_TO_SERVER);

				Tracker.loadingPhase("ConnectingToTheGameServer", loadingStartTime);

				if (connectToDefinedServer)
				{
					Env.Put(DefaultKeySet.SKIP_ROOM_CHANGE, true);

					setLoadingStatus(connectingMsg);
					Logger.debug("join: " + Env.GetString(DefaultKeySet.GAME_SERVER) + ":" + Env.GetInt(DefaultKeySet.GAME_PORT));
					try
					{
						// After a disconnect during loading, the connection is put into reconnect
						// mode before it starts.
						sender = new nio.GSConnection(getMsgFactory());
						if (disconnectDuringLoading)
						{
							sender.startReconnecting();
						}
						sender.start();
					}
					catch (Exception e)
					{
						// Any failure to build or start the connection shows the no-server error
						// and ends the coroutine, so the listener and network monitor are never
						// created. The argument is whether this is a repeated Init.
						content.dialogs.gameerrors.DefaultErrorDialog.ShowNoServerError(envOld != null);
						Logger.error(e.Message);
						yield break;
					}

					if (disconnectDuringLoading)
					{
						// In reconnect mode, the coroutine waits frame by frame until the
						// connection is no longer busy. It ends without an error dialog if the
						// connection still failed.
						while (sender.IsBusy())
						{
							yield return null;
						}

						if (!sender.isConnected())
						{
							yield break;
						}
					}

					if (!sender.isConnected())
					{
						content.dialogs.gameerrors.DefaultErrorDialog.ShowNoServerError(envOld != null);
						yield break;
					}
				}
				else
				{
					// Waits for the room list request to complete before reading rooms.
					yield return parentBehaviour.StartCoroutine(roomListParser.RequestRoomList());

					List<RoomListParser.Room> rooms = roomListParser.rooms;
					RoomListParser.Room? savedRoom = GetSavedRoom();

					if (savedRoom.HasValue)
					{
						// The saved room goes to index 0 so it is tried first; it may also appear
						// again later in the list.
						rooms.Insert(0, savedRoom.Value);
					}

					setLoadingStatus(connectingMsg);

					bool senderStarted = false;
					// Caps attempts at five. With 3 listed rooms plus a saved room there are 4
					// tries; with 12 rooms there are 5. With no rooms the loop does nothing, and
					// the check after the loop shows the error.
					int tries = Math.Min(5, rooms.Count);
					for (int i = 0; i < tries; ++i)
					{
						RoomListParser.Room room = rooms[i];
						// Env is updated to the room being tried, so the debug log and a later
						// SaveUserData see this server and port.
						Env.Put(DefaultKeySet.GAME_SERVER, room.machine);
						Env.Put(DefaultKeySet.GAME_PORT, room.port);
						Logger.debug("join: " + room.machine + ":" + room.port);
						// The first successful start builds the connection. Later attempts reuse
						// it through startConnector instead of building a new one.
						if (!senderStarted)
						{
							try
							{
								sender = new nio.GSConnection(getMsgFactory());
								sender.start();
								senderStarted = true;
							}
							catch (Exception e)
							{
								// A failed start is torn down with its own errors ignored, so the
								// next attempt builds a fresh connection.
								try
								{
									sender.disconnect();
								}
								catch (Exception)
								{
								}
								senderStarted = false;
								Logger.error(e.Message);
							}
						}
						else
						{
							sender.startConnector();
						}
						if (sender.isConnected())
						{
							break;
						}
						// Failed attempts wait half a second and then show the attempt number;
						// after the first failure the status ends in "# 1". There is no wait after
						// the last try.
						if (i < tries - 1)
						{
							yield return new WaitForSeconds(0.5f);
							setLoadingStatus(connectingMsg + "# " + (i + 1));
						}
					}

					// sender stays null if no attempt ever built a connection.
					if (sender == null || !sender.isConnected())
					{
						content.dialogs.gameerrors.DefaultErrorDialog.ShowNoServerError(envOld != null);
						yield break;
					}
				}
			}
			else
			{
				// Fast connect path: start errors are only logged, and the login dialog is
				// requested whatever the outcome.
				try
				{
					sender = new nio.GSConnection(getMsgFactory());
					sender.start();
				}
				catch (Exception e)
				{
					Logger.error(e.Message);
				}

				Env.GetClient().listener.showLoginDialog();
			}

			// The listener exists only from here on. addMsg and addMsgFirst drop messages that
			// arrive earlier.
			listener = initListener();

			// One monitor per client, whose Run loop keeps going on parentBehaviour. It is resumed
			// on the normal path and suspended on fast connect.
			if (networkMonitor == null)
			{
				networkMonitor = new nio.NetworkMonitor();
				parentBehaviour.StartCoroutine(networkMonitor.Run());
			}
			if (envOld == null || envOld.getBoolean(DefaultKeySet.FAST_CONNECT, false, true) == false)
			{
				networkMonitor.Resume();
			}
			else
			{
				networkMonitor.Suspend(false);
			}
		}

		protected abstract ClientListener initListener();

		/// <summary>
		/// load init initConst method only once, to avoid restarting
		/// </summary>
		protected abstract void loadConst();

		/// <summary>
		/// Run by startLoading on the ResourceLoader object; it is expected to assign contentPane.
		/// </summary>
		protected abstract IEnumerator initGame();

		public void setSliderValue(int value)
		{
			// Maps the value onto the last 30 percent of the bar: 50 gives 70+15=85, and 33 gives
			// 79.9, truncated to 79.
			preloadPanel.SetValue((int)(70 + value * 0.3));
		}

		/// <summary>
		/// Sets status for loading - to be displayed below progressbar
		/// </summary>
		/// <param name="text"> status text </param>
		public void setLoadingStatus(string text)
		{
			// Does nothing while the preload panel does not exist yet.
			if (preloadPanel != null)
			{
				preloadPanel.SetStatus(text);
			}
		}

		public IEnumerator startLoading()
		{
			// Requires preloadPanel to be set, as it is after initImpl.
			preloadPanel.init();
			ShowScreen(ScreenType.PRELOAD);

			if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false))
			{
				UIUtils.initMoneyFormat();
			}

			if (softReboot == false)
			{
				// On a soft reboot, the smiles from the earlier load are reused, so an earlier
				// startLoading must have run initImages.
				initImages();
			}

			preloadPanel.SetValue(50);
			yield return null;

			softReboot = false;
			smiles.init();

			// initGame runs on the separate resource loader object, and this coroutine waits for
			// it to finish. The two lines after it dereference contentPane, so initGame must have
			// assigned it.
			MonoBehaviour ld = Env.GetClient().ResourceLoader;
			yield return ld.StartCoroutine(initGame());

			AddScreen(contentPane, ScreenType.CONTENT_PANE);
			contentPane.chat.startChecker();
		}

		/// <summary>
		/// The initialization of Transaction dialog </summary>
		/// @since 1.2 </param>
		private void initTransactionDialog()
		{
			// Only money mode sets anything. Both dialogs are created lazily and kept, and the
			// perks dialog is chosen when ENABLE_PERKS is set. Outside money mode the current
			// dialog is left unchanged and may be null.
			if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false))
			{
				if (transactionDialog == null)
				{
					transactionDialog = new content.dialogs.banking.TransactionDialog();
				}

				if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false))
				{
					if (perksDialog == null)
					{
						perksDialog = listener.createPerksDialog();
					}
					currentTransactionDialog = perksDialog;
				}
				else
				{
					currentTransactionDialog = transactionDialog;
				}
			}
		}

		/// <summary>
		/// Loads chat smiles and initializes the keyboards.
		/// </summary>
		private void initImages()
		{
			smiles = new SmilesBundle();
			// RES_SMILES is a comma-separated list of tokens. In each token, a final 'g' marks an
			// animated smile. The number is the text between '§' and the last character, and the
			// text before '§' is the sprite type. For "a§5g": ind=1, number "5", code "<5>", name
			// "05", type "a", animated. For "7p": ind=-1, number "7", type null.
			StringTokenizer t = new StringTokenizer(Env.GetString(DefaultKeySet.RES_SMILES), ",");
			while (t.hasMoreTokens())
			{
				string s = t.nextToken();
				bool has_animation = s[s.Length - 1] == 'g';
				int ind = s.IndexOf('§');
				string number = s.Substring(ind + 1, s.Length - 1 - ind - 1);
				string code = "<" + number + ">";
				if (number.Length == 1)
				{
					// Only the name is zero-padded; the chat code keeps the unpadded number.
					number = "0" + number;
				}
				string spriteType = null;
				if (ind > 0)
				{
					spriteType = s.Substring(0, ind);
				}
				smiles.addSmile(code, spriteType, number, has_animation);
			}

			// The keyboards are set up after the smiles bundle is filled.
			Plugins.KeyboardListener.Create();
			Plugins.SmileKeyboardPhone.GetInstance().Init();
		}


		/// <summary>
		/// Adds a message to send
		/// </summary>
		/// <param name="m"> message </param>
		public void addMsg(Msg m)
		{
			// Messages are dropped while the listener does not exist yet.
			if (listener != null)
			{
				listener.addMsg(m);
			}
		}

		public void addMsgFirst(Msg m)
		{
			if (listener != null)
			{
				listener.addMsgFirst(m);
			}
		}

		public virtual MsgFactory getMsgFactory()
		{
			// Every new GSConnection, in initImpl and Reconnect, gets its factory from here, so an
			// override changes the factory for all of them.
			return new nio.BasicPlayerMsgFactory();
		}


		public void disconnect()
		{
			sender.disconnect();
		}

		public void CloseApp()
		{
			Application.Quit();
		}

		public virtual void Logout()
		{
			// Order: clear cached Facebook avatars, flag the logout, wipe and persist the
			// credentials, show the login screen, then clean up the chat and queue the logout
			// message to the server.
			FacebookAvatarManager.Clear();

			Env.Put(DefaultKeySet.LOGOUTED, true);
			ResetUserData();

			ShowLoginScreen();

			Env.GetCollections().ClearActiveItems();
			this.contentPane.chat.leaveVipChat();
			this.contentPane.chat.RemovePrivateChannels();
			addMsg(new Msg(311));
		}

		public virtual void LogoutAction()
		{
			// Ignored while a reconnect is in progress.
			if (Env.IsReconnecting())
			{
				return;
			}

			Env.GetClient().contentPane.HideLandingScreen(true);

			// Guests get the personalize dialog with a logout close action. Other players get a
			// confirmation panel where Yes sends MUI_LOGOUT and No sends nothing.
			if (Env.GetMe().isGuest())
			{
				Env.GetClient().listener.guestEngine.showPersonalizeDialogIfNeeded(content.dialogs.guest.PersonalizeInfoDialog.CloseAction.Logout);
			}
			else
			{
				gui.OverlayPanel logoutPanel = new gui.OverlayPanel(Env.GetString(DefaultKeySet.LB_GAME_LOGOUT_WARNING_TITLE), Env.GetString(DefaultKeySet.LB_GAME_LOGOUT_WARNING_CONTENT), new string[]
				                                                    {
					                                                    Env.GetString(DefaultKeySet.LB_YES),
					                                                    Env.GetString(DefaultKeySet.LB_NO)
				                                                    }, new Msg[]
				                                                    {
					                                                    Protocol.MUI_LOGOUT,
					                                                    null
				                                                    }, 280, new int[]
				                                                    {
					                                                    1,
					                                                    0
				                                                    });
				logoutPanel.showPanel(false);
			}
		}

		/// <summary>
		/// Have to take the input from user and send it to the server.
		/// Sender will send message to serclive login
		/// </summary>
		public void login()
		{
			// The player's name is taken from USER before the login message is built from the same
			// Env values.
			Env.GetMe().Name = Env.GetString(DefaultKeySet.USER);
			CLogin msg = GetLoginMsg();

			// When the extended check is on, nothing is sent and the page script reports that
			// certification failed.
			if (Env.GetBoolean(DefaultKeySet.EXTENDED_LOGIN_CHECK, false) == false)
			{

				addMsg(msg);

				// Needs listener to be non-null here, unlike addMsg; an extra message is queued
				// when the player state is 0.
				if (listener.getPlayerState() == 0)
				{
					addMsg(new Msg(322));
				}
			}
			else
			{
				Env.InvokeLaterJSFunction("certificationFailed()");
			}
		}

		public CLogin GetLoginMsg(bool reloading = false)
		{
			// Built from the stored user, encrypted password and game_id, plus engine, OS and
			// screen details.
			CLogin msg = new CLogin(Env.GetString(DefaultKeySet.USER), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED), game_id);
			msg.clientVersion = "22.3.8-Build20161220-5967a";
			msg.javaVendor = "Unity Technologies";
			msg.javaVersion = Application.unityVersion;
			msg.osName = SystemInfo.operatingSystem;
			msg.osVersion = "unknown";
			msg.browser = "unknown";
			// Uses the current screen resolution, for example "1920x1080".
			msg.screenSize = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
			msg.roomTheme = -1;
			msg.elritecParam = Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);
			msg.elritecPostfix = Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty);

			// IS_FACEBOOK_USER defaults to true when unset. The publish info is a small JSON
			// object built by string concatenation around the stored token.
			if (Env.GetBoolean(DefaultKeySet.IS_FACEBOOK_USER, true))
			{
				msg.elritecPublishInfo = "{\"accessToken\": \"" + Env.GetString(DefaultKeySet.FACEBOOK_AUTH_TOKEN) + "\", \"network\" : \"facebook\"}";
			}

			msg.giftToken = Plugins.Facebook.FacebookConnector.Instance.GiftToken;

			msg.platform = Env.GetString(DefaultKeySet.GAME_PLATFORM);
			msg.language = Env.GetString(DefaultKeySet.GAME_LANGUAGE);
			// Tracking context, fingerprint and session ids let the server match this login to the
			// client's tracking events.
			msg.contextID = com.selmeren.client.data.tracking.aws.TrackerAWS.GetContextId();
			msg.appletInstanceFingerprint = com.selmeren.client.data.tracking.aws.TrackerAWS.GetFingerprint();
			msg.awsmaSessionId = com.selmeren.client.data.tracking.aws.TrackerAWS.GetSessionId();

			// For a reload, the login is forced. roomSwitch is true only when
			// RECONNECTING_AFTER_DISCONNECT is explicitly false, since it defaults to true.
			if (reloading)
			{
				msg.force = true;
				msg.roomSwitch = !Env.GetBoolean(DefaultKeySet.RECONNECTING_AFTER_DISCONNECT, true);
				msg.roomTheme = -1;
			}

			return msg;
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsTransactionWindowEnabled()
		{
			return false;
		}

		/// <summary>
		/// Returns the initialized perks dialog </summary>
		/// @return the perks dialog
		/// @since 1.2 </param>
		public content.dialogs.banking.PerksDialog getPerksDialog()
		{
			return perksDialog;
		}

		/// <summary>
		/// Returns the instance of transaction dialog </summary>
		/// @return the transaction dialog
		/// @since 1.2 </param>
		public content.dialogs.banking.ITransactionDialog getCurrentTransactionDialog()
		{
			// Runs the lazy setup on every call, so the choice follows the current MODE_MONEY and
			// ENABLE_PERKS values.
			initTransactionDialog();
			return currentTransactionDialog;
		}

		/// <summary>
		/// Changes the type of transaction dialog. Instated classical dialog with perks dialog.
		/// @since 1.2
		/// </summary>
		/// <param name="use"> use perks dialog or null </param>
		public void usePerksDialog(bool use)
		{
			// Overrides the dialog the setup chose. If perks were never created, choosing them
			// makes the current dialog null.
			initTransactionDialog();
			if (use)
			{
				currentTransactionDialog = perksDialog;
			}
			else
			{
				currentTransactionDialog = transactionDialog;
			}
		}

		public void Sleep(int millis)
		{
			// Each call restarts the one-shot timer with the new delay; IsSleeping stays true
			// until it expires.
			if (sleepTimer.isRunning())
			{
				sleepTimer.stop();
			}

			sleepTimer.setDelay(millis);
			sleepTimer.start();
		}

		public bool IsSleeping()
		{
			return sleepTimer.isRunning();
		}

		public void UpdateAvatar(BasicPlayer pl)
		{
			avatarManagerSquareSmall.ReplaceAvatar(pl);
		}

		public void facebookLogin()
		{
			Plugins.Facebook.FacebookConnector.Instance.RequestUserData();
		}

		public string getFacebookAuthToken()
		{
			// Null when Facebook has no user data or an empty access token.
			if (Plugins.Facebook.FacebookConnector.Instance.UserData != null && !string.IsNullOrEmpty(Plugins.Facebook.FacebookConnector.Instance.UserData.AccessToken))
			{
				return Plugins.Facebook.FacebookConnector.Instance.UserData.AccessToken;
			}

			return null;
		}

		public void showFBAskFriendsDialog()
		{
			// Only acts when the listener reports a Facebook session.
			if (listener.isFacebook())
			{
				Env.GetFacebookRequestsManager().showAskFriendsDialog();
			}
		}

		/// <summary>
		/// Removes all widgets from current view, create new GS connection and start it from current seconds.
		/// </summary>
		public void Reconnect(bool fast = false)
		{
			// The listener enters the reloading state, and the monitor limits its dialog to
			// reconnects while the connection is swapped. The old connection is closed with any
			// error ignored.
			listener.setStateReloading(fast);
			networkMonitor.setShowDialogOnlyOnReconnect(true);

			try
			{
				sender.disconnect();
			}
			catch
			{
				//ignored
			}
			Logger.debug(Env.GetString(DefaultKeySet.GAME_SERVER) + ":" + Env.GetInt(DefaultKeySet.GAME_PORT));
			// The new connection uses the server and port currently in Env, shown by the debug
			// line above, and starts in reconnect mode.
			sender = new nio.GSConnection(getMsgFactory());
			sender.startReconnecting();
			sender.start();
			// Once the connection has started, the monitor's dialog rule is restored and the
			// monitor resumed. Listener and sender are then linked both ways, so messages flow
			// over the new connection.
			networkMonitor.setShowDialogOnlyOnReconnect(false);
			networkMonitor.Resume();
			listener.SetSender(sender);
			sender.setListener(listener);
		}

		/// <summary>
		/// Disposes the wallet dialog.
		/// </summary>
		public virtual void Dispose()
		{
			// Only the wallet dialog is released here; the connection and monitor are released in
			// OnDestroy.
			if (walletDialog != null)
			{
				walletDialog.Dispose();
			}
		}

		/// <summary>
		/// Set once in the constructor; Init passes it to the tracker.
		/// </summary>
		public LayoutType LayoutType { get; private set; }

		public bool IsPortrait { get; private set; }

		public PreloadPanel PreloadPanel
		{
			get { return preloadPanel; }
		}

		public AvatarManagerSquare AvatarManagerSquare
		{
			get { return avatarManagerSquareSmall; }
		}

		/// <summary>
		/// Gets the client view
		/// </summary>
		/// <returns> client view </returns>
		public view.IClientView CreateView()
		{
			// Called from the constructor; always returns the phone view.
			return new view.ClientViewPhone();
		}

		public void ApplyAvatar(gui.ugui.AvatarImageSquare image, string name, int avatarVersion = -1)
		{
			// Nothing is done when the image already carries this name.
			if (image.name != name)
			{
				// Images up to 1.5 times the small square width use the shared small manager.
				// Larger ones download the normal-size square avatar on their own.
				if (image.rectTransform.sizeDelta.x <= DefaultKeySet.AvatarSize.SQUARE_SMALL_SIZE.getWidth() * 1.5)
				{
					avatarManagerSquareSmall.ApplyAvatar(image, name, avatarVersion);
				}
				else
				{
					Texture2D texture;
					// The image's existing texture is reused, or a 4x4 placeholder is attached.
					// The download then fills that same texture, so the image updates in place.
					if (image.texture != null)
					{
						texture = (Texture2D) image.texture;
					}
					else
					{
						texture = new Texture2D(4, 4, TextureFormat.ARGB32, false);
						image.texture = texture;
					}

					image.Init(name, null, texture, texture.width, 0, 0);
					Env.StartCoroutine(GetAvatarImageSquareNormalCoroutine(texture, name, avatarVersion));
				}
			}
		}

		public static string GetAvatarUrlPath(string name, DefaultKeySet.AvatarSize size, int avatarVersion = -1)
		{
			// The square or VIP photo template is chosen by the size's shape; the platform, size
			// and lowercased name are filled in.
			string url = Env.GetURL(Env.GetString(size.isSquare() ? DefaultKeySet.SQUARE_PHOTO_URL : DefaultKeySet.VIP_FOTOS_PATH)).Replace("<selmeren_platform>",
				Env.GetString(DefaultKeySet.SELMEREN_PLATFORM));
			url = url.Replace("<size>", size.toString());
			url = url.Replace("<name>", name.ToLower());
			// With no version given, the highest version known from the table seat or the buddy
			// list is used. Versions 2 and 5 give 5, and two unknown players give -1.
			if (avatarVersion < 0)
			{
				BasicPlayer seat = Env.GetPlayer(name);
				BasicPlayer buddy = Env.GetBuddy(name);

				avatarVersion = Math.Max(seat != null ? seat.getAvatarVersion() : -1, buddy != null ? buddy.getAvatarVersion() : -1);
			}

			// Without any version, a date query is added so the URL changes daily; otherwise
			// "?avatarVersion=3" for version 3.
			if (avatarVersion < 0)
			{
				url += "?date=" + DateTime.Now.ToString("ddMMyyyy");
			}
			else
			{
				url = url + "?avatarVersion=" + avatarVersion;
			}
			// Relative URLs are prefixed with the mobile base URL and a slash.
			if (!url.StartsWith("http://") && !url.StartsWith("https://"))
			{
				url = Env.GetString(DefaultKeySet.MOBILE_BASE_URL) + "/" + url;
			}
			return url;
		}

		private IEnumerator GetAvatarImageSquareNormalCoroutine(Texture2D texture, string name, int avatarVersion = -1)
		{
			string path = GetAvatarUrlPath(name, DefaultKeySet.AvatarSize.SQUARE_NORMAL_SIZE, avatarVersion);

			WWW www = new WWW(path);
			yield return www;
			// On success the image is loaded straight into the shared texture. An 8x8 result is
			// logged as a broken image, but the texture keeps it.
			if (string.IsNullOrEmpty(www.error))
			{
				www.LoadImageIntoTexture(texture);
				if (texture.width == 8 && texture.height == 8)
				{
					Logger.warn("Failed to download avatar icon '" + name + "'. Path = " + path + ", error: broken image");
				}
			}
			else
			{
				Logger.warn("Failed to download avatar icon '" + name + "'. Path = " + path + ", error: " + www.error);
			}
			www.Dispose();
		}

		/// <summary>
		/// Applies specified icon to player, if its icon was changed.
		/// </summary>
		public void ApplySpecIcon(string playerName, gui.ugui.SpecIconImage iconImage)
		{
			// Table seats are checked before buddies; with no match, the icon is hidden.
			BasicPlayer pl = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);
			if (pl != null)
			{
				pl.ApplyIcon(iconImage);
			}
			else
			{
				iconImage.SetVisible(false);
			}
		}

		public int GetPlayerLevel(string playerName)
		{
			BasicPlayer pl = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);

			if (pl != null)
			{
				return pl.getLevel();
			}

			// Unknown players are reported as level 1.
			return 1;
		}

		public bool IsStarted()
		{
			// Always true.
			return true;
		}

		// работы с view

		/// <summary>
		/// Shows client screen, that hides all other one, except components on top.
		/// If screen is already shown, it removes hiding.
		/// </summary>
		/// <param name="type"> type of client screen </param>
		public void ShowScreen(ScreenType type)
		{
			view.ShowScreen(type);
		}

		public bool IsContentPaneVisible()
		{
			return view.IsScreenVisible(ScreenType.CONTENT_PANE);
		}

		public void RemoveGameContentPane()
		{
			// Hides the game header if a content pane exists, returns to the preload screen and
			// hides its progress bar.
			if (Env.GetClient().contentPane != null)
			{
				Env.GetClient().contentPane.header.Hide();
			}
			ShowScreen(ScreenType.PRELOAD);
			Env.GetClient().PreloadPanel.SetProgressbarVisible(false);
		}

		public string getParameter(string key)
		{
			return Configuration.getParameter(key);
		}

		/// <summary>
		/// Service method for update of UI state after build update
		/// </summary>
		public virtual void Update()
		{
			// Per frame order: view, content pane with the frame delta, listener work, timers,
			// then pending log lines.
			view.Update();

			if (contentPane != null)
			{
				contentPane.Update(Time.deltaTime);
			}

			if (listener != null)
			{
				listener.run();
			}

			TimerManager.update();

			Logger.printLogLines();
		}

		/// <summary>
		/// Update UI processes that should work after customer_components.
		/// </summary>
		public virtual void LateUpdate()
		{
			// Runs the view's late-frame work after all Update calls.
			view.LateUpdate();
		}

		public virtual void OnDestroy()
		{
			// Each part is shut down only if it was created; afterwards all timers are stopped.
			if (sender != null)
			{
				sender.OnDestroy();
			}
			if (networkMonitor != null)
			{
				networkMonitor.OnDestroy();
			}
			if (contentPane != null)
			{
				contentPane.OnDestroy();
			}
			TimerManager.stopAllTimers(true);
		}

		/// <returns> value of contentFolder </returns>
		public string GetContentFolder()
		{
			return this.contentFolder;
		}

		/// <summary>
		/// Save player's name and password
		/// </summary>
		public void SaveUserData()
		{
			// Persists credentials, room and the Facebook flag, which defaults to true when unset.
			// PlayerPrefs.Save writes them out immediately.
			PlayerPrefs.SetString("User", Env.GetString(DefaultKeySet.USER));
			PlayerPrefs.SetString("Pass", Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED));
			PlayerPrefs.SetString("server", Env.GetString(DefaultKeySet.GAME_SERVER));
			PlayerPrefs.SetInt("port", Env.GetInt(DefaultKeySet.GAME_PORT));
			PlayerPrefs.SetInt("isFacebook", Env.GetBoolean(DefaultKeySet.IS_FACEBOOK_USER, true) ? 1 : 0);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Sets the room keys without calling PlayerPrefs.Save itself.
		/// </summary>
		public void SaveRoomInPrefs(string server, int port)
		{
			PlayerPrefs.SetString("server", server);
			PlayerPrefs.SetInt("port", port);
		}

		/// <summary>
		/// Load player's name and password
		/// </summary>
		public void LoadUserData()
		{
			// A missing isFacebook key reads as 0, giving false. Empty stored values leave Env
			// unchanged.
			Env.Put(DefaultKeySet.IS_FACEBOOK_USER, PlayerPrefs.GetInt("isFacebook") == 1);
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("User")))
			{
				Env.Put(DefaultKeySet.USER, PlayerPrefs.GetString("User"));
			}
			// The "Pass" key wins; "PassEncrypted" is only read when "Pass" is empty.
			if (!string.IsNullOrEmpty(PlayerPrefs.GetString("Pass")))
			{
				Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, PlayerPrefs.GetString("Pass"));
			}
			else if (!string.IsNullOrEmpty(PlayerPrefs.GetString("PassEncrypted")))
			{
				Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, PlayerPrefs.GetString("PassEncrypted"));
			}
		}

		/// <summary>
		/// Remove player's name, password and saved log in option
		/// </summary>
		public void ResetUserData()
		{
			// A Facebook user's session is closed and the token cleared before the credentials are
			// emptied. SaveUserData then persists the empty values.
			if (Env.GetBoolean(DefaultKeySet.IS_FACEBOOK_USER, true))
			{
				Plugins.Facebook.FacebookConnector.Instance.CloseSession();
				Env.Put(DefaultKeySet.IS_FACEBOOK_USER, false);
				Env.Put(DefaultKeySet.FACEBOOK_AUTH_TOKEN, string.Empty);
			}

			Env.Put(DefaultKeySet.USER, string.Empty);
			Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, string.Empty);
			SaveUserData();
		}

		public void ResetServerData()
		{
			// Afterwards, GetSavedRoom returns null and NeedToShowRoomlist returns true.
			PlayerPrefs.SetString("server", string.Empty);
			PlayerPrefs.SetInt("port", 0);
		}

		public RoomListParser.Room? GetSavedRoom()
		{
			string ip = PlayerPrefs.GetString("server");
			int port = PlayerPrefs.GetInt("port");
			// Both parts are required: a stored server with port 0, as left by ResetServerData,
			// yields null.
			if ((!string.IsNullOrEmpty(ip)) && (port > 0))
			{
				return new RoomListParser.Room(ip, port);
			}
			return null;
		}

		public bool NeedToShowRoomlist()
		{
			// Exactly the opposite of the condition GetSavedRoom uses.
			return (string.IsNullOrEmpty(PlayerPrefs.GetString("server")) || PlayerPrefs.GetInt("port") <= 0);
		}

		public void showRoomList(string authToken)
		{
			// Asks the listener for a suggested room.
			listener.GetSuggestedRoom();
		}

		public void ShowLoginScreen()
		{
			content.dialogs.guest.LoginScreen.ShowScreen(content.dialogs.guest.LoginScreen.ScreenMode.SignIn);
		}

		public static string GetPlatform()
		{
			return "gpinternational";
		}

		public void FpsToggle()
		{
			// FindObjectsOfTypeAll also finds inactive objects, so the first FPS display can be
			// toggled back on.
			UnityEngine.Object[] results = Resources.FindObjectsOfTypeAll(typeof(FPSDisplay));
			if (results.Length > 0)
			{
				FPSDisplay fpsComponent = (FPSDisplay) results[0];
				fpsComponent.gameObject.SetActive(!fpsComponent.gameObject.activeSelf);
			}
		}

		/// <summary>
		/// Load specified image and set it pixels into 'texture'.
		/// Also execute 'runAfterLoad' action with local loaded image size.
		/// </summary>
		public IEnumerator LoadImageWWW(string name, Texture2D texture, Action<int, int> runAfterLoad = null)
		{
			string path = Env.GetURL(DefaultKeySet.IMAGE_BASE_URL) + "/" + name;
			if (!path.StartsWith("http://") && !path.StartsWith("https://"))
			{
				path = "http://" + path;
			}

			WWW www = new WWW(path);
			yield return www;

			Texture2D loadedImageTexture = null;

			if (string.IsNullOrEmpty(www.error))
			{
				loadedImageTexture = www.texture;
			}

			// Failed downloads, and 8x8 results treated as broken, are logged and leave the target
			// texture untouched.
			if (loadedImageTexture == null || (loadedImageTexture.width == 8 && loadedImageTexture.height == 8))
			{
				Logger.info("Failed to download image '" + name + "', error: " + www.error);
			}
			else
			{
				// Scales by the atlas multiplier when it differs from 1. With 0.5, a 200x100 image
				// becomes 100x50.
				float scaleMultiplier = ScreenUtils.GetAtlasMultiplier();
				bool useScaleMultiplier = Math.Abs(scaleMultiplier - 1f) > 0;
				loadedImageTexture = UIUtils.ScaleTexture(loadedImageTexture,
					useScaleMultiplier ? (int) (loadedImageTexture.width * scaleMultiplier) : loadedImageTexture.width,
					useScaleMultiplier ? (int) (loadedImageTexture.height * scaleMultiplier) : loadedImageTexture.height);
				// Texture rows start at the bottom, so y = height - imageHeight puts the image in
				// the top-left corner. The target is expected to be at least this big.
				texture.SetPixels(0, texture.height - loadedImageTexture.height, loadedImageTexture.width, loadedImageTexture.height, loadedImageTexture.GetPixels());
				texture.Apply();
			}

			// The callback gets the scaled size, or 8x8 for a broken image, and -1,-1 only when
			// nothing was downloaded. The temporary texture is destroyed afterwards.
			if (loadedImageTexture != null)
			{
				if (runAfterLoad != null)
				{
					runAfterLoad(loadedImageTexture.width, loadedImageTexture.height);
				}
				UnityEngine.Object.Destroy(loadedImageTexture);
			}
			else
			{
				if (runAfterLoad != null)
				{
					runAfterLoad(-1, -1);
				}
			}
			www.Dispose();
		}

		public UnityEngine.MonoBehaviour ResourceLoader
		{
			get
			{
				// Created on first use. A destroyed object compares equal to null in Unity, so it
				// is rebuilt; every access reactivates it.
				if (resourceLoader == null)
				{
					GameObject go = new GameObject("ResourceLoader");
					resourceLoader = go.AddComponent<ResourceLoaderBehaviour>();
				}
				resourceLoader.gameObject.SetActive(true);
				return resourceLoader;
			}
		}

		/// <summary>
		/// Empty behaviour that only hosts resource loading coroutines.
		/// </summary>
		private sealed class ResourceLoaderBehaviour : UnityEngine.MonoBehaviour
		{
		}

		public void createGuest(string name)
		{
			// The name is stored as USER before the guest creation request is queued.
			Env.Put(DefaultKeySet.USER, name);
			Env.GetClient().addMsg(new nio.cmd.CCreateGuest(name, 0));
		}

		public void ShowWalletDialog(bool outOfMoney = false, bool onTop = false, WalletDialog.dialogs dialog = WalletDialog.dialogs.COINS)
		{
			// Requires walletDialog to exist, as RecreateWalletDialog creates it. The out-of-coins
			// event takes precedence over the membership event.
			walletDialog.SetOutOfMoney(outOfMoney);
			walletDialog.Show(onTop, dialog);

			if (outOfMoney)
			{
				com.selmeren.client.data.tracking.aws.TrackerAWS.ShopEvent(Evt.OUT_OF_COINS, walletDialog.GetCurrentTabForTracker());
			}
			else if (dialog == WalletDialog.dialogs.MEMBERSHIP)
			{
				com.selmeren.client.data.tracking.aws.TrackerAWS.ShopEvent(Evt.NO_MEMBER, walletDialog.GetCurrentTabForTracker());
			}
		}

		public WalletDialog GetWalletDialog()
		{
			return walletDialog;
		}

		public void RecreateWalletDialog()
		{
			if (walletDialog != null)
			{
				walletDialog.Dispose();
			}
			// Any previous dialog is disposed before it is replaced.
			walletDialog = new WalletDialog();
		}

		public void HideActiveInfoPopup()
		{
			walletDialog.hideActiveInfoPopup();
		}

		/// <summary>
		/// Appends the client technology and device type to the in-game parameters.
		/// </summary>
		public void InitElritecParam()
		{
			string deviceType = global::ScreenUtils.IsTablet() ? "tablet" : "phone";
			string device = "editor";

			// Always ends up "amazon" or "android", depending on the platform check.
			device = Application.platform.IsAmazon() ? "amazon" : "android";

			string elritec_param = Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);

			// Appends on every call. With "a=1" on an Amazon tablet the result is
			// "a=1&clientTechnology=unity&deviceType=tablet&device=amazon".
			elritec_param += "&clientTechnology=unity&deviceType=" + deviceType + "&device=" + device;


			Env.Put(DefaultKeySet.ELRITEC_PARAM, elritec_param);
		}

		/// <summary>
		/// Passes the frame rate limit to the parent behaviour.
		/// </summary>
		public void SetFps(int fps)
		{
			((ClientBehaviour) parentBehaviour).SetFps(fps);
		}
	}

}
