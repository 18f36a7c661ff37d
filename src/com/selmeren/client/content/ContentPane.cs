/*
 * Builds and drives the client's main content area: a tree of ScreenPanel containers (root, main,
 * lobby, game) in which screens are registered by type and through which they are shown. It also
 * holds the shared tables, chat, user tooltip, header and landing screen. The constructor creates
 * everything in a fixed order and calls virtual factory methods, so subclasses choose the concrete
 * room screen, header, buddy table, landing screen and shop. setScreen and showScreen route a
 * ScreenType2 to the container that owns its kind, and showScreen opens every parent level first.
 * postLoadingActions runs the follow-up steps after loading, while the view keeps a second, flat
 * screen registry keyed by ContentPane.ScreenType.
 */
using System;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.client.content.dialogs.gameitem;
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.content.notify;
using com.selmeren.client.content.notify.view;
using com.selmeren.client.content.screens;
using com.selmeren.client.content.screens.achievs;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.content.screens.main.lobby.home;
using com.selmeren.client.content.screens.main.lobby.home.energy;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.content.screens.market;
using com.selmeren.client.content.screens.settings;
using com.selmeren.client.content.screens.statistics;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.room;
using com.selmeren.client.data.tracking;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.list;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.phone;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content
{
	public abstract class ContentPane : SimplePresenter<ContentPaneView>
	{

		 
		public Sprite background;

		public TopBar header;

		protected PlayerTable playerTable;

		protected BuddyTable buddyTable;

		public chat.Chat chat;

        public screens.adminchat.AdminChat adminChat;

        public chat.HybridChat hybridChat;
		
		
		
		protected ScreenPanel screens;

		protected ScreenPanel mainScreen;

		protected ScreenPanel gameScreen;

		protected ScreenPanel lobbyScreen;

		public HomeScreen homeScreen;

		public HomeScreenEnergy homeScreenEnergy;

		public RoomScreen roomScreen;

		protected readonly UserStatisticsScreen userStatsScreen;

		public readonly UserAchievsScreen achievsScreen;

		public readonly MarketPlaceScreen marketPlaceScreen;

		protected SettingsScreen settingsScreen;

		protected AbstractLandingScreen landingScreen;

		public GameResultScreen gameResultScreen;

		protected GameItemShop gameItemShopScreen;

		/// <summary>
		/// Starts true; setOmniscientHere changes it and passes the same value on to the buddy
		/// table.
		/// </summary>
		protected bool omniscientHere = true;

		protected BasicUserTooltip userTooltip;

		/// <summary>
		/// While true, the ScreenType2 overload of showScreen refuses every switch and returns
		/// false; nothing in this class sets it.
		/// </summary>
		protected bool screenLocked = false;
		
		/// <summary>
		/// When set, postLoadingActions opens the home or room lobby screen as one of its last
		/// steps.
		/// </summary>
		public static bool useNewContentPaneHierarchy;
		
		/// <summary>
		/// Decides whether the header is shown after construction and shown again after reloading.
		/// </summary>
		private bool showTopBar;
		
		public ContentPane(bool enableGameChat, bool showTopBar, bool enableRecentOpponetList = true)
		{

			this.showTopBar = showTopBar;

            Client client = Env.GetClient();
            
            // createBackground is virtual and runs inside the base constructor, before any
            // subclass constructor body, so an override cannot rely on fields that its own
            // constructor sets; the base returns null.
            background = createBackground();

            View.SetBackground(background);
            
            // These setSliderValue calls are spread between the construction steps with rising
            // values; keep them in step if the steps are reordered.
            client.setSliderValue(53);
			client.setSliderValue(58);
			client.setSliderValue(71);
			client.setSliderValue(73);

			// Root container: every other container and screen hangs below it, so it must exist
			// before the first setScreen call.
			screens = ScreenPanel.Create(ScreenType2.MAIN, "screens");

			GetView<ContentPaneView>().rectTransform.AddChildAndReset(screens.RectTransform, 
				AnchorVertical.Stretch, AnchorHorizontal.Stretch);

			// setScreen routes by type to a container that must already exist, so mainScreen is
			// registered in the root first and only then can lobbyScreen and gameScreen be
			// registered in mainScreen.
			mainScreen = ScreenPanel.Create(MainScreenType.LOBBY,"mainScreen");
			setScreen(mainScreen, ScreenType2.MAIN);

			lobbyScreen = ScreenPanel.Create(LobbyScreenType.ROOM, "lobbyScreen");
			// Unity's GraphicRaycaster requires a Canvas, so GetComponent<Canvas> below finds one;
			// a sortingOrder of 2000 draws the lobby above canvases with a lower order.
			lobbyScreen.gameObject.AddComponent<GraphicRaycaster>();
			Canvas canvasLobby = lobbyScreen.gameObject.GetComponent<Canvas>();
			canvasLobby.sortingOrder = 2000;
			lobbyScreen.gameObject.AddComponent<com.selmeren.client.gui.scripts.OverrideSortingBugFixer>();
			setScreen(lobbyScreen, MainScreenType.LOBBY);

			gameScreen = ScreenPanel.Create(GameScreenType.GAME, "gameScreen");
			setScreen(gameScreen, MainScreenType.GAME);
			// Does nothing in the base; subclasses can register a results screen here because
			// gameScreen now exists.
			initGameResults();
			client.setSliderValue(74);

			// createGameTable assigns roomScreen, which the next line registers as the lobby's
			// ROOM screen, so these two lines must stay in this order.
			createGameTable();
			setScreen(roomScreen, LobbyScreenType.ROOM);
			client.setSliderValue(77);

			achievsScreen = new UserAchievsScreen();
			client.setSliderValue(86);

			userStatsScreen = createUserStatsPanel();
			client.setSliderValue(88);

			marketPlaceScreen = new MarketPlaceScreen();
			client.setSliderValue(88);

			settingsScreen = new SettingsScreen();
			client.setSliderValue(90);

			client.setSliderValue(92);

			playerTable = new PlayerTable();

			chat = new chat.Chat();
			userTooltip = createUserTooltip();
			landingScreen = CreateRoomList();
			gameItemShopScreen = CreateGameItemShop();

			Env.GetClient().setSliderValue(94);

			Env.GetClient().setSliderValue(95);
			buddyTable = CreateBuddyTable();

			// The header is created after buddyTable because both are wired to the friend-request
			// event below.
			header = CreateHeader();

			if (showTopBar)
			{
				header.Show(true);
			}
			else
			{
				header.Hide();
			}

			Env.GetClient().setSliderValue(97);

			// Every change in the friend-request count reaches both the main menu notifier and the
			// header; MainMenu.Instance must already exist when this constructor runs.
			buddyTable.OnNumOfFriendRequests += MainMenu.Instance.updateRequestNotifier;
			buddyTable.OnNumOfFriendRequests += header.OnNumOfFriendRequests;
		}
		
		/// <summary>
		/// Factory hook called once from the constructor; subclasses can return a derived table.
		/// </summary>
		public virtual BuddyTable CreateBuddyTable()
		{
			return new BuddyTable();
		}
		
		protected virtual void createGameTable()
		{
			// ENABLE_ROOM_THEME, taken as false when unset, picks the energy room screen;
			// otherwise the money room screen is built.
			if (Env.GetBoolean((object)DefaultKeySet.ENABLE_ROOM_THEME, false))
			{
				roomScreen = new RoomScreenEnergy();
			}
			else
			{
				roomScreen = RoomScreenMoney.Create();
			}
		}
		
		public virtual void initGameResults()
		{
		}

		protected virtual GameResultScreen createGameResults()
		{
			return new GameResultScreen();
		}
			
		protected virtual Sprite createBackground()
		{
			return null;
		}
		
		protected virtual BasicUserTooltip createUserTooltip()
		{
			return new BasicUserTooltip();
		}

		protected UserStatisticsScreen createUserStatsPanel()
		{
			UserStatisticsScreen us = new UserStatisticsScreen();
			return us;
		}
		
		/// <summary>
		/// Registers a screen's RectTransform in the container for its kind of type: game, lobby
		/// and main-screen types each go to their own panel, anything else goes to the root. A
		/// RectTransformPanel supplies its transform directly; any other view must be a
		/// MonoBehaviour with a RectTransform. The checks run in this order, so the first matching
		/// kind wins.
		/// </summary>
		public virtual void setScreen(IView c, ScreenType2 type)
		{
			RectTransform rt;
			
			var panel = c as RectTransformPanel;
			if (panel != null)
			{
				rt = panel.RectTransform;
			}
			else
			{
				rt = (c as MonoBehaviour).GetComponent<RectTransform>();
			}
			
			if (type is GameScreenType)
			{
				gameScreen.setScreen(rt, type);
			}
			else if (type is LobbyScreenType)
			{
				lobbyScreen.setScreen(rt, type);
			}
			else if (type is MainScreenType)
			{
				mainScreen.setScreen(rt, type);
			}
			else
			{
				screens.setScreen(rt, type);
			}
		}
		
		/// <summary>
		/// Opens the type in its container after recursively opening each parent level, and reports
		/// whether any level changed. Example: with the lobby visible, showing GameScreenType.GAME
		/// first calls showScreen(MainScreenType.GAME), which shows MAIN in the root and GAME in
		/// mainScreen. If gameScreen already showed GAME, its show returns false, but the result is
		/// still true. Each level that changed logs and calls screenChanged for its own type.
		/// </summary>
		public virtual bool showScreen(ScreenType2 type)
		{
			if (screenLocked) {
				return false;
			}

			bool showed;

			if (type is GameScreenType) { 
				showed = showScreen(MainScreenType.GAME);
				// show is placed before the || so it always runs, even when a parent level already
				// changed.
				showed = gameScreen.show(type) || showed;
			} else if (type is LobbyScreenType) {
				showed = showScreen(MainScreenType.LOBBY);
				showed = lobbyScreen.show(type) || showed;
			} else if (type is MainScreenType) {
				showed = showScreen(ScreenType2.MAIN);
				showed = mainScreen.show(type) || showed;
			} else {
				showed = screens.show(type);
			}

			if (showed) {
				com.selmeren.util.Logger.debug("showScreen: " + type);
				screenChanged(type);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// True only when every level above also shows the matching parent, so a game screen hidden
		/// behind the lobby reports false even if gameScreen still has it selected.
		/// </summary>
		public bool isScreenVisible(ScreenType2 type)
		{
			if (type is GameScreenType)
			{
				return screens.getVisibleScreenType() == ScreenType2.MAIN && mainScreen.getVisibleScreenType() == MainScreenType.GAME && gameScreen.getVisibleScreenType() == type;
			}
				
			if (type is LobbyScreenType)
			{
				return screens.getVisibleScreenType() == ScreenType2.MAIN && mainScreen.getVisibleScreenType() == MainScreenType.LOBBY && lobbyScreen.getVisibleScreenType() == type;
			}
				
			if (type is MainScreenType)
			{
				return screens.getVisibleScreenType() == ScreenType2.MAIN && mainScreen.getVisibleScreenType() == type;
			}
			
			return screens.getVisibleScreenType() == type;
		}
		
		public virtual void setGamePanelScreenSoftVisible(bool visible)
		{
			mainScreen.setScreenSoftVisible(visible, MainScreenType.GAME);
		}
		
		/// <summary>
		/// Looks up the room by the GAME_PORT setting and falls back to the LB_CURRENT_ROOM_NAME
		/// setting when no room is found or the room has no name.
		/// </summary>
		public string getRoomName()
		{
			Room room = Env.GetRoomList().getRoom(Env.GetInt((object)DefaultKeySet.GAME_PORT));
			if (room == null || room.name == null)
			{
				return Env.GetString(DefaultKeySet.LB_CURRENT_ROOM_NAME);
			}
			return room.name;
		}

		public void setOmniscientHere(bool omniscientHere)
		{
			this.omniscientHere = omniscientHere;
			buddyTable.SetOmniscientIsHere(omniscientHere);
		}

		/// <summary>
		/// Binds the tables to the client's player and buddy lists and syncs the room screen;
		/// deinitTables undoes all three.
		/// </summary>
		public virtual void initTables()
		{
			playerTable.synch(Env.GetPlayerList());
			buddyTable.synch(Env.GetBuddiesList()); 
			roomScreen.synch(); 
		}
		
		public virtual void deinitTables()
		{
			playerTable.desynch();
			buddyTable.desynch();
			roomScreen.desynch();
		}
		
		/// <summary>
		/// Runs when loading ends, with reconnecting true on a reconnect. The wallet dialog and
		/// guest engine are created only if missing, so repeated calls reuse them, and the guest
		/// follow-up runs only for guests who are not reconnecting. Then pending transactions,
		/// gifts, the saved status message and new buddies are handled, a lobby screen may be
		/// opened, and the header and home screen get their own follow-up.
		/// </summary>
		public virtual void postLoadingActions(bool reconnecting)
		{
			if (Env.GetClient().walletDialog == null) {
				Env.GetClient().walletDialog = new WalletDialog();
			}

			TransactionsManager.handleTransactionQueue();

			if (Env.GetMe().isGuest())
			{
				if (Env.GetClient().listener.guestEngine == null)
				{
					Env.GetClient().listener.guestEngine = new com.selmeren.client.content.dialogs.guest.GuestEngine();
				}
				
				if (!reconnecting)
				{
					Env.GetClient().listener.guestEngine.postLoadingActions();
				}
			}

			InitFacebookManager();
			
			string status = Env.GetString(DefaultKeySet.USER_CFG_PERSONAL_STATUS_MSG);
			
			// An empty or missing status posts nothing.
			if (!string.IsNullOrEmpty(status)) {
				Env.GetClient().addMsg(new Msg.Str(305, status));
			}

			showNewBuddies();
			chat.postLoadingActions();
			
			if (useNewContentPaneHierarchy)
			{
				// SHOW_HOME_SCREEN_BY_DEFAULT, taken as false when unset, picks HOME over ROOM.
				showScreen(Env.GetBoolean(DefaultKeySet.SHOW_HOME_SCREEN_BY_DEFAULT, false) ? LobbyScreenType.HOME : LobbyScreenType.ROOM);
			}

			header.PostLoadingActions();

			// homeScreen is never assigned in this class, so this step runs only when a subclass
			// sets it.
			if (homeScreen != null)
			{
				homeScreen.PostLoadingActions();
			}
		}
		
		public virtual void postReloadingActions()
		{
			header.PostReloadingActions();

			// Shows the header again only when it was enabled at construction; this method never
			// hides it.
			if (showTopBar)
			{
				header.Show(false);
			}
			
			if (homeScreen != null)
			{
				homeScreen.PostReloadingActions();
			}
		}

		/// <summary>
		/// Posts one AddBuddyNotify per player returned by getNewBuddies; an empty result posts
		/// nothing.
		/// </summary>
		public void showNewBuddies()
		{
			foreach (BasicPlayer b in Env.GetBuddiesList().getNewBuddies())
			{
				Env.ShowNotify(new AddBuddyNotify(b));
			}
		}
		
		/// <summary>
		/// Registers the create-game, player-settings and waiting-for-players screens in
		/// gameScreen. When the client has no create-game or waiting view yet, a new empty
		/// RectTransformPanel is registered under that type instead, so both types always have a
		/// screen. Player settings are registered only when present.
		/// </summary>
		public void setGameScreens()
		{
			if (Env.GetClient().cgd == null) {
				setScreen(GameObjectUtils.CreateWithComponent<RectTransformPanel>(null), GameScreenType.CREATE_GAME);
			} else {
				setScreen(Env.GetClient().cgd.getView(), GameScreenType.CREATE_GAME);
			}

			if (Env.GetClient().playerSettings != null)
				setScreen(Env.GetClient().playerSettings, GameScreenType.PLAYER_SETTINGS);

			if (Env.GetClient().wfps == null) {
				setScreen(GameObjectUtils.CreateWithComponent<RectTransformPanel>(null), GameScreenType.WAITING_FOR_PLAYERS);
			} else {
				setScreen(Env.GetClient().wfps.getView(), GameScreenType.WAITING_FOR_PLAYERS);
			}
		}
		
		/// <summary>
		/// Shows the shared user tooltip for the player; no separate statistics screen is opened.
		/// </summary>
		public void showStatistics(BasicPlayer player)
		{
			userTooltip.setItem(player);
			userTooltip.show();
		}

		/// <summary>
		/// The player's badges are shown in the player's profile.
		/// </summary>
		public void showAchievs(BasicPlayer player)
		{
			showStatistics(player);
		}

		/// <summary>
		/// Tells the name and the description of the achievement; an unknown one shows nothing.
		/// </summary>
		public void showAchiev(int aid)
		{
			var achievements = Env.GetAchievements();
			if (achievements.getAchiev(aid) == null)
			{
				return;
			}
			new gui.OverlayPanel(achievements.getAchievName(aid), achievements.getAchievDesc(aid), 260).showPanel(false);
		}

		public void showUserTooltip(int x, int y, BasicPlayer player)
		{
			showUserTooltip(x, y, player, false);
		}
		
		/// <summary>
		/// Looks the name up in the player list first and the buddy list second; if both miss,
		/// player is null and the final overload shows nothing.
		/// </summary>
		public void showUserTooltip(int x, int y, String name, bool right, bool mouseClick)
		{
			BasicPlayer player = (BasicPlayer)Env.GetPlayer(name) ?? Env.GetBuddy(name);
			showUserTooltip(x, y, player, right, mouseClick);
		}
	
		public void showUserTooltip(int x, int y, int uid, bool right, bool mouseClick)
		{
			BasicPlayer player = (BasicPlayer)Env.GetPlayer(uid) ?? Env.GetBuddy(uid);
			showUserTooltip(x, y, player, right, mouseClick);
		}
	
		/// <summary>
		/// With SHOW_USER_TOOLTIP_ONLY_ON_CLICK unset or false, every call shows the tooltip; with
		/// it true, only calls with mouseClick true do, so hover calls are dropped.
		/// </summary>
		public void showUserTooltip(int x, int y, BasicPlayer player, bool right, bool mouseClick)
		{
			if (mouseClick && Env.GetBoolean(DefaultKeySet.SHOW_USER_TOOLTIP_ONLY_ON_CLICK, false) ||
				!Env.GetBoolean(DefaultKeySet.SHOW_USER_TOOLTIP_ONLY_ON_CLICK, false))
			{
				showUserTooltip(x, y, player, right);
			}
		}
		
		public void showUserTooltip(BasicPlayer player)
		{
			showUserTooltip(0, 0, player, false);
		}
	
		/// <summary>
		/// A null player shows nothing. The tooltip is shown when setItem returns true or when it
		/// is not yet showing; if setItem returns false while the tooltip is already open, the call
		/// does nothing.
		/// </summary>
		public void showUserTooltip(int x, int y, BasicPlayer player, bool right)
		{
			if (player != null) {
				if (userTooltip.setItem(player) || !userTooltip.isShowing())
				{
					showUserTooltipImpl(x, y, player, right);
				}
			}
		}
		
		/// <summary>
		/// The base ignores the position and side; overrides receive them to place the tooltip.
		/// </summary>
		protected virtual void showUserTooltipImpl(int x, int y, BasicPlayer player, bool right)
		{
			userTooltip.show();
		}
		
		/// <summary>
		/// Loads the player into the single shared tooltip without showing it, and returns the same
		/// instance that every showUserTooltip overload uses.
		/// </summary>
		public BasicUserTooltip GetUserTooltip(BasicPlayer player)
		{
			userTooltip.setItem(player);
			
			return userTooltip;
		}
		
		public void hideUserTooltip()
		{
			if (userTooltip.isShowing())
			{
				userTooltip.hide();
			}
		}
		
		/// <summary>
		/// Called by showScreen for each level that changed. The tutorial hint is visible only
		/// while the reported type is GameScreenType.GAME. Of the listed types, only CREATE_GAME
		/// does more: it sends a lobby tracking event.
		/// </summary>
		public virtual void screenChanged(ScreenType2 type)
		{
			if (Env.GetClient().listener.tutorialHint != null)
			{
				Env.GetClient().listener.tutorialHint.setVisible(type == GameScreenType.GAME);
			}

			if (type == ScreenType2.MAIN)
			{
			}
			else if (type == MainScreenType.GAME
				|| type == ScreenType2.ACHIEV
				|| type == ScreenType2.STATISTICS
				|| type == ScreenType2.MARKET
				|| type == LobbyScreenType.HOME
				|| type == LobbyScreenType.ROOM
				|| type == ScreenType2.SETTINGS
				|| type == GameScreenType.CREATE_GAME)
			{
				if (type == GameScreenType.CREATE_GAME)
				{
					Tracker.lobby("NEW_GAME", "OPEN");
				}
			}
		}
		
		/// <summary>
		/// gsid is not used in this base version.
		/// </summary>
		public virtual void showGameChat(bool isPlayer, int gsid = -1)
		{
			chat.showGameRoom(isPlayer);
		}
		
		public virtual void hideGameChat()
		{
			chat.hideGameRoom();
		}
		
		/// <summary>
		/// Shows the game screen in both registries, the view's flat one and the ScreenPanel tree.
		/// The landing flag is cleared before the landing screen is shown, so the landing screen
		/// appears once each time the flag is set.
		/// </summary>
		public virtual void showGamePanel()
		{
			showScreen(ContentPane.ScreenType.GAME);
			showScreen(GameScreenType.GAME);
			if (Env.GetBoolean(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, false))
			{
				Env.Put(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, false);
				ShowLandingScreen();
			}
		}
		
		public void hideGamePanel()
		{
		}
		
		public void setGameScreen(IView view)
		{
			addScreen(view, ContentPane.ScreenType.GAME);
		}
		
		/// <summary>
		/// The flat registry keyed by ContentPane.ScreenType lives in the view, apart from the
		/// ScreenPanel tree that setScreen uses; view must be a MonoBehaviour.
		/// </summary>
		public void addScreen(IView view, ContentPane.ScreenType type)
		{
			View.AddScreen(((MonoBehaviour)view).GetComponent<RectTransform>(), type);
		}
		
		public void showScreen(ContentPane.ScreenType type)
		{
			View.ShowScreen(type);
		}

		/// <summary>
		/// The screen added under the type, or null.
		/// </summary>
		public RectTransform getScreen(ContentPane.ScreenType type)
		{
			return View.GetScreen(type);
		}

		public void removeScreen(ContentPane.ScreenType type)
		{
			View.RemoveScreen(type);
		}
		
		public ContentPane.ScreenType getVisibleScreenType()
		{
		  	return null;
		}
		
		/// <summary>
		/// Returns the deepest visible type: the root's type when it is not MAIN, else
		/// lobbyScreen's type when mainScreen shows LOBBY, else gameScreen's type for any other
		/// mainScreen state.
		/// </summary>
		public ScreenType2 getVisibleScreenType2()
		{
			ScreenType2 screenType = screens.getVisibleScreenType();
			if (screenType == ScreenType2.MAIN)
			{
				if (mainScreen.getVisibleScreenType() == MainScreenType.LOBBY)
				{
					return lobbyScreen.getVisibleScreenType();
				}
				return gameScreen.getVisibleScreenType();
			}
			
			return screenType;
		}

		public void showMainScreen()
		{
		}

		public void showGameList()
		{
		}
		
		public virtual void Update(float dt)
		{
		}
		
		public void hideSeparatorsInPlayersList()
		{
			playerTable.hideSeparators();
		}

		/// <summary>
		/// Facebook users flagged as new (NEW_USER is taken as true when unset) and all
		/// non-Facebook users get showGiftsIfNeeded(false); only returning Facebook users get the
		/// gift-requests dialog instead.
		/// </summary>
		public void InitFacebookManager()
		{
			if (Env.GetClient().listener.isFacebook())
			{
				if (Env.GetBoolean(DefaultKeySet.NEW_USER, true))
				{
					Env.GetClient().listener.showGiftsIfNeeded(false);
				}
				else 
				{
					Env.GetFacebookRequestsManager().showGiftRequestsDialog(true);
				}
			}
			else
			{
				Env.GetClient().listener.showGiftsIfNeeded(false);
			}
		}

		/// <summary>
		/// Needs a non-null landing screen, which exists only when a subclass overrides
		/// CreateRoomList.
		/// </summary>
		public virtual void EnableFacebookGifts(bool value)
		{ 
			landingScreen.EnableFbGifts(value);
		}
		
		/// <summary>
		/// Lets the notify set itself up first, then adds its phone view's game object to this
		/// pane's view; removeNotify only calls removeNotify on the notify.
		/// </summary>
		public void addNotidy(Notify notify)
		{
			notify.addNotify();
			View.AddNotify(notify.GetView<NotifyViewPhone>().gameObject);
		}
	
		public void removeNotify(Notify notify)
		{
			notify.removeNotify();
		}

		public void setSavingsBalance(long value)
		{
			userTooltip.SetSavingsBalance(value);
		}
		
		public void PlayerRemovedNotify(BasicPlayer player)
		{
			userTooltip.PlayerRemovedNotify(player);
		}

		public virtual void SynchBuddyTable()
		{
			buddyTable.synch(Env.GetBuddiesList());
		}

		public void DesynchBuddyTable()
		{
			buddyTable.desynch();
		}

		public void SetUserData(CSetUserData data)
		{
		}

		public virtual void HideLandingScreen(bool reopen = true)
		{
			if (landingScreen != null)
			{
				landingScreen.Hide();
			}
		}

		public virtual void ShowLandingScreen()
		{
			if (landingScreen != null)
			{
				landingScreen.Show();
			}
		}

		public AbstractLandingScreen GetLandingScreen()
		{
			return landingScreen;
		}

		/// <summary>
		/// Needs a non-null landing screen, unlike ShowLandingScreen and HideLandingScreen, which
		/// check for null.
		/// </summary>
		public virtual bool IsLandingScreenVisible()
		{
			return GetLandingScreen().IsVisible();
		}

		/// <summary>
		/// The base has no landing screen, so landingScreen stays null unless a subclass overrides
		/// this.
		/// </summary>
		protected virtual AbstractLandingScreen CreateRoomList()
		{
			return null;
		}

		public BuddyTable BuddyTable
		{
			get
			{
				return buddyTable;
			}
		}

		public PlayerTable PlayerTable
		{
			get
			{
				return playerTable;
			}
		}
		
		protected virtual TopBar CreateHeader()
		{
			return new TopBar(null);
		}

		public void OnDestroy()
		{
			chat.OnDestroy();
		}
		
		protected virtual GameItemShop CreateGameItemShop()
		{
			return new GameItemShop();
		}
		
		public virtual GameItemShop showGameItemShop(GameItem.Type type = GameItem.Type.NULL)
		{
			return null;
		}

		/// <summary>
		/// Reuses the single shop created at construction and returns it after showing it; the
		/// virtual one-argument overload returns null in the base.
		/// </summary>
		public GameItemShop showGameItemShop(string title, GameItem.Type type, string iconPrefix, int size = 8)
		{
			gameItemShopScreen.show(title, type, iconPrefix, size);

			return gameItemShopScreen;
		}

		public virtual void ShowChatPanel()
		{
		}
		
		public void enableAdminChat()
		{
		}

		public void disableAdminChat()
		{
		}

		[System.Serializable]
		public sealed class ScreenType : JavaEnum
		{
			public static ContentPane.ScreenType MAIN;
			public static ContentPane.ScreenType ACHIEV;
			public static ContentPane.ScreenType STATISTICS;
			public static ContentPane.ScreenType MARKET;
			public static ContentPane.ScreenType GAME;
			public static ContentPane.ScreenType BANK_OFFLINE;
			public static ContentPane.ScreenType SETTINGS;
			public static ContentPane.ScreenType GAME_RESULTS;
			public static ContentPane.ScreenType HOME;

			private ScreenType(string str, int i) : base(str, i)
			{
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Maps a name to its static instance through __Enum, whose members mirror the
			/// instances one to one. Adding a screen type needs a static field, an __Enum member, a
			/// case here and a line in the static constructor.
			/// </summary>
			public static ContentPane.ScreenType valueOf(string name)
			{
				switch (JavaHelper.StringToEnum<__Enum>(name))
				{
					case __Enum.MAIN:
						return MAIN;
					case __Enum.ACHIEV:
						return ACHIEV;
					case __Enum.STATISTICS:
						return STATISTICS;
					case __Enum.MARKET:
						return MARKET;
					case __Enum.GAME:
						return GAME;
					case __Enum.BANK_OFFLINE:
						return BANK_OFFLINE;
					case __Enum.SETTINGS:
						return SETTINGS;
					case __Enum.GAME_RESULTS:
						return GAME_RESULTS;
                    case __Enum.HOME:
	                    return HOME;
					default:
						return null;
				}
			}
			
			[System.Serializable]
			public enum __Enum
			{
				MAIN,
				ACHIEV,
				STATISTICS,
				MARKET,
				GAME,
				BANK_OFFLINE,
				SETTINGS,
				GAME_RESULTS,
				HOME
			}
			
			/// <summary>
			/// Ordinals run from 0 to 8 in declaration order and match the order of the __Enum
			/// members.
			/// </summary>
			static ScreenType()
			{
				MAIN = new ContentPane.ScreenType("MAIN", 0);
				ACHIEV = new ContentPane.ScreenType("ACHIEV", 1);
				STATISTICS = new ContentPane.ScreenType("STATISTICS", 2);
				MARKET = new ContentPane.ScreenType("MARKET", 3);
				GAME = new ContentPane.ScreenType("GAME", 4);
				BANK_OFFLINE = new ContentPane.ScreenType("BANK_OFFLINE", 5);
				SETTINGS = new ContentPane.ScreenType("SETTINGS", 6);
				GAME_RESULTS = new ContentPane.ScreenType("GAME_RESULTS", 7);
				HOME = new ContentPane.ScreenType("HOME", 8);
			}
		}

	}

}
