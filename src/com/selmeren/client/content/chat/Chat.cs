/*
 * Presents the chat panel and routes its traffic. It creates the phone or tablet view and
 * registers each IRC channel it joins under two keys: its IRC name and its type. Fixed channels
 * (game, game info, lobby, VIP, language lobby) map to fixed tab indices, while private
 * conversations live in a separate panel that takes over as the active channel while it is
 * visible. Outgoing input is rewritten for private targets before going to IRCChat, and incoming
 * private messages are filtered, styled and announced with sound. The language lobby locale
 * decides the lobby, VIP and broadcast channel names, and private chat names are saved to
 * PlayerPrefs and restored on the next load.
 */
namespace com.selmeren.client.content.chat {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text.RegularExpressions;
	using com.selmeren.client.content.adminbox;
	using com.selmeren.client.content.chat.irc;
	using com.selmeren.client.content.chat.textpane;
	using com.selmeren.client.content.chat.view;
	using com.selmeren.client.data;
	using com.selmeren.client.data.list;
	using com.selmeren.client.data.player;
	using com.selmeren.client.data.tracking;
	using com.selmeren.client.data.tracking.aws;
	using com.selmeren.client.gui;
	using com.selmeren.nio;
	using com.selmeren.util;
	using com.selmeren.util.geom;
	using com.selmeren.util.support;
	using UnityEngine;
	using Color = com.selmeren.util.support.Color;
	using Logger = com.selmeren.util.Logger;

	public sealed class Chat: AbstractChat {
		public const int GAME_TAB_INDEX = 0;
		public const int GAMEINFO_TAB_INDEX = 1;
		public const int LOBBY_TAB_INDEX = 2;
		public const int VIP_TAB_INDEX = 3;
		public const int LANG_TAB_INDEX = 4;
		
		/// <summary>
		/// One past the highest tab index, so indices 0 to 4 are valid.
		/// </summary>
		public const int MAX_TAB_INDEX = 5;
		
		/// <summary>
		/// Gives each tab index the name reported to analytics when the user switches tabs; private
		/// and tutorial channels have no entry.
		/// </summary>
		private static readonly Dictionary<int, string> tabNamesForAnalytics = new Dictionary<int, string>() {
			{ GAME_TAB_INDEX, "GAME_CHAT" },
			{ GAMEINFO_TAB_INDEX, "GAMEINFO_CHAT" },
			{ LOBBY_TAB_INDEX, "LOBBY_CHAT" },
			{ VIP_TAB_INDEX, "VIP_CHAT" },
			{ LANG_TAB_INDEX, "LANG_CHAT" }
		};
		public static readonly Locale LOCALE_ENGLISH = Locale.ENGLISH;
		/// <summary>
		/// Width of the chat text area; its height stays 0. createTextArea reads this when each
		/// channel's pane is created.
		/// </summary>
		public Rectangle TEXT_AREA;
		private readonly ChatViewBase view;
		private readonly UserTextInputPanel userInput;
		/// <summary>
		/// Locale of the language lobby, resolved by setUserLang; it also decides the lobby, VIP
		/// and broadcast channel names.
		/// </summary>
		private Locale langLobby;
		private Channel channelLobby;
		private Channel channelGame;
		private ChannelGameInfo channelGameInfo;
		private ChannelVIP channelVip;
		private ChannelLang channelLang;
		public IRCChat irc;
		private readonly PrivateMsgPanel privateMsgPanel;
		private readonly ChatPlayerStatus playerStatus;
		public Chat() {
			// Tablet width is fixed at 290. Phone portrait uses the full canvas width, and phone
			// landscape uses 40% plus 8: a 1000-wide canvas gives (int)399.99998 = 399, plus 8 =
			// 407.
			this.TEXT_AREA = new Rectangle(0, 0, ((Env.LayoutType != LayoutType.Tablet) ? ((((!Env.GetClient().IsPortrait) ? 
				((int)(Env.GetMainCanvasRectTransform().sizeDelta.x * 0.39999998f) + 8) : ((int)Env.GetMainCanvasRectTransform().sizeDelta.x)))) : 290), 0);
			// The view must exist before the private panel and the input panel, which wrap parts
			// of it. The IRC client must exist before createLobbyChat, because addChannel joins
			// through it.
			this.view = this.CreateView();
			privateMsgPanel = new PrivateMsgPanel(view.getPrivateMsgPanel());
			irc = new IRCChat(this);
			userInput = new UserTextInputPanel(view.getTextInput(), this);
			createLobbyChat();
			setActive(channelLobby);
			playerStatus = new ChatPlayerStatus();
			Env.GetMe().addListener(new StatusListener(this));
			// The lobby title shows a player count only on phone layout, so the list listener is
			// registered only there.
			if (Env.LayoutType == LayoutType.PHONE) {
				Env.GetPlayerList().addListener(new LobbyPlayerNumbersListener(this));
			}
			// Connects at once only when the local player already has a positive id.
			if (Env.GetMe().getId() > 0) {
				connect();
			}
		}
		
		private Action<int> privateMessageHandler;
		public event Action<int> OnPrivateMessage {
			// Subscribers receive the total unread private message count; add and remove are
			// synchronized on the instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
				add {
					privateMessageHandler = ((Action<int>)Delegate.Combine(privateMessageHandler, value));
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					privateMessageHandler = ((Action<int>)Delegate.Remove(privateMessageHandler, value));
				}
		}
		
		private Action chatPopUpHandler;
		/// <summary>
		/// Raised by ChatPopUpAnimationCompleted unless the player state suppresses it.
		/// </summary>
		public event Action OnChatPopUp {
			[MethodImpl(MethodImplOptions.Synchronized)]
				add {
					chatPopUpHandler = ((Action)Delegate.Combine(chatPopUpHandler, value));
				}
			[MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					chatPopUpHandler = ((Action)Delegate.Remove(chatPopUpHandler, value));
				}
		}
		
		private ChatViewBase CreateView() {
			// Every layout other than Tablet gets the phone view.
			return ((Env.LayoutType != LayoutType.Tablet) ? ChatViewPhone.Create(this) : ChatViewTablet.Create(this));
		}
		
		public T GetView<T>() where T : ChatViewBase {
			// Casts the view to the requested type; asking for the wrong view class throws
			// InvalidCastException.
			return (T)view;
		}
		
		/// <summary>
		/// Must run after loading. It builds the language lobby (which also sets langLobby), joins
		/// VIP chat for VIP or admin users without one, restores saved private chats, then checks
		/// the room language.
		/// </summary>
		public void postLoadingActions() {
			createLanguageLobbyChat();
			if ((channelVip == null) && (Env.GetMe().isVip() || Env.GetMe().isAdmin())) {
				joinVipChat();
			} 
			loadPrivateChannels();
			checkLang();
		}
		
		/// <summary>
		/// After a reload the nick is reset to USER and the lobby leaves IRC without losing its
		/// tab. Its channel name is recomputed, since the language may have changed, then it is
		/// cleared, given a fresh welcome message and rejoined.
		/// </summary>
		public void postReloadingActions() {
			irc.changeNick(Env.GetString(DefaultKeySet.USER));
			removeChannel(channelLobby, false);
			channelLobby.ircChannel = getLobbyChannel();
			channelLobby.clear();
			((ChannelLobby) channelLobby).addWelcomeMessage();
			addChannel(channelLobby, false);
			// Language-only warnings are rechecked only when the room and game languages match,
			// because a mismatch has already shown its own warning screen.
			if (checkLang()) {
				checkWarnings(true);
			}
		}
		
		private bool checkLang() {
			// A room language that differs from the game language shows the foreign room notice,
			// keyed by the upper-cased room language, and reports false.
			if (!(Env.GetString(DefaultKeySet.ROOM_LANGUAGE) == Env.GetString(DefaultKeySet.GAME_LANGUAGE))) {
				view.showLangWarningScreen(Env.GetString(DefaultKeySet.LB_FOREIGN_ROOM_NOTIFICATION_ + Env.GetString(DefaultKeySet.ROOM_LANGUAGE).ToUpper()));
				return false;
			} 
			return true;
		}
		
		public void langWarningOk() {
			view.hideLangWarningScreen();
		}
		
		public new void sendText() {
			userInput.enterPressed();
		}
		
		private ChannelPrivate getPrivateChannel(string name) {
			// Private channels are fetched through the private message panel, not the shared
			// channel table.
			return privateMsgPanel.getChannel(name, true, false);
		}
		
		protected override Channel getChannel(string name) {
			// Shared channels are looked up first; any other name falls back to the private
			// message panel.
			return (channels.Get(name) ?? privateMsgPanel.getChannel(name, false, false));
		}
		
		/// <summary>
		/// Returns null when the config key is absent, otherwise the locale accepted by test.
		/// </summary>
		private Locale checkLocale(string key) {
			if (Env.Exists(key)) {
				return test(Env.GetString(key));
			} 
			return null;
		}
		
		private Locale test(string language) {
			// The argument is looked up through Env.GetString and turned into a Locale. The locale
			// is accepted only if its language appears, ignoring case, in the comma-separated
			// LANGUAGELOBBY_LANG_LIST; otherwise the result is null.
			Locale locale = Locale.GetInstance(Env.GetString(language));
			if (locale != null) {
				foreach (string lang in Env.GetString(DefaultKeySet.LANGUAGELOBBY_LANG_LIST).Split(',')) {
					if (lang.Equals(locale.getLanguage(), StringComparison.OrdinalIgnoreCase)) {
						return locale;
					} 
				}
			} 
			return null;
		}
		
		private void createLobbyChat() {
			channelLobby = new ChannelLobby(createTextArea(), getLobbyChannel());
			addChannel(channelLobby, true);
		}
		
		private void createLanguageLobbyChat() {
			setUserLang();
			// The language lobby tab exists only when ENABLE_LANGUAGELOBBY is set; otherwise
			// channelLang stays null.
			if (Env.GetBoolean(DefaultKeySet.ENABLE_LANGUAGELOBBY, false)) {
				channelLang = new ChannelLang(createTextArea(), langLobby.getLanguage());
				addChannel(channelLang, true);
			} 
		}
		
		private void setUserLang() {
			// Resolves the lobby locale in order: the user's saved chat language, the USER_LOCALE
			// key, the system default language, LANGUAGELOBBY_DEFAULT_LANG, then English. Each
			// candidate must pass test. A saved chat language overwrites any previous value;
			// otherwise an existing langLobby is kept.
			if (Env.Exists(DefaultKeySet.USER_CFG_CHAT_LANGUAGE)) {
				langLobby = test(Env.GetString(DefaultKeySet.USER_CFG_CHAT_LANGUAGE));
			} 
			if (langLobby == null) {
				langLobby = checkLocale(DefaultKeySet.USER_LOCALE);
				if (langLobby == null) {
					langLobby = test(Locale.GetDefault().getLanguage());
					if (langLobby == null) {
						langLobby = checkLocale(DefaultKeySet.LANGUAGELOBBY_DEFAULT_LANG);
						if (langLobby == null) {
							langLobby = LOCALE_ENGLISH;
						} 
					} 
				} 
			} 
		}
		
		public Locale getLangLobby() {
			return langLobby;
		}
		
		/// <summary>
		/// Does nothing until langLobby is resolved or while a VIP channel already exists.
		/// </summary>
		public void joinVipChat() {
			if (langLobby != null) {
				if (channelVip == null) {
					leaveVipChat();
					// The match is exact and case-sensitive against VIP_CHANNEL_LANG_LIST; an
					// unlisted language falls back to the English VIP channel.
					bool vipChatAvailable = Env.GetString(DefaultKeySet.VIP_CHANNEL_LANG_LIST).Split(',').ToList().Contains(langLobby.getLanguage());
					Locale lang = (!vipChatAvailable) ? LOCALE_ENGLISH : langLobby;
					channelVip = new ChannelVIP(lang.getLanguage(), createTextArea());
					addChannel(channelVip, true);
				} 
			} 
		}
		
		public void leaveVipChat() {
			if (channelVip != null) {
				removeChannel(channelVip, true);
				channelVip.DestroyTextPane();
				channelVip = null;
			} 
		}
		
		/// <summary>
		/// Tutorial channels are kept local and never joined on IRC. Every channel is registered
		/// under both its IRC name and its type key, so lookups by either work. The lobby tab
		/// highlight is refreshed after each addition.
		/// </summary>
		private void addChannel(Channel channel, bool addTab = true) {
			if (!(channel is ChannelTutorial)) {
				irc.joinChannel(channel.ircChannel);
			} 
			channels[channel.ircChannel] = channel;
			channels[channel.type.type] = channel;
			if (addTab) {
				view.addTab(channel.getIndex(), channel.getIcon());
			} 
			highlightChannel(channelLobby);
		}
		
		/// <summary>
		/// Null channels are ignored. Otherwise this reverses addChannel: it parts IRC and drops
		/// both table keys, and it keeps the tab when removeTab is false.
		/// </summary>
		private void removeChannel(Channel channel, bool removeTab = true) {
			if (channel != null) {
				irc.partChannel(channel.ircChannel);
				channels.Remove(channel.ircChannel);
				channels.Remove(channel.type.type);
				if (removeTab) {
					view.removeTab(channel.getIndex());
				} 
			} 
		}
		
		public void setSelectedTab(int index, bool userAction = false) {
			// Indices outside 0 to 4, or a tab whose channel is null, leave the active channel
			// unchanged.
			switch (index) {
				case GAME_TAB_INDEX:
					setActive(channelGame, userAction);
					break;
				case GAMEINFO_TAB_INDEX:
					setActive(channelGameInfo, userAction);
					break;
				case LOBBY_TAB_INDEX:
					setActive(channelLobby, userAction);
					break;
				case VIP_TAB_INDEX:
					setActive(channelVip, userAction);
					break;
				case LANG_TAB_INDEX:
					setActive(channelLang, userAction);
					break;
			}
		}
		
		public TextPane createTextArea(int offset = 0) {
			// On phone, 8 + offset is subtracted: a 407-wide area gives 399 with offset 0. Other
			// layouts use the full width and ignore offset.
			return new TextPane(TEXT_AREA.width - (((Env.LayoutType != LayoutType.PHONE) ? 0 : 8 + offset)), false);
		}
		
		public new static string checkChannelName(string channel) {
			return AbstractChat.checkChannelName(channel);
		}
		
		private void setActiveByType(ChatType type) {
			setActive(getChannelByType(type));
		}
		
		private void setActive(Channel channel, bool userAction = false) {
			// Null, disabled or already active channels are ignored. Otherwise the old channel is
			// deactivated before the new one takes the pane, highlight, warnings and title.
			if (channel != null && channel.isEnabled() && active != channel) {
				if (active != null) {
					active.setActive(false);
				} 
				Channel previousActiveChannel = active;
				active = channel;
				view.setTextPane(active.text);
				active.setActive(true);
				highlightChannel(active);
				checkWarnings();
				UpdateTitle();
				if (userAction) {
					// Only user-driven switches are tracked. If either side has no tab index (-1),
					// for example a private channel, it has no analytics name, so a warning is
					// logged instead.
					string newTab = tabNamesForAnalytics.Get(getTabIndex(active));
					string lastTab = tabNamesForAnalytics.Get(getTabIndex(previousActiveChannel));
					if (newTab != null && lastTab != null) {
						bool? inGame =  !(Env.GetMyGame() == null);
						TrackerAWS.SwitchScreen(EvtLoc.GPCHAT, newTab, lastTab, false, inGame);
					} else {
						Logger.warn("[AWSMA] Unknown tab for chat!");
					}
				} 
			} 
		}
		
		private void checkWarnings(bool langOnly = false) {
			// Only language lobby and VIP channels are checked, since only they carry their own
			// language.
			if (active is ChannelLang || active is ChannelVIP) {
				string lang = active.getLang();
				// A non-stealth silence for this language triggers the silenced-user JS call,
				// unless the channel is in the room language or only language checks were
				// requested.
				if (!langOnly && Env.GetClient().listener.isSilenced(lang) && !Env.GetClient().listener.isSilenceStealth(lang) && lang != Env.GetString(DefaultKeySet.ROOM_LANGUAGE)) {
					Env.InvokeLaterJSFunction("game_error_silenced_user(" + Env.GetClient().listener.getSilenceBanId(lang) + ");");
				} 
				// The foreign language screen appears once per needToShowLangWarning flag and is
				// hidden otherwise.
				if (!(lang == Env.GetString(DefaultKeySet.GAME_LANGUAGE)) && active.needToShowLangWarning) {
					active.needToShowLangWarning = false;
					view.showLangWarningScreen(Env.GetString(DefaultKeySet.LB_FOREIGN_ROOM_NOTIFICATION_ + lang.ToUpper()));
				} else {
					view.hideLangWarningScreen();
				} 
			} 
		}
		
		public void setLangChannelLang(string lang) {
			Locale locale;
			// "auto" runs the same fallback chain as setUserLang but skips the saved chat
			// language; any other value must pass test.
			if (lang == "auto") {
				locale = checkLocale(DefaultKeySet.USER_LOCALE);
				if (locale == null) {
					locale = test(Locale.GetDefault().getLanguage());
					if (locale == null) {
						locale = checkLocale(DefaultKeySet.LANGUAGELOBBY_DEFAULT_LANG);
						if (locale == null) {
							locale = LOCALE_ENGLISH;
						} 
					} 
				} 
			} else {
				locale = test(lang);
			} 
			// Expects langLobby and channelLang to exist. Nothing happens when the locale is
			// rejected or its language is unchanged.
			if (locale != null && locale.getLanguage() != langLobby.getLanguage()) {
				langLobby = locale;
				// Each channel parts IRC before setLang and is re-added afterwards, so the rejoin
				// happens after the language change. Both channels then re-arm their language
				// warning.
				removeChannel(channelLang, false);
				channelLang.setLang(locale.getLanguage());
				addChannel(channelLang, true);
				channelLang.needToShowLangWarning = true;
				if (channelVip != null) {
					removeChannel(channelVip, false);
					channelVip.setLang(locale.getLanguage());
					addChannel(channelVip, false);
					channelVip.needToShowLangWarning = true;
				} 
				checkWarnings();
			} 
		}
		
		protected override Channel active {
			get {
				// While the private message panel is visible, its active channel stands in for the
				// tabbed one.
				return (!privateMsgPanel.isVisible()) ? this._active : privateMsgPanel.getActive();
			}
			set {
				// Assigning a tabbed channel hides the private panel first, so the getter returns
				// the new value.
				if (privateMsgPanel.isVisible()) {
					privateMsgPanel.hide();
				} 
				base.active = value;
			}
		}
		
		public TextPane getChat(ChatType type) {
			Channel channel = getChannelByType(type);
			if (channel != null) {
				return channel.text;
			} 
			return null;
		}
		
		public void clear(ChatType type) {
			Channel channel = getChannelByType(type);
			if (channel != null) {
				channel.clear();
			} 
		}
		
		public void setChatFont(string font) {
		}
		
		public override void addAdminMessage(bool isChannel, string ircChannel, string nick, string action, Color color) {
			Channel channel;
			if (isChannel) {
				channel = getChannel(checkChannelName(ircChannel));
			} else { 
				// For private admin messages the conversation partner is the other side: the
				// channel argument when the nick is our own name, otherwise the nick.
				channel = getPrivateChannel((!(nick == Env.GetMe().getName())) ? nick : ircChannel);
			}
			addAdminMessageImpl(channel, isChannel, nick, action, color);
		}
		
		public override void addPrivateChatMessage(string toName, string name, string message, bool isAdmin, bool isVip, bool isSystem) {
			// Ignore entries are keyed by the lower-cased name; bit 2 of the stored flags drops
			// private messages from that user entirely.
			int? isIgnored = Env.GetClient().listener.ignoredUsers.Get(name.ToLower());
			if (checkStatus(name, toName, isVip, isAdmin, true)) {
				Color foreground;
				Color sentenceForeground;
				bool isMessageFromMe;
				if (!(isIgnored != null && (isIgnored & 2) != 0)) {
					// A recipient that matches CHAT_PREFIX_TO marks an outgoing copy of our own
					// message, drawn in our own colours.
					if (toName.ToLower() == Env.GetString("CHAT_PREFIX_TO").ToLower()) {
						foreground = chatMyNameForeground;
						sentenceForeground = chatMySentenceForeground;
						isMessageFromMe = true;
					} else { 
						foreground = chatNameForeground;
						sentenceForeground = chatSentenceForeground;
						isMessageFromMe = false;
						// Personal status 5 (shown as the away icon by StatusListener) sends an
						// automatic away reply to non-system senders.
						if (Env.GetInt(DefaultKeySet.PERSONAL_STATUS) == 5 && !isSystem) {
							irc.sendAFKMsg(name);
						} 
					} 
					// Takes the name's spelling from the player list, then from the buddy list.
					// Otherwise the client is handed a message carrying the name.
					BasicPlayer player = Env.GetPlayer(name);
					if (player == null) {
						player = Env.GetBuddy(name);
					} 
					if (player != null) {
						name = player.getName();
					} else {
						Env.GetClient().addMsg(new Msg.Str(333, name));
					} 
					ChannelPrivate channel = getPrivateChannel(name);
					bool nameInBold = false;
					if (isMessageFromMe) {
						name = Env.GetMe().getName();
						nameInBold = Env.GetBoolean(DefaultKeySet.ENABLE_OWN_NAME_AND_TEXT_IN_BOLD, false);
					} else {
						TouchSense.instance.playBuiltinEffect(1);
						// Incoming messages vibrate. They play the new-conversation sound for an
						// untouched channel, the existing-chat sound only when it has no unread
						// messages, and no sound otherwise.
						if (channel.isVirgin()) {
							Env.GetAudioSystem().play(DefaultKeySet.SF_MSG_FROM_NEW_PLAYER, 1.0f, -1, 1, false, 3);
						} else if (!channel.hasUndreadMsg()) {
							Env.GetAudioSystem().play(DefaultKeySet.SF_MSG_FROM_PLAYER_IN_EXISTING_EXISTING_CHAT, 1.0f, -1, 1, false, 3);
						} 
					} 
					// "/me waves" becomes " waves" and is shown in action colours.
					if (message.IndexOf("/me ", StringComparison.Ordinal) == 0) {
						message = ' ' + message.Substring(4);
						channel.addMsg(isMessageFromMe, "<0>", Env.GetColor("CHAT_STAR_FOREGROUND"), nameInBold, name, Env.GetColor("CHAT_NAME_FOREGROUND"), nameInBold, true, message, Env.GetColor("CHAT_ACTION_FOREGROUND"), nameInBold);
					} else { 
						channel.addMsg(isMessageFromMe, " ", foreground, nameInBold, name, foreground, nameInBold || Env.GetBoolean(DefaultKeySet.ENABLE_BOLD_CHAT_NAMES, false), true, (LayoutType.Tablet != Env.LayoutType) ? "\u0001" : DELIMITER_TABLET, foreground, nameInBold, message, sentenceForeground, nameInBold);
					} 
					highlightChannel(channel);
					channel.newPrivateMsg(name, message);
				} 
			}
		}
		
		public void UpdateUnreadMsg() {
			// Sums unread counts over all private channels and passes the total to
			// OnPrivateMessage subscribers.
			int count = 0;
			foreach (ChannelPrivate c in privateMsgPanel.channels) {
				count += c.getUndreadMsg();
			} 
			if (privateMessageHandler != null) {
				privateMessageHandler(count);
			} 
		}
		
		public void showIgnoredList() {
			addInfoMessage(Env.GetString(DefaultKeySet.LB_IGNORELIST_HEAD));
			Dictionary<string, int?> ignoredUsers = Env.GetClient().listener.ignoredUsers;
			// The ignore dictionary is locked while its keys are listed between the header and
			// footer lines.
			lock ((ignoredUsers)){
				foreach (string nick in Env.GetClient().listener.ignoredUsers.Keys) {
					addInfoMessage(nick);
				} 
			} 
			addInfoMessage(Env.GetString(DefaultKeySet.LB_IGNORELIST_TAIL));
		}
		
		public static void commandBan(string nick) {
			// Needs ban or silence permission. An online player is found by the trimmed nick; a
			// name not in the list can be banned only with remote ban permission.
			if (Env.GetBoolean(DefaultKeySet.PERMISSION_BAN, false) || Env.GetBoolean(DefaultKeySet.PERMISSION_SILENCE, false)) {
				BasicPlayer player = Env.GetPlayer(nick.Trim());
				if (player != null) {
					new OverlayBanNew(player.Name).showPanel(false);
				} else if (Env.GetBoolean(DefaultKeySet.PERMISSION_BAN_REMOTE, false)) {
					new OverlayBanNew(nick).showPanel(false);
				} else {
					Env.GetChat().addInfoMessage("Please select a name in the playerlist to ban someone.");
				} 
			} 
		}
		
		public new void adminWanted() {
			// A stealth-silenced user sees only the usual confirmation text and nothing is sent.
			// Other silenced users get a refusal dialog. Everyone else gets the dialog and the
			// confirmation, and the request is sent in the lobby language and tracked.
			if (Env.GetClient().listener.isSilenced(null) && Env.GetClient().listener.isSilenceStealth(null)) {
				addInfoMessage(Env.GetString(DefaultKeySet.LB_POPUP_ADMIN_WANTED_USER_TEXT));
			} else if (Env.GetClient().listener.isSilenced(null)) {
				new OverlayPanel(0, string.Empty, Env.GetString(DefaultKeySet.LB_SILENCED_PLAYER_ADMIN_WANTED), new string[]{
						Env.GetString(DefaultKeySet.LB_OK)
					}, null, 310, null, null).showPanel(false);
			} else { 
				new OverlayPanel(0, string.Empty, Env.GetString(DefaultKeySet.LB_ADMIN_WANTED_DIALOG_TEXT), new string[]{
						Env.GetString(DefaultKeySet.LB_OK)
					}, null, 310, null, null).showPanel(false);
				addInfoMessage(getActiveChannel(), Env.GetString(DefaultKeySet.LB_POPUP_ADMIN_WANTED_USER_TEXT), Env.GetColor(DefaultKeySet.CL_POPUP_ADMIN_WANTED_USER_TEXT));
				irc.adminWanted(langLobby);
				Tracker.adminWanted();
			} 
		}
		
		public void joinAdminChat() {
		}
		
		public void leaveAdminChat() {
		}
		
		public void connect() {
			irc.connect();
		}
		
		public void rejoin() {
			irc.rejoin(string.Empty);
		}
		
		public void disconnect(bool stopListener) {
			irc.disconnect(stopListener);
		}
		
		public string getGameChannel() {
			// An empty string means no game channel.
			if (channelGame == null || channelGame.ircChannel == null) {
				return string.Empty;
			} 
			return channelGame.ircChannel;
		}
		
		public string getLobbyChannel() {
			// In this mode the lobby name gets a language suffix: CHAT_IRC_CHANNEL "#bingo", port
			// 1234 and "nl" give "#bingo.1234.nl". setUserLang runs first, so the suffix follows
			// the current lobby locale.
			if (Env.GetBoolean("ENABLE_MEGABINGO_MODE", true)) {
				setUserLang();
				string lang = langLobby.getLanguage();
				// Merge keys 0 to 9 are scanned and split on commas or spaces. The first list that
				// contains the language replaces the suffix, so "nl, de" under key 3 turns "de"
				// into "lobby_3".
				for (int i = 0; i < 10; i++) {
					if (Env.Exists(DefaultKeySet.LANGUAGELOBBY_MERGE_LANGS_ + i)) {
						var langsArray = Regex.Split(Env.GetString(DefaultKeySet.LANGUAGELOBBY_MERGE_LANGS_ + i).ToLower(), "[, ]+");
						if (langsArray.ToList<string>().Contains(langLobby.getLanguage())) {
							lang = "lobby_" + i;
							break;
						} 
					} 
				}
				return checkChannelName(Env.GetString(DefaultKeySet.CHAT_IRC_CHANNEL) + "." + Env.GetInt(DefaultKeySet.GAME_PORT) + "." + lang);
			}
			return checkChannelName(Env.GetString(DefaultKeySet.CHAT_IRC_CHANNEL) + "." + Env.GetInt(DefaultKeySet.GAME_PORT));
		}
		
		public void startChecker() {
			irc.startChecker();
		}
		
		public void sendChatKey(string key) {
			irc.sendChatKey(key);
		}
		
		public override void processUserInput(string message) {
			int toPlayerId = -1;
			// In a private channel toPlayerId is the recipient's id, or -1 if unknown. "/as "
			// commands go out addressed to the player name instead of the channel.
			if (active.type == ChatType.PRIVAT) {
				string playerName = ((ChannelPrivate)active).name;
				if (playerName != null) {
					BasicPlayer player = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);
					if (player != null) {
						toPlayerId = player.getId();
					} 
				}
				if (message.ToLower().StartsWith("/as ")) {
					irc.processUserInput(playerName, message, active.getLang(), toPlayerId);
					return;
				} else if (!message.ToLower().StartsWith("/") || message.ToLower().StartsWith("/me ")) {
					// Plain text and "/me " lines become private sends: "hi" to Anna becomes "/msg
					// Anna hi". Other slash commands pass through unchanged.
					message = "/msg " + playerName + " " + message;
				}
			}
			// A stored false for the first-time-chat flag is switched to true.
			if (!Env.GetBoolean(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_CHAT, true)) {
				Env.SetUserValue(DefaultKeySet.USER_CFG_STATS_FIRST_TIME_CHAT, true);
			}
			irc.processUserInput(active.ircChannel, message, active.getLang(), toPlayerId);
			// Game chat sends are tracked unless the player state is 9.
			if (active.type == ChatType.GAME && Env.GetClient().listener.getPlayerState() != 9) {
				Tracker.communityGameChatSent();
			}
		}
		
		public void openPrivatChannel(string player) {
			privateMsgPanel.openPrivatChannel(player);
		}
		
		public void hideGameRoom() {
			hideQuickChat();
			// Switches to the lobby before removing the game tabs, so the active channel is never
			// one that has been removed.
			if (active == channelGame || active == channelGameInfo) {
				setActive(channelLobby);
			} 
			removeChannel(channelGame, true);
			removeChannel(channelGameInfo, true);
			channelGame = null;
			channelGameInfo = null;
			view.selectTab(getTabIndex(active));
		}
		
		public void showGameRoom(bool isPlayer) {
			// The channel name extends the lobby name with the game id, plus ".snoop" for
			// spectators, for example "#bingo.1234.nl.game17.snoop".
			channelGame = new ChannelGame(createTextArea(), getLobbyChannel() + ".game" + Env.GetMe().getGameId() + (!isPlayer ? ".snoop" : string.Empty), isPlayer);
			addChannel(channelGame, true);
			setActiveByType(ChatType.GAME);
			// Game id 28 adds a game info tab, and game id 33 opens quick chat instead.
			if (Env.GetClient().game_id == 28) {
				channelGameInfo = new ChannelGameInfo(createTextArea());
				addChannel(channelGameInfo, true);
			} else if (Env.GetClient().game_id == 33) {
				showQuickChat(channelGame);
			}
		}
		
		public void requestFocus() {
		}
		
		public void addText(string str) {
			userInput.addText(str);
		}
		
		public void insertIcon(string id) {
			userInput.insertIcon(id);
		}
		
		public void correctPrivateChatName(string playerName) {
			privateMsgPanel.correctChannelName(playerName);
		}
		
		public string getActivePrivatChatName() {
			if (active.type == ChatType.PRIVAT) {
				return ((ChannelPrivate)active).name;
			} 
			return null;
		}
		
		public static int getLangID(string lang) {
			// Each known code maps to a distinct power of two, so values can be combined as bit
			// flags. Case is ignored ("DE" gives 2); null and unknown codes give 0.
			if (lang == null) {
				return 0;
			} 
			string language = lang.ToLower();
			if (language != null) {
				switch (language) {
					case "en":
						return 4;
					case "nl":
						return 1;
					case "de":
						return 2;
					case "es":
						return 8;
					case "fr":
						return 16;
					case "it":
						return 32;
					case "pt":
						return 64;
					case "int":
						return 128;
				} 
			} 
			return 0;
		}
		
		protected override void highlightChannel(Channel ch) {
			// Only the five tabbed channels have tabs to highlight; other channels are ignored.
			if (ch == channelLobby) {
				view.highlightTab(LOBBY_TAB_INDEX, ch == active, ch.getUndreadMsg());
			} else if (ch == channelGame) {
				view.highlightTab(GAME_TAB_INDEX, ch == active, ch.getUndreadMsg());
			} else if (ch == channelLang) {
				view.highlightTab(LANG_TAB_INDEX, ch == active, ch.getUndreadMsg());
			} else if (ch == channelVip) {
				view.highlightTab(VIP_TAB_INDEX, ch == active, ch.getUndreadMsg());
			} else if (ch == channelGameInfo) {
				view.highlightTab(GAMEINFO_TAB_INDEX, ch == active, ch.getUndreadMsg());
			} 
		}
		
		public void closePrivateChat() {
			privateMsgPanel.hide();
		}
		
		public void closeChatStartHapticEffect() {
			TouchSense.instance.playBuiltinEffect(111);
		}
		
		public void closeChatStopHapticEffect() {
			TouchSense.instance.stopPlayingBuiltinEffect();
		}
		
		public void showTutorialChat() {
			ChannelTutorial tut = new ChannelTutorial(createTextArea());
			addChannel(tut, false);
			setActive(tut, false);
		}
		
		public void hideTutorialChat() {
			// Only acts while the tutorial is active. The channel is kept so it can be removed
			// after the lobby takes over.
			if (active.type == ChatType.TUTORIAL) {
				Channel tut = active;
				setActive(channelLobby, false);
				removeChannel(tut, false);
			} 
		}
		
		protected override void declineMsg(string name) {
			irc.declineMsg(name);
		}
		
		private int getTabIndex(Channel channel) {
			// Returns -1 for channels without a tab, such as private or tutorial channels.
			int index = -1;
			if (channel == channelGame) {
				index = GAME_TAB_INDEX;
			} else if (channel == channelGameInfo) {
				index = GAMEINFO_TAB_INDEX;
			} else if (channel == channelLobby) {
				index = LOBBY_TAB_INDEX;
			} else if (channel == channelVip) {
				index = VIP_TAB_INDEX;
			} else if (channel == channelLang) {
				index = LANG_TAB_INDEX;
			} 
			return index;
		}
		
		public void ChangePlayerStatus() {
			playerStatus.Show();
		}
		
		public void OnDestroy() {
			// Private chat names are written to PlayerPrefs before the IRC client shuts down.
			savePrivateChannels();
			irc.OnDestroy();
		}
		
		private void ClearPrivateChats() {
			privateMsgPanel.clearPrivateChats();
		}
		
		public override void Done() {
			userInput.Done();
		}
		
		public void RemovePrivateChannels() {
			// Subscribers are told the unread count is zero before the private chats are cleared.
			if (privateMessageHandler != null) {
				privateMessageHandler(0);
			} 
			ClearPrivateChats();
		}
		
		public void savePrivateChannels() {
			// Saving is skipped unless both a user name and an encrypted password are set. Names
			// are stored as SavedPrivateChats0, 1, and so on, in panel order.
			if (string.IsNullOrEmpty(Env.GetString(DefaultKeySet.USER)) || string.IsNullOrEmpty(Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED))) {
				return;
			}
			int count = 0;
			foreach (ChannelPrivate channel in privateMsgPanel.channels) {
				PlayerPrefs.SetString("SavedPrivateChats" + count, channel.name);
				count++;
			}
			PlayerPrefs.Save();
		}
		
		public void loadPrivateChannels() {
			// Saved chats are reopened only if they were saved by the current user. Keys are read
			// from index 0 until the first empty one, and each key read is deleted. The current
			// user is then recorded as the owner.
			bool loadlastPrivateChats = PlayerPrefs.GetString("SavedPrivateChatsOwner") == Env.GetString(DefaultKeySet.USER);
			string name;
			int count = 0;
			do {
				name = PlayerPrefs.GetString("SavedPrivateChats" + count);
				if (!string.IsNullOrEmpty(name)) {
					if (loadlastPrivateChats) { 
						privateMsgPanel.getChannel(name, true, false);
					} 
				} 
				PlayerPrefs.DeleteKey("SavedPrivateChats" + count);
				count++;
			} while (!string.IsNullOrEmpty(name));
			PlayerPrefs.SetString("SavedPrivateChatsOwner", Env.GetString(DefaultKeySet.USER));
		}
		
		public void UpdateTitle() {
			string title = string.Empty;
			if (active == channelGame) {
				title = Env.GetString(DefaultKeySet.LB_TAB_GAME);
			} else if (active == channelGameInfo) {
			} else if (active == channelLobby) {
				title = Env.GetString(DefaultKeySet.LB_TAB_LOBBY);
				// On phone the lobby title shows a positive player count, for example "Lobby
				// (42)". The game info tab has no title.
				if (Env.LayoutType == LayoutType.PHONE && Env.GetClient().contentPane != null) {
					int playerCount = Env.GetClient().contentPane.PlayerTable.PlayersNumber;
					if (playerCount > 0) {
						title = title + " (" + playerCount + ")";
					} 
				} 
			} else if (active == channelVip) {
				title = Env.GetString(Env.GetString("LB_TAB_VIP"));
			} else if (active == channelLang) {
				// The <lang> placeholder in the language lobby title is replaced with the lobby
				// locale's display language before the final lookup.
				title = Env.GetString(Env.GetString(DefaultKeySet.LB_TAB_LANGUAGELOBBY).Replace("<lang>", langLobby.getDisplayLanguage()));
			} 
			view.SetTitle(title);
		}
		
		public void UpdateLayout() {
			view.UpdateLayout();
		}
		
		public void HideStatusPanel() {
			view.HideStatusPanel();
		}
		
		public void SetHeaderVisible(bool visible) {
			view.SetHeaderVisible(visible);
		}
		
		public override LinkedList<string> getChannelList() {
			LinkedList<string> list = base.getChannelList();
			// When a broadcast prefix is configured, adds a channel named prefix.game_id.language
			// to the base list.
			if (Env.Exists(DefaultKeySet.CHAT_IRC_BROADCAST_CHANNEL_PREFIX)) {
				setUserLang();
				list.AddLast(Env.GetString(DefaultKeySet.CHAT_IRC_BROADCAST_CHANNEL_PREFIX) + "." + Env.GetClient().game_id + "." + langLobby.getLanguage());
			} 
			return list;
		}
		
		public void ChatPopUpAnimationCompleted() {
			if (chatPopUpHandler != null) {
				// Player states 0 and 2 suppress the pop-up event.
				if (Env.GetClient().listener.getPlayerState() == 0 || Env.GetClient().listener.getPlayerState() == 2) {
					return;
				} 
				chatPopUpHandler();
			} 
		}
		
		public class StatusListener: ItemListener {
			private readonly Chat presenter;
			public StatusListener(Chat presenter) {
				this.presenter = presenter;
			}
			
			public void itemChanged(Item item) {
				// Status codes 0, 5, 6 and 7 map to the normal, away, busy and invisible icons;
				// any other code sends an empty icon id.
				int status = ((BasicPlayer)item).getPersonalStatus();
				string iconId = string.Empty;
				if (status == 0) {
					iconId = "status_normal";
				} else if (status == 5) {
					iconId = "status_away";
				} else if (status == 6) {
					iconId = "status_busy";
				} else if (status == 7) {
					iconId = "status_invisible";
				} 
				presenter.view.SetStatusIcon(iconId);
			}
		}
		
		private class LobbyPlayerNumbersListener: ListListener {
			private readonly Chat presenter;
			public LobbyPlayerNumbersListener(Chat presenter) {
				this.presenter = presenter;
			}
			
			public void listChanged(ItemsList list) {
				// Only the lobby title shows the player count, so other active tabs need no
				// refresh.
				if (presenter.active == presenter.channelLobby) {
					presenter.UpdateTitle();
				} 
			}
		}
	}

}
