/*
 * Acts as the client's central message handler: server and UI messages are queued by addMsg, taken
 * in batches by run and passed through processMessage to the State object registered for the
 * current stateId, which calls back into the handler methods here. Those handlers keep the player,
 * buddy, suspect and game lists held by Env in step with the server, open overlay dialogs, and
 * track ignore, silence, gift, post-result and long-game data. setState swaps the active State and
 * tidies screens and dialogs for the new one. Room changes, reloads and logouts clear lists,
 * timers and tweens, wait briefly for a logout reply, then reconnect or reinitialise the parent
 * client. Subclasses add game-specific moves and rounds through the abstract methods and empty
 * virtual hooks.
 */
namespace com.selmeren.client
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Message = com.selmeren.client.nio.Message;
	using Protocol = com.selmeren.client.nio.Protocol;
	using State = com.selmeren.client.state.State;
	using IWebEvent = com.selmeren.client.data.IWebEvent;
	using MainScreenType = com.selmeren.client.content.screens.main.MainScreenType;
	using GameScreenType = com.selmeren.client.content.screens.main.game.GameScreenType;
	using JoinOfferDialog = com.selmeren.client.content.dialogs.JoinOfferDialog;
	using GuestEngine = com.selmeren.client.content.dialogs.guest.GuestEngine;
	using GameFinishedAnimation = com.selmeren.client.content.screens.main.game.gameresult.GameFinishedAnimation;
	using Room = com.selmeren.client.data.room.Room;

	using com.selmeren.client.content;
	using com.selmeren.client.content.dialogs;
	using com.selmeren.client.content.screens;
	using com.selmeren.client.data;
	using com.selmeren.client.data.game;
	using com.selmeren.client.data.list;
	using com.selmeren.client.data.player;
	using com.selmeren.client.gui;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.client.nio.cmd;
	using com.selmeren.client.state;
	using com.selmeren.client.tutorial;
	using com.selmeren.nio;
	using com.selmeren.util;
	using com.selmeren.util.support;

	/// <summary>
	/// Implements ItemListener so that a change to a watched item makes itemChanged recompute the
	/// seat offset and the rotated seat names.
	/// </summary>
	public abstract class ClientListener : ItemListener
	{
		/// <summary>
		/// Set true by logoutWait and cleared by logoutNotify; the wait loop ends as soon as this
		/// goes false.
		/// </summary>
		private bool logoutWaiting = false;

		/// <summary>
		/// Lets a running logoutWait end before its 4.3 second limit, so a room change or reload
		/// moves on as soon as the logout reply arrives.
		/// </summary>
		public void logoutNotify()
		{
			logoutWaiting = false;
		}

		/// <summary>
		/// Filled from protocol tables by addToProtocol; printMessage reads it only in debug mode
		/// to put a message name before each log line. 200 is only the starting capacity.
		/// </summary>
		public readonly System.Collections.Generic.Dictionary<int, string> msgNames = new System.Collections.Generic.Dictionary<int, string>(200);

		/// <summary>
		/// Built by installDefaults. setState reads it with the indexer, so any id passed to
		/// setState needs an entry here or a KeyNotFoundException is thrown.
		/// </summary>
		protected internal System.Collections.Generic.Dictionary<int, State> stateMap;
		/// <summary>
		/// Handler for the current stateId; processMessage passes every dequeued message to it.
		/// </summary>
		protected internal State state;
		/// <summary>
		/// idle timer
		/// </summary>
		private int idle = 0;
		/// <summary>
		/// the names on the seats, 0 is always here be the board
		/// </summary>
		public string[] names;

		/// <summary>
		/// the current active seat
		/// </summary>
		protected internal int playerPos = 0;

		/// <summary>
		/// Taken from SShutdownIn.time. setButtons only enables create and practice while this is
		/// above 5, and room changes and reloads skip the logout message when it equals 1. It
		/// starts at 60 so those checks pass before any shutdown notice.
		/// </summary>
		public int shutdownIn = 60;

		/// <summary>
		/// used to get current silence information.
		/// banid, command
		/// </summary>
		public System.Collections.Generic.Dictionary<int, SSilenced2> silence = new System.Collections.Generic.Dictionary<int, SSilenced2>();

		/// <summary>
		/// Stamped in milliseconds when loadGamePanel finishes loading the game panel.
		/// </summary>
		private long startTime = 0L;

		/// <summary>
		/// Personal status saved when the idle check switches the player to status 5, and sent back
		/// to the server on the next activity; -1 until that first happens.
		/// </summary>
		private int oldPStatus = -1;

		/// <summary>
		/// Offer dialogs opened by joinOffer; removeJoinOffer drops one by ID and
		/// removeAllJoinOffers hides and drops them all.
		/// </summary>
		public readonly System.Collections.Generic.List<com.selmeren.client.content.dialogs.JoinOfferDialog> joinOffers = new System.Collections.Generic.List<com.selmeren.client.content.dialogs.JoinOfferDialog>();
		/// <summary>
		/// Approval panels opened by doMakeApproval. Each panel's ID is the uid of the player
		/// asking, which removeJoinRequests matches against.
		/// </summary>
		private readonly System.Collections.Generic.List<OverlayPanel> joinRequests = new System.Collections.Generic.List<OverlayPanel>();

		/// <summary>
		/// Maps a lower-cased player name to its ignore attribute bits. Every read and write is
		/// done under lock on this dictionary, and the same lower-cased key is applied to players
		/// and buddies as they are added.
		/// </summary>
		public readonly System.Collections.Generic.Dictionary<string, int?> ignoredUsers = new System.Collections.Generic.Dictionary<string, int?>();

		/// <summary>
		/// Mirrors the state field; getPlayerState returns it and setState changes both together.
		/// </summary>
		protected internal int stateId = 0;
		/// <summary>
		/// True only while status 5 was set by the idle check; the next activity message then
		/// restores oldPStatus and clears it.
		/// </summary>
		private bool isAFK = false;

		/// <summary>
		/// filled out if the SAddGame message for this players game is recieved </summary>
		private int thisGameID = -1;

		/// <summary>
		/// FIFO shared by the producers (addMsg, addMsgFirst) and run; every access locks the list
		/// itself. Room changes and reconnects clear it so stale messages are dropped.
		/// </summary>
		private readonly System.Collections.Generic.LinkedList<Msg> queueMsg;

		/// <summary>
		/// Owning client; the constructor registers this listener on it, and its sleep and start
		/// flags gate run and WaitForClientStart.
		/// </summary>
		private readonly Client parent;
		/// <summary>
		/// Connection used to send; taken from the parent in the constructor and replaceable
		/// through SetSender.
		/// </summary>
		protected internal com.selmeren.client.nio.GSConnection sender;

		public com.selmeren.client.content.ContentPane contentPane;

		/// <summary>
		/// Round results by round id, filled by postRoundResult and consumed by showPostResult or
		/// closePostResult.
		/// </summary>
		private System.Collections.Generic.Dictionary<long, SRoundResult> postResultMap = new System.Collections.Generic.Dictionary<long, SRoundResult>();
		/// <summary>
		/// Bit mask of bt flags last passed to setButtons while not loading;
		/// setButtons(getButtons()) re-applies it after shutdownIn changes.
		/// </summary>
		private int buttons = 0;
		/// <summary>
		/// the player is timed out. </summary>
		public OverlayPanel timedOut;

		/// <summary>
		/// the invite dialog is visible </summary>
		public OverlayPanel inviting;
		/// <summary>
		/// Panel hidden on several state changes and by joinFailed; those paths hide it but keep
		/// the reference.
		/// </summary>
		public OverlayPanel waitApproval;
		/// <summary>
		/// Non-null while the leave confirmation is open, which stops showLeaveDialog from opening
		/// a second one; doContinue and setState clear it.
		/// </summary>
		protected internal OverlayPanel leaveDialog;

		public ResultDialog resultDialog;

		/// <summary>
		/// Fast-forwarded and dropped by setState when the player returns to STATE_GAME_FREE.
		/// </summary>
		protected GameFinishedAnimation gameFinishedAnimation;

		public System.Collections.Generic.List<Msg> invitedPlayers;

		public bool initChallengeDialog = false;
		/// <summary>
		/// Read by setState on entering STATE_GAME_FREE; when true it starts roomScreen.playNow
		/// once and is reset.
		/// </summary>
		private bool playNow = false;

		/// <summary>
		/// At most one hint overlay at a time: showTutorialHint hides the old one before creating a
		/// new one, and STATE_GAME_FREE hides and clears it.
		/// </summary>
		protected internal TutorialHintOverlay tutorialHint;

		/// <summary>
		/// tracks running tutorial </summary>
		protected AbstractTutorialEngine tutorial;

		/// <summary>
		/// Set by SwitchRoomCoroutine; postReloadingActions then calls the JavaScript
		/// ingameRoomSwitch function with the new port.
		/// </summary>
		private bool needToInformWebAboutRoomSwitch = false;

		/// <summary>
		/// Pending gifts merged by rememberGifts and handed out once by showGiftsIfNeeded, which
		/// clears the field first.
		/// </summary>
		private SGifts gifts = null;

		/// <summary>
		/// When set, postLoadingActions passes this script to Env.InvokeLaterJSFunction after
		/// loading.
		/// </summary>
		private string successRegistrationJavaScript = null;

		/// <summary>
		/// Stored by personalRoundResult for subclasses to read; not consumed in this class.
		/// </summary>
		protected SPersonalRoundResultMsg personalRoundResultMsg = null;

		/// <summary>
		/// new users codes
		/// </summary>
		public GuestEngine guestEngine = null;

		/// <summary>
		/// Screen shown when showPostResult was last called, captured before the result is
		/// displayed and read back through getPrePostResultScreenType.
		/// </summary>
		protected com.selmeren.client.content.screens.ScreenType2 prePostResultScreenType = null;

		/// <summary>
		/// At most one connection-problem screen: showing a new one hides the old, hiding nulls it,
		/// and kickVote is forwarded only while it is set.
		/// </summary>
		internal com.selmeren.client.content.screens.main.game.game.ConnectionProblemScreen dialog;

		public abstract void gameStarted(string gameType);

		public abstract void newRound(Msg m);

		public abstract void oppMakeMove(Msg m);

		public abstract void youMakeMove(Msg m);

		public abstract void oppMove(Msg m);

		public abstract void snoopMove(Msg m);

		public abstract void snoopOk(Msg m);

		/// <summary>
		/// Order matters: the protocol names and the player count come first, the local player gets
		/// id -1 before any server data, and installDefaults runs before setState because setState
		/// looks the id up in stateMap. The queue is created before sender.setListener so messages
		/// arriving from the connection always find a list to land in.
		/// </summary>
		protected ClientListener(Client parent, int maxCount)
		{
			this.addToProtocol(com.selmeren.client.nio.Protocol.consts);
			this.parent = parent;
			Env.MAX_COUNT_PLAYERS = maxCount;
			parent.listener = this;
			// createPlayer is virtual, so a subclass override runs here before the subclass
			// constructor body has run.
			Env.INSTANCE.setMe(this.createPlayer(-1));
			this.installDefaults();
			this.setState(State.STATE_LOADING);
			this.sender = parent.sender;
			this.queueMsg = new LinkedList<Msg>();
			this.sender.setListener(this);
			this.guestEngine = new GuestEngine();
		}

		// button bit mask

		// uses an cmdcreate game message
		protected static int btCreate = 1;
		// uses a cmddistributorstart game message
		protected static int btPractice = 2;
		// uses cmdsupbprivateinvite message
		protected static int btInvite = 4;
		/// <summary>
		/// Each flag is a separate power of two, so they are combined with | and tested with &amp;;
		/// setButtons itself only looks at btCreate and btPractice.
		/// </summary>
		protected static int btJoin = 8;
		protected static int btSnoop = 16;
		protected static int btLeave = 32;
		protected static int btDeSnoop = 64;
		protected static int btOk = 128;
		protected static int btClose = 256;
		protected static int btPlSnoop = 512;
		protected static int btReplace = 1024;

		// user actions for UICanvas + button state
		public static int btFree = btCreate | btJoin | btSnoop | btOk | btPlSnoop | btReplace;

		/// <summary>
		/// Uses the player's own seat in their game as the offset, except while snooping or free,
		/// or with no game, where the offset is 0; the names are then rotated with it.
		/// </summary>
		public void itemChanged(Item item)
		{
			BasicGame mygame = Env.GetMyGame();
			if (mygame != null && this.getPlayerState() != State.STATE_GAME_SNOOPING && this.getPlayerState() != State.STATE_GAME_FREE)
			{
				this.playerPos = mygame.getPlayerPos(Env.GetMe().getId());
			}
			else
			{
				this.playerPos = 0;
			}
			this.updatePlayersNames();
		}

		/// <summary>
		/// Rotates the seat names so index 0 is the local seat. With MAX_COUNT_PLAYERS 4 and
		/// playerPos 2, names[0..3] get seats 2, 3, 0 and 1. names must already be allocated by
		/// initData and have at least MAX_COUNT_PLAYERS slots.
		/// </summary>
		protected virtual void updatePlayersNames()
		{
			BasicGame mygame = Env.GetMyGame();
			if (mygame != null)
			{
				for (int i = 0; i < Env.MAX_COUNT_PLAYERS; i++)
				{
					int pos = (i + this.playerPos) % Env.MAX_COUNT_PLAYERS;
					this.names[i] = mygame.getPlayerName(pos);
				}
			}
		}

		/// <summary>
		/// Handles at most 15 messages per call and does nothing while the parent is sleeping. Each
		/// message is taken off the queue under the lock but processed outside it, so producers can
		/// keep adding while a handler runs. An exception from one message is logged and the loop
		/// goes on with the next.
		/// </summary>
		public void run()
		{
			if (parent.IsSleeping())
			{
				return;
			}
			Msg msg = null;
			for (int i = 0; i < 15; i++)
			{
				try
				{
					int queueSize;
					lock (queueMsg)
					{
						if (queueMsg.Count == 0)
						{
							break;
						}
						else if (queueMsg.Count != 0)
						{
							msg = queueMsg.First.Value;
							queueMsg.RemoveFirst();
						}
						// Count left after the removal; used only as the zero-padded prefix of the
						// debug log line.
						queueSize = queueMsg.Count;
					}
					if (msg != null)
					{
						processMessage(msg, queueSize);
						// After a message with id 999 or 317, or once the parent has started
						// sleeping, the batch stops and the rest of the queue waits for the next
						// run call.
						if (msg.getId() == 999 || msg.getId() == 317)
						{
							break;
						}
						if (parent.IsSleeping())
						{
							break;
						}
					}
				}
				catch (System.Exception e)
				{
					Logger.warn(e, "[ClientListener.run] ");
				}
			}
		}

		/// <summary>
		/// Registers one State instance per state id. It is virtual so subclasses can swap in their
		/// own states; setStateReloading later replaces the STATE_RELOADING entry.
		/// </summary>
		protected virtual void installDefaults()
		{
			this.stateMap = new System.Collections.Generic.Dictionary<int, State>();
			this.stateMap[State.STATE_LOADING] = new BasicStateLoading();
			this.stateMap[State.STATE_RELOADING] = new BasicStateReloading();
			this.stateMap[State.STATE_GAME_FREE] = new BasicStateFree();
			this.stateMap[State.STATE_GAME_ENTRANCE] = new BasicStateGameEntrance();
			this.stateMap[State.STATE_GAME_ROUND_START] = new BasicStateGameRoundStart();
			this.stateMap[State.STATE_GAME_ROUND_END] = new BasicStateGameRoundEnd();
			this.stateMap[State.STATE_GAME_YOU_MOVE] = new BasicStateGameYouMove();
			this.stateMap[State.STATE_GAME_OPP_MOVE] = new BasicStateGameOppMove();
			this.stateMap[State.STATE_GAME_SNOOPING] = new BasicStateSnooping();
			this.stateMap[State.STATE_GAME_PRACTICE] = new BasicStatePractising();
			this.stateMap[State.STATE_NO_BANK] = new BasicStateNoBank();
			this.stateMap[State.STATE_GAME_TUTORIAL] = new BasicStateTutorial();
			this.stateMap[State.STATE_GAME_QUEUEING] = new BasicStateGameQueue(null);
		}

		/// <summary>
		/// Expects rows of [id, name]; column 0 goes through Convert.ToInt32 and column 1 is cast
		/// to string, and a repeated id overwrites the earlier name.
		/// </summary>
		protected void addToProtocol(object[,] array)
		{
			for (int i = 0; i < array.GetLength(0); i++)
			{
				this.msgNames[System.Convert.ToInt32(array[i, 0])] = (string)array[i, 1];
			}
		}

		public int getPlayerState()
		{
			return this.stateId;
		}

		/// <param name="msg"> is the message that comes from... </param>
		public void addMsg(Msg msg)
		{
			// Null messages are dropped. PulseAll wakes any thread waiting on the queue's monitor
			// after the message is appended.
			if (msg != null)
			{
				lock (queueMsg)
				{
					queueMsg.AddLast(msg);
					System.Threading.Monitor.PulseAll(queueMsg);
				}
			}
		}

		public void addMsgFirst(Msg msg)
		{
			// Puts the message at the head, so the next run call handles it before anything
			// already queued.
			if (msg != null)
			{
				lock (queueMsg)
				{
					queueMsg.AddFirst(msg);
					System.Threading.Monitor.PulseAll(queueMsg);
				}
			}
		}

		public virtual void showTimedOutDialog(string name)
		{
			// Any earlier timeout dialog is closed first so only one is ever shown; its two
			// buttons send MC_WAIT or MC_CLAIM_WIN.
			hideTimeOutDialog();
			timedOut = new OverlayPanel(Env.GetString("LB_TIME_OUT"), UIUtils.insert(Env.GetString("LB_OPP_TIMEDOUT"), name), new string[] {Env.GetString("LB_WAIT"), Env.GetString("LB_WIN")}, new Msg[] {Protocol.MC_WAIT, Protocol.MC_CLAIM_WIN}, 260, null, null);
			timedOut.showPanel(false);
		}

		protected virtual void initData()
		{
			// Called from loadGamePanel after the parent has loaded. names is sized from
			// MAX_COUNT_PLAYERS as it stands at this moment.
			contentPane = parent.contentPane;

			names = new string[Env.MAX_COUNT_PLAYERS];

			this.tutorial = createTutorial();
		}

		public virtual void joinStopped()
		{
		}

		public virtual void robotReplaced()
		{
		}

		public virtual void continuePractising()
		{
		}

		public virtual void practising()
		{
		}

		public virtual void youMovePractising(com.selmeren.client.nio.Message m)
		{
		}

		public virtual IEnumerator loadGamePanel(System.Action runAfter)
		{
			// Waits for the parent's loading coroutine, sets up data and the start time, yields
			// one more frame, then runs the callback.
			yield return Env.GetClient().ResourceLoader.StartCoroutine(parent.startLoading());
			initData();
			startTime = JavaSystem.currentTimeMillis();
			yield return null;
			runAfter();
		}

		protected virtual BasicPlayer createPlayer(int id)
		{
			return new BasicPlayer(id);
		}

		protected virtual BasicPlayer createBuddy(string name)
		{
			return new BasicPlayer(name);
		}

		protected internal virtual bool isPrintable(int msgid)
		{
			return true;
		}

		private string printMessage(Msg m)
		{
			// In debug mode the log line starts with the message name from msgNames; otherwise
			// only the message's own text is used.
			if (Env.GetBoolean(DefaultKeySet.DEBUG, false))
			{
				return CollectionsExtensions.Get(msgNames, (int)m.getId()) + " " + m.toString(new StringBuilder(128));
			}
			return m.toString(new StringBuilder(128));
		}

		public virtual void setButtons(int buttons)
		{
			// Ignored while loading. Create and practice are enabled only when their bit is set
			// and shutdownIn is above 5: with buttons 9 (btCreate|btJoin) and shutdownIn 60,
			// create is enabled and practice is not.
			if (this.getPlayerState() != State.STATE_LOADING)
			{
				this.buttons = buttons;
				parent.contentPane.roomScreen.canCreateNewGame((buttons & btCreate) != 0 && this.shutdownIn > 5);
				parent.contentPane.roomScreen.canStartPractice((buttons & btPractice) != 0 && this.shutdownIn > 5);
			}
		}

		protected internal virtual void setPlayerData(BasicPlayer player, SAddPlayer m)
		{
			// Copies every field of the SAddPlayer message onto the player; showcase is set with
			// its second argument true.
			player.set(m.name, m.status, m.rating, m.balance, m.vip, m.admin, m.employee, m.svip, m.icon, m.guest, m.game, m.exp);
			player.setStatusMsg(m.personalStatusMsg);
			player.setShowcase(m.showcase, true);
			player.setAvatarVersion(m.avatarVersion);
		}

		protected internal virtual void enableVipOptions()
		{
			this.contentPane.chat.joinVipChat();
		}

		protected internal void enableAdminOptions()
		{
		}

		public void setPlayerList(SPlayerList playerList)
		{
			// Adds each listed player through addPlayer, so entries already known are skipped.
			foreach (SAddPlayer m in playerList.players)
			{
				this.addPlayer(m);
			}
		}

		public void addPlayer(SAddPlayer m)
		{
			int p = m.uid;
			// A uid already in the player list is ignored, so a repeated add message changes
			// nothing. For the local player the existing Env.GetMe object is filled in instead of
			// a new one.
			if (Env.GetPlayer(p) == null)
			{
				BasicPlayer player;
				if (p == Env.GetMe().getId())
				{
					player = Env.GetMe();
				}
				else
				{
					player = createPlayer(p);
				}
				this.setPlayerData(player, m);

				// Only the local player gets VIP or admin options, the birthday sound when the
				// icon name is "pie" in any case, and a reset of the parent's cgd.
				if (player == Env.GetMe())
				{
					if (player.isVip() || player.isAdmin())
					{
						enableVipOptions();
					}
					if (player.isAdmin())
					{
						enableAdminOptions();
					}
					if (player.getIconName().Equals("pie", System.StringComparison.OrdinalIgnoreCase))
					{
						Env.GetAudioSystem().play(DefaultKeySet.SF_PLAYERS_OWN_BIRTHDAY, 1f, -1, 1, false, 3);
					}

					if (parent.cgd != null)
					{
						parent.cgd.reset();
					}
				}
				else
				{
					// Other players pick up any stored ignore bits by their lower-cased name
					// before they go into the list.
					lock (ignoredUsers)
					{
						if (ignoredUsers.ContainsKey(player.Name.ToLower()))
						{
							player.setIgnoring(ignoredUsers[player.Name.ToLower()].Value);
						}
					}
				}
				// The player is listed before the addPlayerNotify hook runs, so subclasses can
				// find them through Env.
				Env.GetPlayerList().add(player);
				addPlayerNotify(player);
			}
		}

		protected internal virtual void addPlayerNotify(BasicPlayer player)
		{
		}

		public int getButtons()
		{
			return this.buttons;
		}

		public void sendMsg(Msg m)
		{
			this.sender.sendMsg(m);
		}

		public virtual void updateBuddy(SUpdateBuddy m)
		{
			// The same update is applied separately to the buddy entry and the suspect entry for
			// the id; either or both may be absent.
			BasicPlayer player = Env.GetBuddy(m.buddyId);
			if (player != null)
			{
				// The online sound plays only when the buddy changes from offline to online and
				// has not yet had an update.
				if (m.online && !player.isOnline() && !player.isBuddyUpdated())
				{
					Env.GetAudioSystem().play(DefaultKeySet.SF_BUDDY_ONLINE, 1f, -1, 1, false, 3);
				}
				player.set(m.name, m.altName, m.online, m.vip, m.specIcon, m.serverID, m.room, m.admin, m.employee, m.rating, m.experience, m.status, m.statusMsg, m.showcase, m.inetAddress, m.onlineSince, m.port, m.avatarVersion);
			}
			player = Env.GetSuspect(m.buddyId);
			if (player != null)
			{
				player.set(m.name, m.altName, m.online, m.vip, m.specIcon, m.serverID, m.room, m.admin, m.employee, m.rating, m.experience, m.status, m.statusMsg, m.showcase, m.inetAddress, m.onlineSince, m.port, m.avatarVersion);
			}
		}

		public void doAddBuddy(SAddBuddy m, bool suppressNotify = false)
		{
			// A new buddy is created, given its id and attributes, matched to the ignore table,
			// and the lobby entry with the same name has its status message refreshed and a change
			// fired.
			BasicPlayer player = Env.GetBuddy(m.uid);
			if (player == null)
			{
				player = createBuddy(m.name);
				player.setId(m.uid);
				player.setBuddyAttributes(m.attributes);
				Env.GetBuddiesList().add(player);
				lock (ignoredUsers)
				{
					if (ignoredUsers.ContainsKey(player.Name.ToLower()))
					{
						player.setIgnoring(ignoredUsers[player.Name.ToLower()].Value);
					}
				}
				BasicPlayer p = Env.GetPlayer(player.Name);
				if (p != null)
				{
					BasicPlayer.setStatusMsg(p, player);
					p.fireOnChange();
				}
				// No notification while loading or reloading, or when suppressNotify is true. With
				// bit 131072 clear, a request notify shows only for attributes exactly 2 or 8;
				// with it set, an add notify shows if bit 2 or bit 8 is set (mask 10). Example:
				// 131074 has 131072 set and 131074 & 10 = 2, so AddBuddyNotify.
				if (!suppressNotify && this.getPlayerState() != State.STATE_LOADING && this.getPlayerState() != State.STATE_RELOADING)
				{
					if ((m.attributes & 131072) == 0)
					{
						if (m.attributes == 2 || m.attributes == 8)
						{
							Env.ShowNotify(new com.selmeren.client.content.notify.BuddyAuthorizationRequestNotify(player));
						}
					}
					else if ((m.attributes & 131072) == 131072 && (m.attributes & 10) != 0)
					{
						Env.ShowNotify(new com.selmeren.client.content.notify.AddBuddyNotify(player));
					}
				}
			}
			else
			{
				// For a known buddy only the attributes change; an add notify shows when bit 65536
				// is set and the low 16 bits equal 1, as with 65537.
				player.setBuddyAttributes(m.attributes);
				Env.GetBuddiesList().listChanged();
				if ((m.attributes & 65536) == 65536 && (m.attributes & 65535) == 1)
				{
					Env.ShowNotify(new com.selmeren.client.content.notify.AddBuddyNotify(player));
				}
			}
			// Writes true only when the stored value reads false; a missing key reads as true
			// through the default, so nothing is written then.
			if (!Env.GetBoolean(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_MAKE_FRIEND, true))
			{
				Env.SetUserValue(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_MAKE_FRIEND, true);
			}
		}

		public virtual void doVersion(SVersion m)
		{
			// Logs both versions and records the server version as a Crashlytics key, then throws
			// if the server's game id differs from the parent's, which stops this handler there.
			Logger.info("Version of the server " + m._version);
			Logger.info("Version of the applet 22.3.8-Build20161220-5967a");
			Fabric.Crashlytics.Crashlytics.SetKeyValue("Server version", m._version);
			if (m.gameId != parent.game_id)
			{
				Logger.fatal("wrong server!");
				throw new System.Exception("wrong server");
			}
		}

		public void doAddSuspect(SAddSuspect m)
		{
			// A new suspect is created as a buddy-style player marked as suspect; for a known one
			// only a change in the temporary flag is applied and fires a change.
			if (Env.GetSuspect(m.uid) == null)
			{
				BasicPlayer p = createBuddy(m.name);
				p.markAsSuspect();
				p.setTemporary(m.temporary);
				p.setId(m.uid);
				Env.GetSuspectsList().add(p);
				BasicPlayer pl = Env.GetPlayer(p.Name);
				if (pl != null)
				{
					pl.fireOnChange();
				}
			}
			else
			{
				BasicPlayer tpm = Env.GetSuspect(m.uid);
				if (tpm.isTemporary() != m.temporary)
				{
					tpm.setTemporary(m.temporary);
					tpm.fireOnChange();
				}
			}
		}

		public virtual void guestRegisterResult(SGuestRegisterResult m)
		{
			// This and the following result handlers pass their message straight to guestEngine,
			// which must already exist.
			guestEngine.guestRegisterResult(m);
		}

		public virtual void ssoLoginResult(SSSOLoginResult m)
		{
			guestEngine.ssoLoginResult(m);
		}

		public virtual void ssoRegisterResult(SSSORegisterResult m)
		{
			guestEngine.ssoRegisterResult(m);
		}

		public virtual void requestCredentialsResult(SRequestCredentialsResult m)
		{
			guestEngine.requestCredentialsResult(m);
		}

		public virtual void onScenePaused()
		{

		}

		public virtual void onSceneResumed()
		{

		}

		public void GetSuggestedRoom()
		{
			// The preload screen is shown when the client has one. Pending push messages are
			// handled instead of asking for a room; otherwise the request carries the saved room's
			// port, or 0 when none is saved.
			if (Env.GetClient().PreloadPanel != null)
			{
				Env.GetClient().ShowScreen(Client.ScreenType.PRELOAD);
				Env.GetClient().PreloadPanel.SetStatus(Env.GetString(DefaultKeySet.LB_WAITING_DIALOG_PREPARE_ROOMS_LIST));
			}
			if (com.selmeren.push.OneSignalManager.IsQueueNotEmpty())
			{
				com.selmeren.push.OneSignalManager.ProcessMessagesInQueue();
			}
			else
			{
				RoomListParser.Room? lastSavedRoom = parent.GetSavedRoom();
				Env.GetClient().addMsg(new CGetSuggestedRoom("22.3.8-Build20161220-5967a", Env.GetString(DefaultKeySet.USER), !lastSavedRoom.HasValue ? 0 : lastSavedRoom.Value.port));
			}
		}
		public virtual void authToken(string authToken)
		{
			Env.StartCoroutine(authTokenCoroutine(authToken));
		}

		private IEnumerator authTokenCoroutine(string authToken)
		{
			// Waits two frame ends before acting. A flagged SSO error is cleared and the token is
			// dropped. Otherwise the token is stored and, while still loading, either one direct
			// login happens (SKIP_ROOM_CHANGE reads true by default and is then set false) or a
			// suggested room is requested.
			yield return new UnityEngine.WaitForEndOfFrame();
			yield return new UnityEngine.WaitForEndOfFrame();
			if (Env.GetBoolean(DefaultKeySet.SSO_ERROR, false))
			{
				Env.Put(DefaultKeySet.SSO_ERROR, false);
				yield break;
			}
			else
			{
				Env.Put(DefaultKeySet.AUTH_TOKEN, authToken);
				if (Env.GetClient().listener.getPlayerState() == com.selmeren.client.state.State.STATE_LOADING)
				{
					if (Env.GetBoolean(DefaultKeySet.SKIP_ROOM_CHANGE, true))
					{
						Env.Put(DefaultKeySet.SKIP_ROOM_CHANGE, false);
						Env.GetClient().login();
						yield break;
					}
					GetSuggestedRoom();
				}
			}
		}

		protected internal virtual BasicGame createGame(int id)
		{
			return new BasicGame(id);
		}

		protected internal virtual BasicGame createGame(Message m)
		{
			// The int at index 0 is the game id, and the rest are key/value pairs: key as int at
			// 1+2k, value as string at 2+2k. For length 5 the loop runs twice, reading 1/2 and
			// 3/4; with an even length the last element is never read.
			BasicGame game = createGame(m.getIntAt(0));

			// order of command parameters shall not change
			for (int index = (m.length() - 1) / 2, step = 0; step < index; step++)
			{
				int pos = m.getIntAt(1 + step * 2);
				int offset = (step + 1) * 2;
				updateGame(game, pos, m.getStringAt(offset));
			}
			return game;
		}

		public void updateGame(SUpdateGame m)
		{
			// Unknown game ids are ignored. Updates are locked for the change and unlocked in
			// finally, so a failed parse still unlocks the game.
			BasicGame game = Env.GetGame(m.gameId);
			if (game != null)
			{
				game.lockUpdates();
				try
				{
					updateGame(game, m.key, m.value);
				}
				finally
				{
					game.unlockUpdates();
				}
			}
		}

		protected internal virtual void updateGame(BasicGame game, int id, string value)
		{
			// Each key maps to one setter. Booleans go through Convert.ToBoolean, which takes
			// "True" or "False" in any case and throws FormatException on other text; int.Parse
			// also throws on non-numbers. Unknown keys are logged and skipped.
			switch (id)
			{
				case 2:
					game.setRated(System.Convert.ToBoolean(value));
					break;
				case 3:
					game.setHasVipOptions(System.Convert.ToBoolean(value));
					break;
				case 7:
					game.setDisablePerks(System.Convert.ToBoolean(value));
					break;
				case 6:
					game.setVisibleToAll(System.Convert.ToBoolean(value));
					break;
				case 8:
					game.setQueueMode(System.Convert.ToBoolean(value));
					break;
				case 4:
					game.setMaxPlayers(int.Parse(value));
					break;
				case 5:
					game.setPlayer(value);
					break;
				case 26:
					game.setStatusId(int.Parse(value));
					break;
				case 25:
					game.setTypeId(int.Parse(value));
					break;
				case 27:
					game.setNoSnoopers(System.Convert.ToBoolean(value));
					break;
				case 29:
					game.setVipsOnly(System.Convert.ToBoolean(value));
					break;
				case 30:
					game.setSuperVipsOnly(System.Convert.ToBoolean(value));
					break;
				case 31:
					game.setNoGuests(System.Convert.ToBoolean(value));
					break;
				case 32:
					game.setCreatorApproval(System.Convert.ToBoolean(value));
					break;
				case 33:
					game.setInvitesOnly(System.Convert.ToBoolean(value));
					break;
				case 41:
					// When chat history is enabled, the game chat opens once my own game gets a
					// gsid other than -1; gameCreated skips opening it in that mode.
					int gsid = int.Parse(value);
					game.setGsid(gsid);
					if (Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false) && game == Env.GetMyGame() && gsid != -1)
					{
						this.contentPane.showGameChat(true, -1);
					}
					break;
				case 22:
					game.setScore(value);
					break;
				case 42:
					game.setCreator(value);
					break;
				default:
					Logger.warn("Unknow property id: ", game, " ", id, " ", value);
					break;
			}
		}

		/// <param name="m"> SSHUTDOWNIN </param>
		public virtual void shutdownMsg(SShutdownIn m)
		{
			// Time 0 also turns off the reconnect system. Times 5, 2 and 1 have their own text;
			// any other value uses the generic text with the number inserted. Re-applying the
			// buttons afterwards disables create and practice once the value is 5 or less, so time
			// 3 shows the generic text and disables both.
			this.shutdownIn = m.time;
			if (this.shutdownIn == 0)
			{
				Env.Put(DefaultKeySet.DISABLE_RECONNECT_SYSTEM, true);
			}
			string text;
			switch (this.shutdownIn)
			{
				case 5:
					text = UIUtils.insert(Env.GetString("LB_SHUTDOWN_IN_5"), m.comment);
					break;
				case 2:
					text = UIUtils.insert(Env.GetString("LB_SHUTDOWN_IN_2"), m.comment);
					break;
				case 1:
					text = UIUtils.insert(Env.GetString("LB_SHUTDOWN_IN_1"), m.comment);
					break;
				default:
					text = UIUtils.insert(Env.GetString("LB_SHUTDOWN_IN"), "" + this.shutdownIn, m.comment);
					break;
			}
			new OverlayPanel(Env.GetString("LB_SHUTDOWN_IN_TITLE"), text, new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null).showPanel(false);
			this.setButtons(this.getButtons());
		}

		public virtual void updatePlayerGame(SUpdatePlayerGame m, bool playerSound = true)
		{
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			// With no buddy entry, buddy is the same object as player, so each lock, setter and
			// unlock runs twice on it. Nothing happens when the uid is not in the player list.
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setGameId(m.gameId);
				buddy.setGameId(m.gameId);
				if (playerSound && Env.GetMyGame() != null && Env.GetMyGame().getCreator().Equals(Env.GetMe().Name) && Env.GetMyGame().getId() == m.gameId && player != Env.GetMe())
				{
					Env.GetAudioSystem().play(DefaultKeySet.SF_PLAYER_JOINS, 1f, -1, 1, false, 3);
				}
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void setStatistics(SStatistics m)
		{
			// Player and buddy entries are updated independently, each only if present.
			// New-version stats also set the showcase and use setStat; older ones go through
			// setStatOld.
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (player != null)
			{
				player.lockUpdates();
				if (m.newVersion)
				{
					player.setShowcase(m.showcase, true);
					foreach (int key in m.stats.Keys)
					{
						player.setStat(key, m.stats[key]);
					}
				}
				else
				{
					foreach (int key in m.stats.Keys)
					{
						player.setStatOld(key, m.stats[key]);
					}
				}
				player.unlockUpdates();
			}
			if (buddy != null)
			{
				buddy.lockUpdates();
				if (m.newVersion)
				{
					buddy.setShowcase(m.showcase, true);
					foreach (int key in m.stats.Keys)
					{
						buddy.setStat(key, m.stats[key]);
					}
				}
				else
				{
					foreach (int key in m.stats.Keys)
					{
						buddy.setStatOld(key, m.stats[key]);
					}
				}
				buddy.unlockUpdates();
			}
		}

		/// <summary>
		/// pops up the chatSelector and sets the commandmessages. </summary>
		/// <param name="m">       the containing message </param>
		public virtual void showChatSelector(Message m)
		{

		}

		/// <summary>
		/// invoked if an JoinOffer was denied </summary>
		public void joinOfferDeclined(string name)
		{
			// Needs inviting to be set, because it is hidden before the declined notice opens.
			this.inviting.hidePanel();
			(new OverlayPanel(Env.GetString("LB_INVITE_DECLINED_TITLE"), UIUtils.insert(Env.GetString("LB_INVITE_DECLINED"), name), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null)).showPanel(false);
		}

		public virtual void doContinue()
		{
			// Clearing the reference lets showLeaveDialog open a new confirmation later.
			this.leaveDialog = null;
			this.setButtons(btLeave | btDeSnoop);
		}

		public virtual void showLeaveDialog()
		{
			// Only one confirmation at a time; Yes sends MC_LEAVE_GAME and No sends MUI_CONTINUE.
			if (this.leaveDialog == null)
			{
				this.leaveDialog = new OverlayPanel(Env.GetString("LB_LEAVE_TITLE"), Env.GetString("LB_LEAVE_ANSWER"), new string[] {Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO)}, new Msg[] {Protocol.MC_LEAVE_GAME, Protocol.MUI_CONTINUE}, 260, new int[] {1, 0}, null);
				this.leaveDialog.showPanel(false);
			}
		}

		private IEnumerator logoutWait()
		{
			logoutWaiting = true;
			float start = UnityEngine.Time.time;
			// Yields once per frame until logoutNotify clears the flag or 4.3 seconds of Time.time
			// have passed, whichever comes first.
			while (logoutWaiting && UnityEngine.Time.time - start < 4.3f)
			{
				yield return false;
			}
		}

		public virtual void showConnectionProblemDialog(SConnectionProblem m)
		{
			// Any screen already shown is hidden and replaced, so at most one exists; the
			// onScenePaused hook runs after the new one is shown.
			if (dialog != null)
			{
				dialog.Hide();
				dialog = null;
			}
			dialog = new com.selmeren.client.content.screens.main.game.game.ConnectionProblemScreen(m);
			dialog.Show();
			this.onScenePaused();
		}

		public virtual void hideConnectionProblemDialog()
		{
			// onSceneResumed runs even when no screen was shown.
			if (dialog != null)
			{
				dialog.Hide();
				dialog = null;
			}
			this.onSceneResumed();
		}

		public virtual void gameAborted()
		{

		}

		protected void hideResultDialog()
		{
			// Nulling after hiding makes repeated calls do nothing.
			if (this.resultDialog != null)
			{
				this.resultDialog.hidePanel();
				this.resultDialog = null;
			}
		}

		public virtual void hideTimeOutDialog()
		{
			if (timedOut != null)
			{
				timedOut.hidePanel();
				timedOut = null;
			}
		}

		public void doGameIsUnrated()
		{
			(new OverlayPanel(Env.GetString("LB_WARNING"), Env.GetString("LB_GAME_UNRATED"), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null)).showPanel(false);
		}

		public void doMakeApproval(SJoinMakeApproval m)
		{
			// Needs my game to be set. If the seat asked for is already taken, message 361 with
			// the uid is queued without asking; otherwise a panel offers CJoinAccept or message
			// 360, and the panel is kept in joinRequests under the uid.
			if (Env.GetMyGame().getPlayer(m.pos) != null)
			{
				this.addMsg(new Msg.Int(361, m.uid));
			}
			else
			{
				BasicPlayer player = Env.GetPlayer(m.uid);
				if (player != null)
				{
					OverlayPanel panel = new OverlayPanel(m.uid, Env.GetString("LB_APPROVE_JOINING_TITLE"), UIUtils.insert(Env.GetString("LB_APPROVE_JOINING_TEXT"), player.Name), new string[] {Env.GetString(DefaultKeySet.LB_ACCEPT), Env.GetString(DefaultKeySet.LB_DECLINE)}, new Msg[] {new com.selmeren.client.nio.cmd.CJoinAccept(m.uid, m.pos), new Msg.Int(360, m.uid)}, 360, null, null);
					panel.showPanel(false);
					joinRequests.Add(panel);
				}
			}
		}

		public virtual void doPunish(SPunish m)
		{
			hideTimeOutDialog();
			(new OverlayPanel(Env.GetString(DefaultKeySet.LB_PUNISH_TITLE), UIUtils.insert(Env.GetString(DefaultKeySet.LB_PUNISH_CONTENT), m.name, m.name, m.unfinished), new string[] {Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO)}, new Msg[] {new CPunish(m.name, true), new CPunish(m.name, false)}, 320, null, null)).showPanel(false);
		}

		public virtual void creator(string name)
		{
		}

		public void removeJoinRequests(int id)
		{
			this.removeJoinRequests(id, false);
		}

		private void removeJoinRequests(int id, bool removeAll)
		{
			// With removeAll, every panel is hidden, message 361 is sent with its ID and the list
			// is cleared afterwards, ignoring id. Otherwise the first panel with that ID is
			// removed and hidden, and the loop stops there.
			for (int i = 0; i < this.joinRequests.Count; i++)
			{
				OverlayPanel panel = this.joinRequests[i];
				if (removeAll)
				{
					panel.hidePanel();
					this.sender.sendMsg(new Msg.Int(361, panel.getID()));
				}
				else if (id == panel.getID())
				{
					this.joinRequests.Remove(panel);
					panel.hidePanel();
					break;
				}
			}
			if (removeAll)
			{
				this.joinRequests.Clear();
			}
		}

		public virtual void kickVote(SKickVote m)
		{
			if (dialog != null)
			{
				dialog.kickVote(m);
			}
		}

		public virtual void oppTimeout(string name)
		{
			this.showTimedOutDialog(name);
		}

		public void removeAllJoinRequests()
		{
			this.removeJoinRequests(0, true);
		}

		protected internal void removeAllJoinOffers()
		{
			// Hides every offer dialog before clearing the list.
			for (int i = 0; i < this.joinOffers.Count; i++)
			{
				this.joinOffers[i].hidePanel();
			}
			this.joinOffers.Clear();
		}

		public void removeJoinOffer(int id)
		{
			// Hides and removes offer dialogs whose ID matches.
			for (int i = 0; i < this.joinOffers.Count; i++)
			{
				JoinOfferDialog panel = this.joinOffers[i];
				if (panel.getID() == id)
				{
					this.joinOffers.Remove(panel);
					panel.hidePanel();
				}
			}
		}

		public void showGameProp(BasicGame game, bool autojoin)
		{
			// The game is shown on the parent's waiting screen only when not playing, not
			// snooping, and that screen exists.
			if (!this.isPlay() && this.getPlayerState() != State.STATE_GAME_SNOOPING && parent.wfps != null)
			{
				parent.wfps.setGame(game);
			}
		}

		/// <param name="m"> CREPORT </param>
		public void doReport(CReport m)
		{
		}

		public virtual void setSuspectAliases(SSuspectAliases m)
		{
		}

		public virtual void hideAdminBox()
		{
		}

		public void updatePlayerStatusMsg(SUpdatePlayerStatusMsg m)
		{
			// Same pattern as the other per-player updates: buddy falls back to the player object,
			// and nothing happens unless the uid is in the player list.
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setStatusMsg(m.statusMsg);
				buddy.setStatusMsg(m.statusMsg);
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void updatePlayerStatus(SUpdatePlayerStatus m)
		{
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setStatus(m.status);
				buddy.setStatus(m.status);
				// A negative personal status means none was sent, so the general status is used
				// for both fields.
				if (m.personalStatus >= 0)
				{
					player.setPersonalStatus(m.personalStatus);
					buddy.setPersonalStatus(m.personalStatus);
				}
				else
				{
					player.setPersonalStatus(m.status);
					buddy.setPersonalStatus(m.status);
				}
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void updatePlayerVIPStatus(SUpdatePlayerVIPStatus m)
		{
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setVip(m.vip);
				buddy.setVip(m.vip);
				player.setSVip(m.svip);
				buddy.setSVip(m.svip);

				string icon = m.icon;
				if (!player.getIconName().Equals(icon, System.StringComparison.OrdinalIgnoreCase))
				{  // birthday sound of specialbirthday status icon
					player.setIconName(icon);
					buddy.setIconName(icon);
					if (player == Env.GetMe() && player.getIconName().Equals("pie", System.StringComparison.OrdinalIgnoreCase))
					{
						Env.GetAudioSystem().play(DefaultKeySet.SF_PLAYERS_OWN_BIRTHDAY, 1f, -1, 1, false, 3);
					}
				}

				// VIP options are enabled again on every such update while the local player is
				// VIP.
				if (player == Env.GetMe() && player.isVip())
				{
					enableVipOptions();
				}
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void updatePlayerShowcase(SUpdatePlayerShowcase m)
		{
			this.updatePlayerShowcase(m.uid, m.showcase);
		}

		public void updatePlayerShowcase(int uid, string showcase)
		{
			BasicPlayer player = Env.GetPlayer(uid);
			BasicPlayer buddy = Env.GetBuddy(uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setShowcase(showcase, true);
				buddy.setShowcase(showcase, true);
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void updatePlayerAvatar(SUpdatePlayerAvatar m)
		{
			Env.GetClient().parentBehaviour.StartCoroutine(updatePlayerAvatarCoroutine(m));
		}

		private IEnumerator updatePlayerAvatarCoroutine(SUpdatePlayerAvatar m)
		{
			// Waits one second before looking the player up, so a player removed in that second is
			// skipped.
			yield return new UnityEngine.WaitForSeconds(1f);
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				player.setAvatarVersion(m.avatarVersion);
				buddy.setAvatarVersion(m.avatarVersion);
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public virtual void updatePlayerRating(SUpdatePlayerRating m)
		{
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicPlayer buddy = Env.GetBuddy(m.uid);
			if (buddy == null)
			{
				buddy = player;
			}
			if (player != null)
			{
				player.lockUpdates();
				buddy.lockUpdates();
				// Only the player entry is flagged as having out-of-date stats; the buddy entry
				// just gets the new values.
				player.setStatsOutOfDate(true);
				player.setRating(m.rating);
				buddy.setRating(m.rating);
				player.setBalance(m.balance);
				buddy.setBalance(m.balance);
				player.setExperience(m.experience);
				buddy.setExperience(m.experience);
				player.unlockUpdates();
				buddy.unlockUpdates();
			}
		}

		public void ReturnToLoginScreen()
		{
			// Clears the stored credentials and asks for the login dialog on the next start. With
			// a content pane the room is switched to the current port and server with fast false;
			// without one a full-reboot room change is used.
			Env.Put(DefaultKeySet.USER, string.Empty);
			Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, string.Empty);
			Env.Put(DefaultKeySet.SHOW_LOGIN_DIALOG, true);
			if (Env.GetClient().listener.isFacebook())
			{
				Env.GetFacebookRequestsManager().Hide();
				Env.Put(DefaultKeySet.IS_FACEBOOK_USER, false);
			}
			if (Env.GetClient().contentPane != null)
			{
				Room room = new Room(Env.GetInt(DefaultKeySet.GAME_PORT));
				room.address = Env.GetString(DefaultKeySet.GAME_SERVER);
				Env.GetClient().listener.SwitchRoom(room, false, false);
				Env.GetClient().contentPane.HideLandingScreen(true);
			}
			else
			{
				Env.GetClient().listener.doChangeRoom(null, Env.GetInt(DefaultKeySet.GAME_PORT), true);
			}
		}

		public void pleaseDieAction()
		{
			// ReturnToLoginScreen is given as the callback for the dialog's OK button.
			com.selmeren.client.content.dialogs.gameerrors.DefaultErrorDialog.ShowCustomError(Env.GetString(DefaultKeySet.LB_DISCONNECTED_BY_SERVER_TITLE), Env.GetString(DefaultKeySet.LB_DISCONNECTED_BY_SERVER_TEXT), Env.GetString(DefaultKeySet.LB_OK), ReturnToLoginScreen, false);
		}

		public void TryToRestoreConnection(int port)
		{
			// Unprocessed messages are dropped before message 308 with the port is sent.
			lock (queueMsg)
			{
				queueMsg.Clear();
			}
			this.sender.sendMsg(new Msg.Int(308, port));
		}

		public virtual void doChangeRoom(int port)
		{
			this.doChangeRoom(null, port, false);
		}

		public virtual void doChangeRoom(string address, int port, bool fullReboot)
		{
			// The previous server is read before any overwrite, so the comparison below is against
			// the old address.
			string previousServer = Env.GetString(DefaultKeySet.GAME_SERVER);
			if (address != null && address.Length > 0)
			{
				Env.Put(DefaultKeySet.GAME_SERVER, address);
			}
			// The short path is taken only without fullReboot, with the same port, and with no new
			// address or the same one ignoring case. It clears user config, tables, lists and
			// overlays, enters reloading, empties the queue and sends 308 on the open connection.
			// Any other case, such as a new port, runs the full coroutine.
			if (!fullReboot && port == Env.GetInt(DefaultKeySet.GAME_PORT))
			{
				if (address == null || address.Equals(previousServer, System.StringComparison.OrdinalIgnoreCase))
				{
					Env.Put(DefaultKeySet.GAME_PORT, port);
					Env.GetDefaults().RemoveAllUserCfg();
					contentPane.deinitTables();
					Env.GetPlayerList().clear(true);
					Env.GetBuddiesList().clear(true);
					Env.GetGamesList().clear(true);
					Env.GetOverlayManager().removeAll();
					Env.GetGlassPane().removeAll();
					setStateReloading(false);
					lock (queueMsg)
					{
						queueMsg.Clear();
					}
					parent.networkMonitor.Suspend(false);
					sender.sendMsg(new Msg.Int(308, port));
					return;
				}
			}
			// Anything else tears down the connection and calls parent.Init from a coroutine.
			Env.StartCoroutine(doChangeRoomFull(port, fullReboot));
		}

		private IEnumerator doChangeRoomFull(int port, bool fullReboot)
		{
			// A soft reboot is used unless fullReboot is set. Each teardown step below sits in its
			// own try block so one failure does not stop the rest.
			parent.softReboot = !fullReboot;
			Env.Put(DefaultKeySet.GAME_PORT, port);
			Env.Put(DefaultKeySet.SOFT_REBOOT, true);
			try
			{
				if (parent.networkMonitor != null)
				{
					parent.networkMonitor.Suspend(false);
				}
			}
			catch (System.Exception)
			{
			}
			try
			{
				TimerManager.stopAllTimers(false);
			}
			catch (System.Exception e)
			{
				Logger.debug(e);
				// Continue without any errors
			}
			try
			{
				DG.Tweening.DOTween.KillAll();
                DG.Tweening.DOTween.Clear();
			}
			catch (System.Exception e)
			{
				Logger.debug(e);
				// Continue without any errors
			}
			UnityEngine.Coroutine logoutWaitCoroutine = null;
			try
			{
				// The preload panel shows when FAST_CONNECT reads true (its default) or the player
				// is past loading.
				if (Env.GetBoolean(DefaultKeySet.FAST_CONNECT, true) || Env.GetClient().listener.getPlayerState() != State.STATE_LOADING)
				{
					parent.showPreloadPanel();
				}
				sender.stopConnector();
				if (sender.isConnected())
				{
					// Logout message 392 is sent only on a live connection and only for a full
					// reboot or when a content pane exists and shutdownIn is not 1; the coroutine
					// then waits for the reply.
					if (fullReboot || contentPane != null && this.shutdownIn != 1)
					{
						sendMsg(new Msg(392));
						parent.setLoadingStatus(Env.GetString(DefaultKeySet.LB_WAITING_FOR_LOGOUT));
						logoutWaitCoroutine = Env.StartCoroutine(logoutWait());
					}
				}
			}
			catch (System.Exception e)
			{
				Logger.debug(e.StackTrace);
				// Continue without any errors
			}
			// Waits for logoutWait to end before the destroy message, button reset and disconnect.
			if (logoutWaitCoroutine != null)
			{
				yield return logoutWaitCoroutine;
			}
			try
			{
				this.addMsg(Protocol.MERR_APPLET_DESTROYED);
				this.setButtons(0);
			}
			catch (System.Exception)
			{
			}
			try
			{
				sender.disconnect();
			}
			catch (System.Exception)
			{
			}
			try
			{
				if (contentPane != null && contentPane.chat != null)
				{
					contentPane.chat.savePrivateChannels();
					contentPane.chat.disconnect(true);
				}
			}
			catch (System.Exception)
			{
			}
			// One second passes after disconnecting before the parent is reinitialised.
			yield return new UnityEngine.WaitForSeconds(1f);
			parent.Init();
		}

		public virtual void doReloadLevel(string address, int port)
		{
			// The server address changes only for a non-empty value.
			if (!string.IsNullOrEmpty(address))
			{
				Env.Put(DefaultKeySet.GAME_SERVER, address);
			}
			Env.StartCoroutine(doReloadLevelCoroutine(port));
		}

		private IEnumerator doReloadLevelCoroutine(int port)
		{
			// Unlike doChangeRoomFull this always uses a full reboot, clears lists without
			// removing overlays, and ends by disposing the parent and reloading the current Unity
			// scene after the logout wait.
			parent.softReboot = false;
			Env.Put(DefaultKeySet.GAME_PORT, port);
			Env.Put(DefaultKeySet.SOFT_REBOOT, true);
			if (contentPane != null)
			{
				contentPane.deinitTables();
			}
			Env.GetPlayerList().clear(true);
			Env.GetBuddiesList().clear(true);
			Env.GetGamesList().clear(true);
			try
			{
				TimerManager.stopAllTimers(false);
			}
			catch (System.Exception e)
			{
				Logger.debug(e);
				// Continue without any errors
			}
			try
			{
				DG.Tweening.DOTween.KillAll();
                DG.Tweening.DOTween.Clear();
			}
			catch (System.Exception e)
			{
				Logger.debug(e);
				// Continue without any errors
			}
			UnityEngine.Coroutine logoutWaitCoroutine = null;
			try
			{
				if (contentPane != null && this.shutdownIn != 1)
				{
					sendMsg(new Msg(392));
					logoutWaitCoroutine = Env.StartCoroutine(logoutWait());
				}
			}
			catch (System.Exception e)
			{
				Logger.debug(e.StackTrace);
				// Continue without any errors
			}
			if (logoutWaitCoroutine != null)
			{
				yield return logoutWaitCoroutine;
			}
			parent.Dispose();
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
		}

		public virtual void addGame(SAddGame m)
		{
			BasicGame game = Env.GetGame(m.gameId);
			// A new game is created from the message and listed, and shown on the waiting screen
			// if it is my game; a known game just takes the new data.
			if (game == null)
			{
				game = this.createGame(m.gameId);
				game.setData(m);
				Env.GetGamesList().add(game);
				if (game.getId() == Env.GetMe().getGameId() && parent.wfps != null)
				{
					parent.wfps.setGame(game);
				}
			}
			else
			{
				game.setData(m);
			}
		}

		public virtual void addGame(Message m)
		{
			// Same id and key/value layout as createGame(Message); a known game is updated pair by
			// pair with updates locked.
			BasicGame game = Env.GetGame(m.getIntAt(0));
			if (game == null)
			{
				game = this.createGame(m);
				Env.GetGamesList().add(game);
				if (game.getId() == Env.GetMe().getGameId() && parent.wfps != null)
				{
					parent.wfps.setGame(game);
				}
			}
			else
			{
				game.lockUpdates();
				try
				{
					// order of command parameters shall not change
					for (int index = (m.length() - 1) / 2, step = 0; step < index; step++)
					{
						int pos = m.getIntAt(1 + step * 2);
						int offset = (step + 1) * 2;
						updateGame(game, pos, m.getStringAt(offset));
					}
				}
				finally
				{
					game.unlockUpdates();
				}
			}
		}

		public virtual void ingameLoginResult(SIngameLoginResult m)
		{
			guestEngine.ingameLoginResult(m);
		}

		public virtual bool needToShowTutorial()
		{
			// One bit per game id in the skipped mask: game_id 3 gives flag 4, so a mask of 5
			// means skipped and no tutorial. C# takes a long shift count mod 64, so ids outside 1
			// to 64 wrap onto other bits.
			long tutorialFlag = 1L << (Env.GetClient().game_id - 1);
			return (Env.GetLong(DefaultKeySet.USER_CFG_SKIPPED_TUTORIALS) & tutorialFlag) == 0;
		}

		public virtual void markTutorialAsSkipped()
		{
			// ORs this game's bit into the skipped mask and stores the result.
			long tutorialFlag = 1L << (Env.GetClient().game_id - 1);
			long skipped = Env.GetLong(DefaultKeySet.USER_CFG_SKIPPED_TUTORIALS) | tutorialFlag;
			Env.SetUserValue(DefaultKeySet.USER_CFG_SKIPPED_TUTORIALS, skipped, false, true);
		}

		public virtual void showBankOverlay()
		{
			Env.GetClient().ShowWalletDialog(false, false, com.selmeren.client.content.dialogs.wallet.WalletDialog.dialogs.COINS);
		}

		public void showAdminBox()
		{
		}

		public void doLoginFailed(SLoginFailed m)
		{
			// Reasons 1, 2, 3 and 6 go back to the login screen and return early, with 2, 3 and 6
			// also resetting server data. Other reasons, including unlisted ones, fall through to
			// remove the game content pane, suspend the network monitor and disconnect. Reason 4
			// shows the ban dialog only when banId is 0 or more.
			int reason = m.reason;
			switch (reason)
			{
				case 0:
					{
						com.selmeren.client.content.dialogs.gameerrors.DefaultErrorDialog.ShowDefaultError(true, 0.ToString());
						Env.GetClient().ResetServerData();
						break;
					}
				case 1:
					{
						Env.GetClient().listener.ReturnToLoginScreen();
					}
					return;
				case 2:
					{
						Env.GetClient().ResetServerData();
						Env.GetClient().listener.ReturnToLoginScreen();
					}
					return;
				case 3:
					{
						Env.GetClient().ResetServerData();
						Env.GetClient().listener.ReturnToLoginScreen();
					}
					return;
				case 4:
					{
						if (m.banId >= 0)
						{
							com.selmeren.client.content.dialogs.gameerrors.DefaultErrorDialog.ShowBunnedUserError(m.startDate, m.duration, m.banReason, m.banId);
						}
					}
					break;
				case 5:
					{
						new com.selmeren.client.content.dialogs.gameerror.NameInUseErrorDialog(Env.GetString(DefaultKeySet.LB_GAME_NAME_ + m.gameId));
					}
					break;
				case 7:
					{
						com.selmeren.client.content.dialogs.gameerrors.DefaultErrorDialog.ShowNoBankServerError();
					}
					break;
				case 8:
					{
						com.selmeren.client.content.dialogs.gameerrors.DefaultErrorDialog.ShowNoBankAccountError();
					}
					break;
				case 6:
					{
						Env.GetClient().ResetServerData();
						Env.GetClient().listener.ReturnToLoginScreen();
					}
					return;
			}
			parent.RemoveGameContentPane();
			parent.networkMonitor.Suspend(true);
			parent.sender.disconnect();
		}

		public void doIgnore(SIgnore m)
		{
			// Stays true on the removal path. When adding, it records whether the name was already
			// ignored before the new bits were stored.
			bool exists = true;
			lock (ignoredUsers)
			{
				if (m.attributes == 0)
				{
					ignoredUsers.RemoveSafe(m.name.ToLower());
				}
				else
				{
					exists = ignoredUsers.ContainsKey(m.name.ToLower());
					ignoredUsers[m.name.ToLower()] = m.attributes;
				}
			}
			BasicPlayer player = Env.GetPlayer(m.name);
			if (player != null)
			{
				player.setIgnoring(m.attributes);
			}
			player = Env.GetBuddy(m.name);
			if (player != null)
			{
				player.setIgnoring(m.attributes);
			}
			string reasonText;
			// The reason text depends only on the size of changes, so a positive and a negative
			// value with the same size share a reason; other sizes give an empty reason.
			switch (System.Math.Abs(m.changes))
			{
				case 8:
					reasonText = Env.GetString(DefaultKeySet.LB_IGNORE_GAME_CHAT);
					break;
				case 16:
					reasonText = Env.GetString(DefaultKeySet.LB_IGNORE_LOBBY_CHAT);
					break;
				case 27:
					reasonText = Env.GetString(DefaultKeySet.LB_IGNORE_ALL_PLAYER_ACTIONS);
					break;
				case 2:
					reasonText = Env.GetString(DefaultKeySet.LB_IGNORE_PRIVATE_CHAT);
					break;
				case 1:
					reasonText = Env.GetString(DefaultKeySet.LB_IGNORE_FRIENDS_REQUEST);
					break;
				default:
					reasonText = string.Empty;
					break;
			}
			// With a total of 0 or more and an existing entry, the full text with counts is shown.
			// Otherwise positive changes give the short ignore text, negative changes the short
			// unignore text, and zero shows nothing. A new ignore with changes 8 shows the short
			// text with the game chat reason.
			if (m.total >= 0 && exists)
			{
				string textToDisplay;
				if (m.attributes == 0)
				{
					textToDisplay = Env.GetString(DefaultKeySet.LB_UNIGNORING)
						.Replace("<name>", m.name)
						.Replace("<current>", System.Convert.ToString(m.total))
						.Replace("<max>", System.Convert.ToString(m.max))
						.Replace("<reason>", reasonText);
				}
				else
				{
					textToDisplay = Env.GetString(DefaultKeySet.LB_IGNORING).Replace("<name>", m.name)
						.Replace("<current>", System.Convert.ToString(m.total))
						.Replace("<max>", System.Convert.ToString(m.max))
						.Replace("<reason>", reasonText);
				}
				parent.contentPane.chat.addInfoMessage(new object[] { textToDisplay });
			}
			else if (m.changes > 0)
			{
				string textToDisplay = Env.GetString(DefaultKeySet.LB_IGNORING_SHORT).Replace("<name>", m.name)
					.Replace("<reason>", reasonText);
				parent.contentPane.chat.addInfoMessage(new object[] { textToDisplay });
			}
			else if (m.changes < 0)
			{
				string textToDisplay = Env.GetString(DefaultKeySet.LB_UNIGNORING_SHORT).Replace("<name>", m.name)
					.Replace("<reason>", reasonText);
				parent.contentPane.chat.addInfoMessage(new object[] { textToDisplay });
			}
		}

		public void stopSilenced(int banId)
		{
			// The ban id must be present, because the indexer throws otherwise; the info line
			// shows only for bans that were not in stealth mode.
			SSilenced2 msg = silence[banId];
			silence.Remove(banId);
			if (!msg.stealthMode)
			{
				contentPane.chat.addInfoMessage(new object[] { com.selmeren.client.content.chat.ChatType.LOBBY, Env.GetString("LB_STOP_SILENCE") });
			}
		}

		public bool isSilenced(string lang = null)
		{
			int langID = com.selmeren.client.content.chat.Chat.getLangID(lang);
			// With no language any stored ban counts. Otherwise a ban matches when its language
			// mask is 0 (all languages) or shares a bit with the language id.
			if (lang == null) // Silenced in all languages
			{
				return !CollectionsExtensions.IsEmpty(silence);
			}
			foreach (SSilenced2 msg in silence.Values)
			{
				if (msg.lang.Equals(0L) || (msg.lang & langID) != 0)
				{
					return true;
				}
			}
			return false;
		}

		public bool isSilenceStealth(string lang = null)
		{
			// True when no ban matches or every matching ban is in stealth mode, so an empty table
			// gives true.
			int langID = com.selmeren.client.content.chat.Chat.getLangID(lang);
			foreach (SSilenced2 msg in silence.Values)
			{
				if (msg.lang.Equals(0L) || (msg.lang & langID) != 0)
				{
					if (!msg.stealthMode)
					{
						return false;
					}
				}
			}
			return true;
		}

		public string getSilenceReason(string lang)
		{
			int langID = com.selmeren.client.content.chat.Chat.getLangID(lang);
			// Returns the first non-null reason among matching bans; Dictionary enumeration order
			// is not specified, so with several matches any one may win.
			foreach (SSilenced2 msg in silence.Values)
			{
				if (msg.lang.Equals(0L) || (msg.lang & langID) != 0)
				{
					if (msg.reason != null)
					{
						return msg.reason;
					}
				}
			}
			return null;
		}

		public long getSilencedTill(string lang)
		{
			int langID = com.selmeren.client.content.chat.Chat.getLangID(lang);
			// After setSilenced this value is an absolute end time in milliseconds; 0 means no
			// matching ban.
			foreach (SSilenced2 msg in silence.Values)
			{
				if (msg.lang.Equals(0L) || (msg.lang & langID) != 0)
				{
					return msg.timeRemaining;
				}
			}
			return 0;
		}

		public int getSilenceBanId(string lang)
		{
			int langID = com.selmeren.client.content.chat.Chat.getLangID(lang);
			foreach (SSilenced2 msg in silence.Values)
			{
				if (msg.lang.Equals(0L) || (msg.lang & langID) != 0)
				{
					return msg.banId;
				}
			}
			return 0;
		}

		public void setSilenced(SSilenced2 m)
		{
			// Runs only once the parent client has started. Adding the current time turns the
			// relative remaining time into an absolute end time before the ban is stored, and the
			// later displays subtract the time again.
			Env.StartCoroutine(WaitForClientStart(() => {
				m.timeRemaining += JavaSystem.currentTimeMillis();
				silence[m.banId] = m;
				if (!m.stealthMode)
				{
					if (m.lang == 0 || ((m.lang & com.selmeren.client.content.chat.Chat.getLangID(Env.GetString(DefaultKeySet.ROOM_LANGUAGE))) != 0))
					{
						if (m.stillSilenced)
						{
							// Seconds left, shown as minutes:seconds with the seconds padded to
							// two digits: 125 seconds gives 2:05.
							long remaining = (m.timeRemaining - JavaSystem.currentTimeMillis()) / 1000;
							(new OverlayPanel(Env.GetString("LB_STILL_SILENCED_TITLE"), UIUtils.insert(Env.GetString("LB_STILL_SILENCED"), string.Empty + (remaining / 60) + ':' + (remaining % 60 >= 10 ? string.Empty : "0") + (remaining % 60), m.reason), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 220, null, null)).showPanel(false);
						}
						else
						{
							// The first-time notice is optional and shows whole minutes, using
							// integer division by 60000; the tracker always gets seconds.
							if (Env.GetBoolean(DefaultKeySet.ENABLE_INGAME_SILENCED_NOTIFY, false))
							{
								(new OverlayPanel(Env.GetString("LB_SILENCED_TITLE"), UIUtils.insert(Env.GetString("LB_SILENCED"), System.Convert.ToString((m.timeRemaining - JavaSystem.currentTimeMillis()) / 60000), m.reason), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 220, null, null)).showPanel(false);
							}
							com.selmeren.client.data.tracking.Tracker.communityReceivedSanctionSilence((int)((m.timeRemaining - JavaSystem.currentTimeMillis()) / 1000));
						}
						// Runs only for non-stealth bans that cover every language or the current
						// room language.
						Env.InvokeLaterJSFunction("game_error_silenced_user(" + m.banId + ");");
					}
				}
			}));
		}

		public virtual void doShowIgnored()
		{
			int ignored = 0;
			lock (ignoredUsers)
			{
				// Counts only ignored names that are currently in the player list.
				foreach (string name in ignoredUsers.Keys)
				{
					if (Env.GetPlayer(name) != null)
					{
						++ignored;
					}
				}
			}
			if (ignored > 0)
			{
				string text = UIUtils.insert(Env.GetString("CHAT_IGNORED_PLAYERS"), string.Empty + Env.GetMe().Name, string.Empty + ignored);
				contentPane.chat.addInfoMessage(new object[] { com.selmeren.client.content.chat.ChatType.LOBBY, text });
			}
		}

		public virtual void doStopIgnoreAll(int limit)
		{
			// Resets ignore bits on both player and buddy entries before the table is cleared, all
			// under the lock.
			lock (ignoredUsers)
			{
				foreach (string name in ignoredUsers.Keys)
				{
					BasicPlayer player = Env.GetPlayer(name);
					if (player != null)
					{
						player.setIgnoring(0);
					}
					player = Env.GetBuddy(name);
					if (player != null)
					{
						player.setIgnoring(0);
					}
				}
				ignoredUsers.Clear();
			}
			parent.contentPane.chat.addInfoMessage(new object[] { Env.GetString(DefaultKeySet.LB_UNIGNORING_ALL).Replace("<max>", System.Convert.ToString(limit)) });
		}

		public virtual int getThisGameID()
		{
			return this.thisGameID;
		}

		public virtual void setThisGameID(int thisGameID)
		{
			this.thisGameID = thisGameID;
		}

		public virtual void afterReloading()
		{
		}

		public virtual void doRemoveBuddy(int buddyId)
		{
			// An unknown id returns without changes; otherwise the lobby entry with the same name
			// fires a change so its buddy display refreshes.
			BasicPlayer player = (BasicPlayer)Env.GetBuddiesList().remove(buddyId);
			if (player == null)
			{
				return;
			}
			BasicPlayer p = Env.GetPlayer(player.Name);
			if (p != null)
			{
				p.fireOnChange();
			}
		}

		public virtual void doRemoveSuspect(int uid)
		{
			BasicPlayer player = (BasicPlayer)Env.GetSuspectsList().remove(uid);
			BasicPlayer p = Env.GetPlayer(player.Name);
			if (p != null)
			{
				p.fireOnChange();
			}
		}

		public virtual void postLoadingActions()
		{
			Plugins.Facebook.FacebookConnector.SendAppLinkData(Plugins.Facebook.FacebookConnector.APPLINK_EVENT_LOGIN);
			Plugins.Android.GPGooglePlayCampaignReceiver.SendInstallationData(Plugins.Facebook.FacebookConnector.APPLINK_EVENT_LOGIN);
			if (this.successRegistrationJavaScript != null)
			{
				Env.InvokeLaterJSFunction(this.successRegistrationJavaScript);
			}

			// The chat key is requested once while the flag is true; the flag is cleared before
			// the request is queued.
			if (Env.Exists(DefaultKeySet.NEED_TO_ASK_CHAT_KEY) && Env.GetBoolean(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false))
			{
				Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false);
				Env.GetClient().addMsg(Protocol.MC_REQ_CHAT_KEY);
			}

			this.showLangWarningDialog();

			com.selmeren.billing.BillingController.Instance.RequestProductFromGpServerXml();

			bool enable = false;
			enable = Env.GetBoolean(DefaultKeySet.HAPTIC_ENABLE, false);
			TouchSense.instance.hapticsEnabled = enable && Env.GetBoolean(DefaultKeySet.USER_CFG_HAPTIC_ENABLE, false);
			com.selmeren.push.OneSignalManager.InitInSelmerenAPI();

			Vungle.init("", "@{VUNGLE_KEY_IOS}@", "vungleTest");
		}

		private void showLangWarningDialog()
		{
		}

		/// <summary>
		/// Runs after every reload: restarts monitoring, refreshes dialogs and chat, then resends
		/// the saved personal status message and the personal status (message 379) to the server.
		/// </summary>
		public virtual void postReloadingActions()
		{
			com.selmeren.client.content.dialogs.wallet.TransactionsManager.handleTransactionQueue();
			contentPane.InitFacebookManager();
			sender.stopReconnecting();
			parent.networkMonitor.Resume();
			contentPane.initGameResults();
			contentPane.chat.postReloadingActions();
			// An existing guest engine is told about the reload; a missing one is created only for
			// guest players.
			if (guestEngine != null)
			{
				guestEngine.postReloadingActions();
			}
			else if (Env.GetMe().isGuest())
			{
				guestEngine = new GuestEngine();
			}
			if (parent.cgd != null)
			{
				parent.cgd.reset();
			}
			Env.GetMe().clearAchievs();
			Env.GetMe().reqStats();
			showGiftsIfNeeded(false);
			if (Env.Exists(DefaultKeySet.NEED_TO_ASK_CHAT_KEY) && Env.GetBoolean(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false))
			{
				Env.Put(DefaultKeySet.NEED_TO_ASK_CHAT_KEY, false);
				Env.GetClient().addMsg(Protocol.MC_REQ_CHAT_KEY);
			}
			string personalStatusMsg = Env.GetString(DefaultKeySet.USER_CFG_PERSONAL_STATUS_MSG, null);
			if (!string.IsNullOrEmpty(personalStatusMsg))
			{
				Env.GetClient().addMsg(new Msg.Str(305, personalStatusMsg));
			}

			this.showLangWarningDialog();
#region At-client switching to the other server
			if (this.needToInformWebAboutRoomSwitch)
			{
				Env.InvokeLaterJSFunction("ingameRoomSwitch(" + Env.GetInt(DefaultKeySet.GAME_PORT) + ")");
			}
#endregion
			Env.GetClient().contentPane.EnableFacebookGifts(Env.GetClient().listener.isFacebook() && Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_GIFTS, false));

			parent.RecreateWalletDialog();

			if (Env.GetMe().isGuest())
			{
				com.selmeren.client.content.header.AbstractGiftTimer.setTime(-1);
			}

			parent.SaveUserData();
			com.selmeren.billing.BillingController.Instance.RequestProductFromGpServerXml();
			contentPane.postReloadingActions();
			Env.GetClient().addMsg(new Msg.Int(379, Env.GetInt(DefaultKeySet.PERSONAL_STATUS, 0)));
			Vungle.init("", "@{VUNGLE_KEY_IOS}@", "vungleTest");
		}

		public void showGiftsIfNeeded(bool needToShowNewBuddyNotify)
		{
			// While the social gift requests dialog is open, nothing is shown and the gifts stay
			// stored for a later call.
			if (Env.GetClient().listener.isFacebook() && Env.GetFacebookRequestsManager().isShowingGiftRequestsDialog())
			{
				return;
			}
			// The field is cleared before showing, so the same gifts are never shown twice.
			SGifts gifts = this.gifts;
			this.gifts = null;
			if (gifts != null)
			{
				showGifts(gifts, needToShowNewBuddyNotify);
			}
		}

		public void rememberGifts(SGifts m)
		{
			// The first message is stored as it is; later ones append their lists to it, creating
			// lists as needed, and a non-null timedGift replaces the stored one.
			if (this.gifts == null)
			{
				this.gifts = m;
			}
			else
			{
				if (m.genericGifts != null)
				{
					if (this.gifts.genericGifts == null)
					{
						this.gifts.genericGifts = new System.Collections.Generic.List<SGifts.GenericGift>();
					}
					this.gifts.genericGifts.AddRange(m.genericGifts);
				}
				if (m.dailyGift != null)
				{
					if (this.gifts.dailyGift == null)
					{
						this.gifts.dailyGift = new System.Collections.Generic.List<SGifts.DailyGift>();
					}
					this.gifts.dailyGift.AddRange(m.dailyGift);
				}
				if (m.dailyGiftError != null)
				{
					if (this.gifts.dailyGiftError == null)
					{
						this.gifts.dailyGiftError = new System.Collections.Generic.List<SGifts.DailyGiftError>();
					}
					this.gifts.dailyGiftError.AddRange(m.dailyGiftError);
				}
				if (m.timedGift != null)
				{
					this.gifts.timedGift = m.timedGift;
				}
			}
		}

		public virtual void doRemoveAllBuddies()
		{
			Env.GetBuddiesList().clear(false);
		}

		public virtual void personalRoundResult(SPersonalRoundResultMsg m)
		{
			this.personalRoundResultMsg = m;
		}

		protected virtual void hideBankOfflineScreen()
		{
			// Only acts when the bank-offline screen is the visible one, then goes back to the
			// main screen.
			if (parent.contentPane.getVisibleScreenType() == com.selmeren.client.content.ContentPane.ScreenType.BANK_OFFLINE)
			{
				parent.contentPane.removeScreen(com.selmeren.client.content.ContentPane.ScreenType.BANK_OFFLINE);
				parent.contentPane.showMainScreen();
			}
		}

		protected internal virtual void showBankOfflineScreen()
		{
			// The screen is an empty panel created the first time it is needed and reused
			// afterwards.
			if (parent.contentPane.getScreen(com.selmeren.client.content.ContentPane.ScreenType.BANK_OFFLINE) == null)
			{
				RectTransformPanel bankOfflineScreen = GameObjectUtils.CreateWithComponent<RectTransformPanel>(null);
				parent.contentPane.addScreen(bankOfflineScreen, com.selmeren.client.content.ContentPane.ScreenType.BANK_OFFLINE);
			}
			parent.contentPane.showScreen(com.selmeren.client.content.ContentPane.ScreenType.BANK_OFFLINE);
		}

		public virtual void reqJSCall(SReqJSCall m)
		{
		}

		public virtual void setStateReloading(bool fast = false)
		{
			// A fresh reloading state object goes in every time; fast selects the energy variant.
			stateMap.Put(State.STATE_RELOADING, !fast ? new BasicStateReloading() : new BasicStateReloadingEnergy());
			setState(State.STATE_RELOADING);
		}

		public virtual void setState(int stateId)
		{
			// The buttons are re-applied before stateId changes, so setButtons still checks the
			// old state.
			this.setButtons(this.getButtons());
			if (this.stateId == State.STATE_GAME_FREE && stateId != State.STATE_GAME_FREE)
			{
				Env.GetPlayerList().clearRecentlyUnlockedAchievs();
			}
			this.stateId = stateId;
			// Throws for ids with no stateMap entry, after stateId has already been changed.
			this.state = (State) this.stateMap[stateId];
			switch (stateId)
			{
				case State.STATE_NO_BANK:
					Env.GetMe().setGameId(-1);
					this.playerPos = 0;
					parent.contentPane.hideGameChat();
					parent.contentPane.hideGamePanel();
					this.contentPane.showScreen(com.selmeren.client.content.screens.main.MainScreenType.LOBBY);
					this.showBankOfflineScreen();
					if (this.leaveDialog != null)
					{
						this.leaveDialog.hidePanel();
						this.leaveDialog = null;
					}
					if (this.waitApproval != null)
					{
						this.waitApproval.hidePanel();
					}
					this.hideTimeOutDialog();
					break;
				case State.STATE_GAME_FREE:
					setGameID(-1);
					this.hideConnectionProblemDialog();
					this.hideTimeOutDialog();
					hideBankOfflineScreen();
					parent.contentPane.showMainScreen();
					this.playerPos = 0;
					// The key reads true here and false below when missing, so with no key neither
					// branch runs. Set false, the lobby and game list are shown and game chat and
					// panel hidden; set true (as kickedOut does for guests), play-now starts.
					if (!Env.GetBoolean(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, true))
					{
						parent.contentPane.showMainScreen();
						parent.contentPane.showGameList();
						this.contentPane.showScreen(com.selmeren.client.content.screens.main.MainScreenType.LOBBY);
						parent.contentPane.hideGameChat();
						parent.contentPane.hideGamePanel();
					}
					if (this.leaveDialog != null)
					{
						this.leaveDialog.hidePanel();
						this.leaveDialog = null;
					}
					if (this.inviting != null)
					{
						this.inviting.hidePanel();
						this.inviting = null;
					}
					if (this.waitApproval != null)
					{
						this.waitApproval.hidePanel();
					}
					if (this.tutorialHint != null)
					{
						this.tutorialHint.hidePanel();
						this.tutorialHint = null;
					}
					if (parent.wfps != null)
					{
						parent.wfps.setGame(null);
					}
					parent.contentPane.roomScreen.playNowGame = false;
					if (Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false) && Env.GetClient().getPerksDialog() != null)
					{
						Env.GetClient().getPerksDialog().resetPerks();
					}
					if (Env.GetBoolean(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, false) || this.playNow)
					{
						this.playNow = false;
						Env.GetClient().contentPane.roomScreen.playNow();
					}
					if (this.gameFinishedAnimation != null)
					{
						this.gameFinishedAnimation.fastForward();
						this.gameFinishedAnimation = null;
					}
					if (parent.wfps != null)
					{
						parent.wfps.setMode(true);
					}
					Env.HideChallengePopup();
					break;
				// Entering a game view or tutorial closes approval and invite panels and drops
				// every pending join offer.
				case State.STATE_GAME_ENTRANCE:
				case State.STATE_GAME_PRACTICE:
				case State.STATE_GAME_SNOOPING:
				case State.STATE_GAME_TUTORIAL:
					if (this.waitApproval != null)
					{
						this.waitApproval.hidePanel();
					}
					if (this.inviting != null)
					{
						this.inviting.hidePanel();
						this.inviting = null;
					}
					this.removeAllJoinOffers();
					break;
				case State.STATE_GAME_ROUND_START:
					this.removeAllJoinOffers();
					break;
				case State.STATE_GAME_ROUND_END:
					if (Env.GetClient().getPerksDialog() != null)
					{
						Env.GetClient().getPerksDialog().hideDialog();
					}
					if (Env.GetBoolean(DefaultKeySet.ENABLE_GAME_RESULTS, false))
					{
						this.hideConnectionProblemDialog();
					}
					break;
				// Switches the waiting screen to queue mode and shows it.
				case State.STATE_GAME_QUEUEING:
					Env.GetClient().wfps.setMode(false);
					Env.GetClient().contentPane.showScreen(com.selmeren.client.content.screens.main.game.GameScreenType.WAITING_FOR_PLAYERS);
					break;
			}
		}

		public virtual void removePlayer(int uid)
		{
			Env.GetPlayerList().remove(uid);
		}

		/// <param name="m"> Protocol.SYOUMOVE </param>
		public virtual void youMove(Msg m)
		{
		}

		/// <param name="m"> Protocol.SROUNDRESULT </param>

		public virtual void roundResult(Msg m)
		{
			// The first-round events are tracked once per device, guarded by a PlayerPrefs key;
			// subclasses overriding this should call it to keep that and the connection-dialog
			// hiding.
			if (!UnityEngine.PlayerPrefs.HasKey("is_first_round_finished"))
			{
				Plugins.Facebook.FacebookConnector.TrackFirstRoundFinishedEvent();
				Plugins.AppsFlyerManager.TrackFirstRoundFinishedEvent();
				UnityEngine.PlayerPrefs.SetInt("is_first_round_finished", 1);
			}
			hideConnectionProblemDialog();
		}

		public virtual void activatePerks(bool[] perks)
		{
		}

		public virtual Msg getCreateGameMsg()
		{
			// Reuses the last saved game-settings message, stamped with id 339, so the saved
			// object itself is changed; without one an empty 339 message is returned.
			com.selmeren.client.nio.Message m = (com.selmeren.client.nio.Message)Env.GetDefaults().get((object)DefaultKeySet.LAST_GAME_SETTINGS);
			if (m == null)
			{
				return new Msg(339);
			}
			m.setId(339);
			return m;
		}

		protected virtual AbstractTutorialEngine createTutorial()
		{
			return null;
		}

		protected internal virtual BasicGame createTutorialGame()
		{
			// Tutorial games use id -1 and are marked as practice.
			BasicGame game = this.createGame(-1);
			game.setPractice(true);

			return game;
		}

		public virtual void preparePractice()
		{
		}

		public virtual void restoreGame(Msg m)
		{
		}

		public bool isPlay()
		{
			int state = this.getPlayerState();
			// Only the four in-round states count; entrance, snooping, practice, queueing and
			// tutorial do not.
			return state == State.STATE_GAME_ROUND_END || state == State.STATE_GAME_OPP_MOVE || state == State.STATE_GAME_YOU_MOVE || state == State.STATE_GAME_ROUND_START;
		}

		public bool isSnooping()
		{
			return this.getPlayerState() == State.STATE_GAME_SNOOPING;
		}

		public bool isTutorial()
		{
			return this.getPlayerState() == State.STATE_GAME_TUTORIAL;
		}

		/// <param name="m"> Protocol.SJOINOFFER </param>
		public virtual void joinOffer(SJoinOffer m)
		{
			// In theme selection mode the offer is answered at once with CAcceptJoinOffer and
			// false; otherwise a dialog opens only when both the player and the game are known.
			BasicPlayer player = Env.GetPlayer(m.uid);
			BasicGame game = Env.GetGame(m.gameId);
			if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false) && Env.GetBoolean(DefaultKeySet.THEME_SELECTION_MODE, true))
			{
				this.addMsg(new CAcceptJoinOffer(m.uid, m.gameId, false));
			}
			else if (player != null && game != null)
			{
				JoinOfferDialog join = this.getJoinOfferDialog(player, game);
				join.showPanel();
				this.joinOffers.Add(join);
				Env.GetAudioSystem().play("join_offer", 1f, -1, 1, false, 3);
			}
		}

		protected virtual JoinOfferDialog getJoinOfferDialog(BasicPlayer player, BasicGame game)
		{
			return com.selmeren.client.content.dialogs.JoinOfferDialog.Create<com.selmeren.client.content.dialogs.JoinOfferSettingsView>(player, game);
		}

		public virtual void joinFailed(int reason)
		{
			(new OverlayPanel(Env.GetString(DefaultKeySet.LB_JOIN_FAILED_TITTLE), UIUtils.insert(Env.GetString("LB_JOIN_FAILED_TEXT"), Env.GetString("LB_JOIN_FAILED_REASON_" + reason)), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null)).showPanel(false);
			if (this.waitApproval != null)
			{
				this.waitApproval.hidePanel();
			}
			// Resets to the same flags as btFree.
			this.setButtons(btCreate | btJoin | btSnoop | btOk | btPlSnoop | btReplace);
		}

		public void inviteFailed()
		{
			this.inviting.hidePanel();
			(new OverlayPanel(Env.GetString("LB_INVITE_FAILED_TITLE"), UIUtils.insert(Env.GetString("LB_INVITE_FAILED"), "Player"), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null)).showPanel(false);
		}

		/// <summary>
		/// the player was kicked out while playing
		/// </summary>
		public void kickedOut()
		{
			// The notice is skipped only in money mode with the transaction window enabled. For
			// guests my game is marked unfriendly and the recreate flag read by setState is set.
			if (!Env.GetBoolean(DefaultKeySet.MODE_MONEY, false) || !parent.IsTransactionWindowEnabled())
			{
				(new OverlayPanel(Env.GetString("LB_KICKED_OUT_TITLE"), Env.GetString("LB_KICKED_OUT_TEXT"), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, new Msg[1], 200, null, null)).showPanel(false);
			}
			if (Env.GetMe().isGuest())
			{
				Env.GetMyGame().markAsUnfriendly();
				Env.Put(DefaultKeySet.NEED_TO_RECREATE_GAME_AFTER_BEEN_KICKED, true);
			}
			com.selmeren.client.data.tracking.Tracker.kickedFromGame();
		}

		public virtual void setGameID(int gameID)
		{
			// Also runs for -1 or an unknown id: the game id and my game are updated, and the
			// waiting screen only when a game is found.
			Env.GetMe().setGameId(gameID);
			BasicGame game = Env.GetGame(gameID);
			Env.INSTANCE.setMyGame(game);
			if (game != null)
			{
				if (parent.wfps != null)
				{
					parent.wfps.setGame(game);
				}
			}
		}

		public virtual void joinSuccessful(Message m)
		{
			// The int at 0 is the game id and the int at 1 the new player count, which is set
			// last.
			setGameID(m.getIntAt(0));
			this.contentPane.showGameChat(true, -1);
			Env.MAX_COUNT_PLAYERS = m.getIntAt(1);
		}

		public virtual void joinSuccessful2(int pos)
		{
		}

		protected void initTutorialPlayers(BasicGame game, int count)
		{
			game.setMaxPlayers(count);
			for (int i = 0; i < count; i++)
			{
				// Seat strings have the form seat:uid:4; seat 0 is the local player and every
				// other seat gets -1234567. With count 2 that gives "0:myId:4" and "1:-1234567:4".
				game.setPlayer(i + ":" + (i == 0 ? Env.GetMe().getId() : -1234567) + ":" + 4);
			}
		}

		/// <summary>
		/// start a tutorial
		/// </summary>
		public virtual void startTutorial()
		{
			// My game must be set before the game panel shows; tutorial comes from createTutorial,
			// which returns null here, so a subclass must override it before this runs.
			Env.INSTANCE.setMyGame(createTutorialGame());
			parent.contentPane.showGamePanel();
			this.tutorial.startNewTutorial();
		}

		public virtual void showTutorialHint(TutorialHint m)
		{
			// The earlier hint is hidden first; init runs as a coroutine while showPanel is given
			// the delay and duration.
			this.tutorialHideHint();
			this.tutorialHint = TutorialHintOverlay.Create();
			Env.StartCoroutine(this.tutorialHint.init(m.getTxtMessage(), m.arrowX, m.arrowY, m.arrowPos, m.arrowOffset, m.showOkButton));
			this.tutorialHint.showPanel(m.timeBeforeShow, m.timeToShow);
		}

		public virtual void tutorialHideHint()
		{
			if (this.tutorialHint != null)
			{
				this.tutorialHint.hidePanel();
				this.tutorialHint = null;
			}
		}

		public void tutorialUserAction(Msg userAction)
		{
			// A correct action moves the tutorial on; a wrong one goes to the tutorialFalseAction
			// hook.
			if (this.tutorial.isActionCorrect(userAction))
			{
				this.tutorialActionAccepted(userAction);
			}
			else
			{
				this.tutorialFalseAction(userAction);
			}
		}

		protected virtual void tutorialActionAccepted(Msg userAction)
		{
			this.tutorial.nextAction();
		}

		protected virtual void tutorialFalseAction(Msg userAction)
		{
		}

		protected internal virtual com.selmeren.client.content.dialogs.banking.PerksDialog createPerksDialog()
		{
			return null;
		}

		public void tutorialPause(Msg.Int m)
		{
			// run returns early while the parent sleeps, so this pauses message processing for the
			// given value.
			parent.Sleep(m.Value);
		}

		/// <param name="m"> Protocol.SCREATEGAME </param>
		public virtual void gameCreated(Message m)
		{
			// With chat history enabled the chat opens later, from updateGame key 41.
			setGameID(m.getIntAt(0));
			if (!Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false))
			{
				this.contentPane.showGameChat(true, -1);
			}
		}

		public virtual void updatePlayer(SUpdatePlayers m)
		{
			// Batch version of updatePlayerRating that also sets status; unknown uids are skipped.
			foreach (SUpdatePlayers.User u in m.users)
			{
				BasicPlayer player = Env.GetPlayer(u.uid);
				BasicPlayer buddy = Env.GetBuddy(u.uid);
				if (buddy == null)
				{
					buddy = player;
				}

				if (player != null)
				{
					player.lockUpdates();
					buddy.lockUpdates();
					player.setStatus(u.status);
					buddy.setStatus(u.status);
					player.setStatsOutOfDate(true);
					player.setRating(u.rating);
					buddy.setRating(u.rating);
					player.setBalance(u.balance);
					buddy.setBalance(u.balance);
					player.setExperience(u.experience);
					buddy.setExperience(u.experience);

					player.unlockUpdates();
					buddy.unlockUpdates();
				}
			}
		}

		public void showGifts(SGifts m, bool needToShowNewBuddyNotify)
		{
			Env.StartCoroutine(ShowGiftsCoroutine(m, needToShowNewBuddyNotify));
		}

		public IEnumerator ShowGiftsCoroutine(SGifts m, bool needToShowNewBuddyNotify)
		{
			yield return null;
			// After one frame, a timed gift is shown as a DailyGift dialog with no bonus day, then
			// each generic gift, then the daily gift, or its error when there is none.
			if (m.timedGift != null)
			{
				SGifts.DailyGift dailyGift = new SGifts.DailyGift(m.timedGift.playerBalance, m.timedGift.credits, m.timedGift.bonusCredits, m.timedGift.bonusMultiplier, m.timedGift.bonusReason, 0);
				dailyGift.visitedDays = m.timedGift.visitedDays;
				dailyGift.firstSlotDay = m.timedGift.firstSlotDay;
				dailyGift.frequencyMultiplier = m.timedGift.frequencyMultiplier;
				dailyGift.totalDayPercentage = m.timedGift.totalDayPercentage;
				dailyGift.totalBonusDay = null;
				new com.selmeren.client.content.dialogs.gift.GiftDialog(dailyGift, needToShowNewBuddyNotify).Show();
			}
			if (m.genericGifts != null)
			{
				foreach (SGifts.GenericGift gift in m.genericGifts)
				{
					new com.selmeren.client.content.dialogs.gift.GiftDialog(gift, needToShowNewBuddyNotify).Show();
				}
			}
			if (m.getDailyGift() != null)
			{
				new com.selmeren.client.content.dialogs.gift.GiftDialog(m.getDailyGift(), needToShowNewBuddyNotify).Show();
			}
			else if (m.getDailyGiftError() != null)
			{
				new com.selmeren.client.content.dialogs.gift.GiftDialog(m.getDailyGiftError(), needToShowNewBuddyNotify).Show();
			}
			if (!Env.GetBoolean(DefaultKeySet.NEW_USER, true) && isFacebook())
			{
				// The send-gift dialog shows at most once per 24 hours (86,400,000 ms) and only
				// for non-new social users; the time is stored when it opens.
				if (!Env.Exists(DefaultKeySet.USER_CFG_FB_SEND_GIFT_SCREEN_SHOW_TIME) || Env.GetLong(DefaultKeySet.USER_CFG_FB_SEND_GIFT_SCREEN_SHOW_TIME) < JavaSystem.currentTimeMillis() - (long)(24 * 60 * 60 * 1000))
				{
					Env.SetUserValue(DefaultKeySet.USER_CFG_FB_SEND_GIFT_SCREEN_SHOW_TIME, JavaSystem.currentTimeMillis().ToString());
					Env.GetFacebookRequestsManager().showSendGiftDialog(false);
				}
			}
		}

		public virtual void setSuspectData(SSuspectData m)
		{

		}

		public virtual BasicGame removeGame(int gameId)
		{
			BasicGame game = (BasicGame) Env.GetGamesList().remove(gameId);
			// If the waiting screen showed this game, it is cleared and the lobby shown unless
			// queueing; the long-game entry is dropped even for an unknown id.
			if (game != null && parent.wfps != null && parent.wfps.GetGame() == game)
			{
				if (this.getPlayerState() != State.STATE_GAME_QUEUEING)
				{
					this.contentPane.showScreen(com.selmeren.client.content.screens.main.MainScreenType.LOBBY);
				}
				parent.wfps.setGame(null);
			}
			this.closeOwnLongGame(gameId);
			return game;
		}

		public void showBoard()
		{
			this.setState(State.STATE_GAME_FREE);
		}

		private void processMessage(Msg m, int queueSize)
		{
			// Messages with id 155 or 300 are not logged and instead advance the idle counter; id
			// ranges above 300 and below 400, or 500 and up, count as activity, except 304, 379
			// and 316. Nothing here counts while loading or reloading.
			int personalState = Env.GetInt(DefaultKeySet.PERSONAL_STATUS);
			int myState = this.getPlayerState();
			// Ignore internal messages and status messages for printing in Debug window
			if (m.getId() != 155 && m.getId() != 300)
			{
				if (this.isPrintable(m.getId()))
				{
					Logger.debug("[" + Utilities.append(queueSize, 3, '0') + "] " + this.printMessage(m) + " in '" + this.state + "'");
				}

				// <--- Comparison of processed protocol message and player state. --->
				switch (myState)
				{
					case State.STATE_LOADING:
						break;
					case State.STATE_RELOADING:
						break;
					default:
						if (m.getId() > 300 && m.getId() < 400 || m.getId() >= 500)
						{
							if (m.getId() != 304 && m.getId() != 379 && m.getId() != 316)
							{
								this.idle = 0;
								// Activity restores the saved status only when the idle check set
								// status 5; the chat text then depends on whether the restored
								// value is 6.
								if (personalState == 5 && this.isAFK)
								{
									this.isAFK = false;
									Env.Put(DefaultKeySet.PERSONAL_STATUS, oldPStatus);
									Env.GetClient().addMsg(new Msg.Int(379, oldPStatus));
									if (oldPStatus == 6)
									{
										contentPane.chat.addInfoMessage(Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_BUSY_CHAT_TEXT));
									}
									else
									{
										contentPane.chat.addInfoMessage(Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_NORMAL_CHAT_TEXT));
									}
								}
							}
						}
						break;
				}
			}
			else
			{
				switch (myState)
				{
					case State.STATE_LOADING:
					case State.STATE_RELOADING:
						break;
					default:
						this.idle++;
						// Away is set exactly when the counter reaches AFK_TIMEOUT times 10, so
						// with AFK_TIMEOUT 5 it happens on the 50th counted message, and not again
						// until activity resets it. Statuses 5 and 7 are left alone.
						if (this.idle == Env.GetInt(DefaultKeySet.AFK_TIMEOUT) * 10)
						{
							if (personalState != 5 && personalState != 7)
							{
								this.isAFK = true;
								this.oldPStatus = personalState;
								contentPane.chat.addInfoMessage(Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_AWAY_CHAT_TEXT));
								Env.Put(DefaultKeySet.PERSONAL_STATUS, 5);
								Env.GetClient().addMsg(new Msg.Int(379, 5));
							}
						}
						break;
				}
			}
			// Typed Message objects go to their own overload. A failing handler is logged and the
			// message dropped, so the loop and the connection carry on.
			try
			{
				if (m is com.selmeren.client.nio.Message)
				{
					this.state.processMessage((Message)m);
				}
				else
				{
					this.state.processMessage(m);
				}
			}
			catch (System.Exception t)
			{
				Msg finalMessage = m;
				Logger.warn(t, "[" + Utilities.append(queueSize, 3, '0') + "] [Exception] " + this.printMessage(finalMessage) + " in '" + this.state + "'");
				// Robustness measure. This may make things even worse.
				// But at least a user does not lose her connection in this case.
			}
		}

		public IEnumerator WaitForClientStart(System.Action run)
		{
			// Checks every half second until the parent reports it has started, then runs the
			// action once.
			while (!parent.IsStarted())
			{
				yield return new UnityEngine.WaitForSeconds(0.5f);
			}
			run();
		}

		public void changeUserId(SChangeUserId m)
		{
			// Only the buddy and suspect lists are updated; the player list keeps the old id.
			Env.GetBuddiesList().changeUserId(m.userId, m.userIdNew);
			Env.GetSuspectsList().changeUserId(m.userId, m.userIdNew);
		}

		public void changeUserName(SChangeUserName m)
		{
			Env.GetBuddiesList().changeUserName(m.userId, m.nameNew);
			Env.GetSuspectsList().changeUserName(m.userId, m.nameNew);
		}

		public void doElritecCall(SElritecCall m)
		{
			// The call is made only when a URL for it is configured.
			if (Env.GetString(DefaultKeySet.URL_ELRITEC, null) != null)
			{
				com.selmeren.client.nio.elritec.Elritec ing = new com.selmeren.client.nio.elritec.Elritec(m);
				ing.start();
			}
		}

		public void checkVersionResult(com.selmeren.client.nio.elritec.Action action)
		{

			if (action.result != null)
			{

				// Result "0" shows the update dialog with true; "1" shows it with false when
				// PLAY_WITHOUT_UPDATE reads false, else login goes on. Any other result, or none,
				// goes on to sEndParams while still loading.
				switch (action.result)
				{
					case "0":
						Env.ShowUpdateDialog(action.headerText, action.title, action.bodyText, true);
						break;
					case "1":
						if (!Env.GetBoolean(DefaultKeySet.PLAY_WITHOUT_UPDATE, true))
						{
							Env.ShowUpdateDialog(action.headerText, action.title, action.bodyText, false);
						}
						else if (Env.GetClient().listener.getPlayerState() == com.selmeren.client.state.State.STATE_LOADING)
						{
							sEndParams();
						}
						break;
					default:
						if (Env.GetClient().listener.getPlayerState() == com.selmeren.client.state.State.STATE_LOADING)
						{
							sEndParams();
						}
						break;
				}
			}
			else
			{
				if (Env.GetClient().listener.getPlayerState() == com.selmeren.client.state.State.STATE_LOADING)
				{
					sEndParams();
				}
			}
		}

		public void sEndParams()
		{
			Plugins.Android.GPGooglePlayCampaignReceiver.GetInstallationData();
			// Merges parameters, sets chat colours and fills the platform, game and coins tokens
			// in the defaults before the login decision.
			Env.GetDefaults().MergeParams();
			// Part of the common decorations
			Env.Put("WELCOM_FOREGROUND", new Color(14241101u));
			Env.Put(DefaultKeySet.CHAT_MY_NAME_FOREGROUND, new Color(236153029u));
			Env.Put(DefaultKeySet.CHAT_MY_SENTENCE_FOREGROUND, new Color(3355443u));
			Env.Put(DefaultKeySet.CHAT_NAME_FOREGROUND, new Color(236153029u));
			Env.Put(DefaultKeySet.CHAT_SENTENCE_FOREGROUND, new Color(3355443u));
			Logger.SetEnableRemoteLogger(Env.GetBoolean(DefaultKeySet.ENABLE_REMOTE_LOGGER, false));
			Env.GetDefaults().replace("<platform>", Env.GetString(DefaultKeySet.LB_PLATFORM));
			Env.GetDefaults().replace("%platform%", Env.GetString(DefaultKeySet.LB_PLATFORM));
			Env.GetDefaults().replace("<currentGame>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
			if (Env.Exists(DefaultKeySet.COINS_LANGID))
			{
				Env.GetDefaults().replace("<coins>", Env.GetString(DefaultKeySet.LB_ + Env.GetString(DefaultKeySet.COINS_LANGID)));
			}
			// auto login
			if (Env.GetBoolean(DefaultKeySet.SHOW_LOGIN_DIALOG, true))
			{
				Env.Put(DefaultKeySet.SHOW_LOGIN_DIALOG, false);
				Env.GetClient().listener.showLoginDialog();
				return;
			}
			// Each step runs once: the login dialog flag, then auto-login by social account or
			// stored credentials. After those, a stored user name leads to a forced logout and
			// delayed login or a direct login, and no user leads to the login screen.
			if (Env.INSTANCE.getBoolean(DefaultKeySet.AUTO_LOGIN, true, true))
			{
				Env.Put(DefaultKeySet.AUTO_LOGIN, false);
				try
				{
					Env.GetClient().LoadUserData();
					if (Env.GetBoolean(DefaultKeySet.IS_FACEBOOK_USER, true))
					{
						Plugins.Facebook.FacebookConnector.Instance.RequestUserData();
						return;
					}
					else if (!string.IsNullOrEmpty(Env.GetString(DefaultKeySet.USER)) && !string.IsNullOrEmpty(Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED)))
					{
						CIngameLogin log = new CIngameLogin(Env.GetString(DefaultKeySet.USER), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED), false);
						log.auto = true;
						log.elritecParam = Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);
						log.elritecPostfix = Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty);
						Env.GetClient().addMsg(log);
						return;
					}
				}
				catch (System.Exception e)
				{
					Logger.error(e, "Error while trying to auto-login");
				}
			}
			// user exists...
			if (Env.GetString(DefaultKeySet.USER).Trim().Length > 0)
			{
				// and we have to log in without his permission
				if (Env.GetBoolean(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, true))
				{
					// The forced logout is queued, the flag is cleared, and WaitForLogout logs in
					// after the configured delay.
					this.addMsg(new CForceLogout(Env.GetString(DefaultKeySet.USER), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED)));
					Env.Put(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, false);
					Env.GetClient().parentBehaviour.StartCoroutine(WaitForLogout());
				} 
				else 
				{
					Env.GetClient().login();
				}
			}
			else
			{
				// Sends the pre-login app link and install data before showing the login screen.
				Plugins.Facebook.FacebookConnector.SendAppLinkData(Plugins.Facebook.FacebookConnector.APPLINK_EVENT_PRELOGIN);
				Plugins.Android.GPGooglePlayCampaignReceiver.SendInstallationData(Plugins.Facebook.FacebookConnector.APPLINK_EVENT_PRELOGIN);
				Env.GetClient().ShowLoginScreen();
			}
			Env.GetClient().setLoadingStatus(Env.GetString(DefaultKeySet.LB_WAITING_FOR_LOGGING_IN));
			com.selmeren.client.data.tracking.Tracker.loadingPhase("LoggingIn", Env.GetClient().loadingStartTime);
		}

		public static System.Collections.IEnumerator WaitForLogout()
		{
			// Waits FORCE_LOGIN_TIMEOUT seconds, then logs in and hides the waiting dialog, with
			// no check of the logout result.
			Logger.info("Waiting for force logout...");
			Env.GetClient().setLoadingStatus(Env.GetString(DefaultKeySet.LB_TRYING_TO_FORCE_LOGIN));
			yield return new UnityEngine.WaitForSeconds(Env.GetInt(DefaultKeySet.FORCE_LOGIN_TIMEOUT));
			Env.GetClient().login();
			com.selmeren.client.content.dialogs.WaitingDialog.Hide();
		}

		public bool isFacebook()
		{
			// Reads true when the key is missing.
			return Env.GetBoolean(DefaultKeySet.IS_FACEBOOK_USER, true);
		}

		public void showLoginDialog()
		{
			// Creates the guest engine on first use.
			if (this.guestEngine == null)
			{
				this.guestEngine = new GuestEngine();
			}
			this.guestEngine.showLoginDialog();
		}

		public void guestGameLimit()
		{
			guestEngine.guestGameLimit();
		}

		public virtual void guestReminder()
		{
			guestReminderImpl(guestEngine.guestReminder());
		}

		protected virtual void guestReminderImpl(bool reminderIsActive)
		{

		}

		public void changeUserNameResult(bool success)
		{
			this.guestEngine.changeUserNameResult(success);
		}

		public void createGuestResult(bool success, string userName, string pass)
		{
			UnityEngine.Debug.Log("createGuestResult");
			UnityEngine.Debug.Log(userName);
			guestEngine.createGuestResult(success, userName, pass);
		}

		public void purchaseServerVerification(bool success, string errorMessage, string transactionId)
		{
			// The result is echoed to the server as debug data and logged before it reaches the
			// billing controller, which is called only when present.
			Env.GetClient().addMsg(new CMobilePaymentDebugData(string.Format("purchaseServerVerification: success -{0},  errorMessage- {1}, transactionId- {2}", success, errorMessage, transactionId)));
			UnityEngine.Debug.Log("Android purchase completed: " + success + " " + errorMessage + " transaction ID " + transactionId);

			if (com.selmeren.billing.BillingController.Instance != null)
			{
				com.selmeren.billing.BillingController.Instance.ServerVerificationResponce(success, errorMessage, transactionId);
			}

		}

		public void RestartTracker(int newID)
		{
			// The tracking session restarts only when the id differs from the local player's.
			if (Env.GetMe().getId() != newID)
			{
				com.selmeren.client.data.tracking.Tracker.RestartSession(newID, Env.LayoutType);
			}
		}

		public void SetTheme()
		{
		}

		public virtual void SwitchRoom(Room room, bool forceReconnect = false, bool fast = true)
		{
			Env.StartCoroutine(SwitchRoomCoroutine(room, forceReconnect, fast));
		}

		public IEnumerator SwitchRoomCoroutine(Room room, bool forceReconnect, bool fast)
		{
			// A fast switch keeps the main screen up; otherwise the preload screen shows. Lists,
			// overlays, timers and the world map music group stop, and the new port and server are
			// stored for the reconnect.
			Env.GetMe().fireOnChange();
			
			if (fast)
			{
				Env.GetClient().contentPane.showScreen(com.selmeren.client.content.ContentPane.ScreenType.MAIN);
			}
			else
			{
				Env.GetClient().ShowScreen(Client.ScreenType.PRELOAD);
			}
			Env.GetChat().clear(com.selmeren.client.content.chat.ChatType.LOBBY);
			needToInformWebAboutRoomSwitch = true;
			parent.softReboot = true;
			Env.Put(DefaultKeySet.GAME_PORT, room.port);
			Env.Put(DefaultKeySet.GAME_SERVER, room.address);
			Env.Put(DefaultKeySet.SOFT_REBOOT, true);
			contentPane.deinitTables();

			Env.GetPlayerList().clear(true);
			Env.GetBuddiesList().clear(true);
			Env.GetGamesList().clear(true);
			Env.GetOverlayManager().removeAll();
			Env.GetGlassPane().removeAll();
			TimerManager.stopAllTimers(false);
			// stop eventually running world map sound
			com.selmeren.client.engine.sound.SoundHelperWrapper.stopGroup("music/worldmap");
			try
			{
				parent.networkMonitor.Suspend(false);
			}
			catch { }
			UnityEngine.Coroutine logoutWaitCoroutine = null;
			try
			{
				sender.stopConnector();
				// With forceReconnect no logout message is sent and no wait happens, so the
				// destroy message and button reset below are skipped too.
				if (!forceReconnect)
				{
					sendMsg(new Msg(392));
					parent.setLoadingStatus(Env.GetString(DefaultKeySet.LB_WAITING_FOR_LOGOUT));
					logoutWaitCoroutine = Env.StartCoroutine(logoutWait());
				}
			}
			catch (System.Exception e)
			{
				Logger.debug(e.StackTrace);
				// Continue without any errors
			}
			if (logoutWaitCoroutine != null)
			{
				yield return logoutWaitCoroutine;
				this.addMsg(Protocol.MERR_APPLET_DESTROYED);
				this.setButtons(0);
			}
			// The parent reconnects after any logout wait, using the same fast flag.
			parent.Reconnect(fast);
		}

		public void SetSender(com.selmeren.client.nio.GSConnection sender)
		{
			this.sender = sender;
		}

		public virtual void SetWinnings()
		{

		}

		public void SetSavingsBalance(long balance)
		{
			Env.GetMe().setSavingsBalance(balance);
			Env.GetClient().contentPane.setSavingsBalance(balance);
		}

		public void ShowAddBuddyErrorMessage(string message)
		{
			((com.selmeren.client.content.ContentPanePhone)Env.GetClient().contentPane).ShowAddBuddyErrorMessage(message);
		}
 
		public void ClearMessageQueue()
		{
			// Drops every queued message not yet handled.
			lock (queueMsg)
			{
				queueMsg.Clear();
			}
		}

		public bool isMyLongGame(int gameId)
	{
			// Entries are port:gameId joined by |; port 9000 and game 12 give "9000:12". Contains
			// compares whole entries, so "9000:1" does not match "9000:12".
			string current = Env.GetInt(DefaultKeySet.GAME_PORT) + ":" + gameId;
			string longGamesStr = Env.GetString(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES, string.Empty);
			if (longGamesStr != null)
			{
				string[] longGames = longGamesStr.Split('|');
				return longGames.Contains(current);
			}
			return false;
	}

		public void addOwnLongGame(int gameId)
		{
			// An entry already present is not added twice; otherwise it is appended after a |, so
			// "9000:12" plus game 15 becomes "9000:12|9000:15".
			string current = Env.GetInt(DefaultKeySet.GAME_PORT) + ":" + gameId;
			string longGamesStr = Env.GetString(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES, string.Empty);
			if (longGamesStr == null)
			{
				longGamesStr = string.Empty;
			}
			else
			{
				string[] longGames = longGamesStr.Split('|');
				if (longGames.Contains(current))
				{
					return;
				}
			}
			if (longGamesStr.Length > 0 && !longGamesStr.EndsWith("|"))
			{
				longGamesStr += '|';
			}
			longGamesStr = longGamesStr + current;
			Env.SetUserValue(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES, longGamesStr);
		}

		public void closeOwnLongGame(int gameId)
		{
			string value = Env.GetInt(DefaultKeySet.GAME_PORT) + ":" + gameId;
			string longGamesStr = Env.GetString(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES, string.Empty);
			// Removes only the first entry equal to port:gameId and joins the rest back with |.
			List<string> longGames = longGamesStr.Split('|').ToList();
			longGames.Remove(value);
			string newLongGamesStr = string.Join("|", longGames.ToArray());
			Env.SetUserValue(DefaultKeySet.USER_CFG_OPEN_LONG_GAMES, newLongGamesStr);
		}

		public virtual void gameFinishedNotify(SGameFinishedNotify m)
	{
			UnityEngine.Debug.LogWarning("gameFinishedNotify " + m);
			// Shows the finished-game notice and removes the game from the long-game list; a null
			// message only gets logged.
			if (m != null)
		{
				Env.ShowNotify(new com.selmeren.client.content.notify.FinishedGameNotify(m.roundId, m.money, m.xp, m.place, m.gameId));
				this.closeOwnLongGame(m.gameId);
			}
	}

		protected virtual void showPostResultImpl(SRoundResult m)
		{

		}

		public void postRoundResult(SRoundResult sRoundResult)
		{
			// Only the first result for a round id is kept; later ones are ignored.
			if (!postResultMap.ContainsKey(sRoundResult.roundId))
			{
				postResultMap.Add(sRoundResult.roundId, sRoundResult);
			}
		}

		public void closePostResult(long roundId)
		{
			if (postResultMap.ContainsKey(roundId))
			{
				postResultMap.Remove(roundId);
			}
		}

		public void showPostResult(long roundId)
		{
			com.selmeren.client.content.ContentPane cp = Env.GetClient().contentPane;
			// The visible screen type is recorded first, even when no result exists. The result is
			// then removed before showPostResultImpl, so each one is shown once.
			prePostResultScreenType = cp.getVisibleScreenType2();
			
			if (postResultMap.ContainsKey(roundId))
			{
				SRoundResult result = postResultMap[roundId];
				postResultMap.Remove(roundId);
				if (result != null)
				{
					showPostResultImpl(result);
				}
			}
		}

		public com.selmeren.client.content.screens.ScreenType2 getPrePostResultScreenType()
		{
			return prePostResultScreenType;
		}
	}
}
