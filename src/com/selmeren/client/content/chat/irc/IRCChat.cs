/*
 * Connects the game's chat window to an IRC connection in both directions. The constructor builds
 * an IRCClient that calls back into this object, and reads the colours used for local lines. Typed
 * input goes to processUserInput: it parses slash commands, tags plain text with the sender's
 * role, sends it over IRC and tells the game client about the chat activity. Incoming IRC events
 * arrive through the on* callbacks and are passed to the ChatProxy wrapper for display. The
 * lastSent and lastReceive nicks are shared between onPrivMsg and the /msg shortcuts, and connect
 * starts the checker before it opens the connection.
 */
namespace com.selmeren.client.content.chat.irc
{
	using System;
	using System.Linq;

	using com.selmeren.billing;
	using com.selmeren.client.data;
	using com.selmeren.client.data.player;
	using com.selmeren.client.data.tracking;
    using com.selmeren.client.data.tracking.aws;
    using com.selmeren.client.gui;
	using com.selmeren.client.nio;
	using com.selmeren.client.nio.cmd;
	using com.selmeren.nio;
	using com.selmeren.util;
	using com.selmeren.util.support;

    using Fabric.Crashlytics;

    using DG.Tweening;

	public class IRCChat 
	{
		/// <summary>
		/// These colours are read once from Env in the constructor. cInfo colours every local info,
		/// usage and error line; the other three colour the parts of an action line in onAction.
		/// </summary>
		private readonly Color cName;
		private readonly Color cInfo;
		private readonly Color cAction;
		private readonly Color cStar;

        private readonly IRCClient irc;
        /// <summary>
        /// Holds the nick of the last player named in a /msg recipient list, and is the target of
        /// "/msg .". It stays null until such a send succeeds.
        /// </summary>
        private string lastSent;
        /// <summary>
        /// Holds the nick of the last other player who sent a private message, and is the target of
        /// "/msg ,". It stays null until one arrives.
        /// </summary>
        private string lastReceive;

        /// <summary>
        /// Every message shown to the user goes through this proxy, which wraps the Chat given to
        /// the constructor.
        /// </summary>
        internal ChatProxy chat;
		

		public IRCChat(Chat chat)
		{
			this.chat = new ChatProxy(chat);

			// CHAT_SERVER takes priority only when it exists and is non-empty. If it is set to "",
			// the code falls back to GAME_SERVER as if it were missing.
			string server = null;
		    if (Env.Exists("CHAT_SERVER"))
		    {
		        server = Env.GetString("CHAT_SERVER");
		    }
		    if (string.IsNullOrEmpty(server))
		    {
		        server = Env.GetString(DefaultKeySet.GAME_SERVER);
		    }
			// The client gets this instance as its callback target, so IRC events come back
			// through the on* methods below.
			this.irc = new IRCClient(this, server, Env.GetInt(DefaultKeySet.CHAT_IRC_PORT), Env.GetString(DefaultKeySet.USER), Env.GetString("CHAT_IRC_PASSWORD"));

			cName = Env.GetColor(DefaultKeySet.CHAT_NAME_FOREGROUND);
			cInfo = Env.GetColor(DefaultKeySet.CHAT_INFO_FOREGROUND);
			cAction = Env.GetColor("CHAT_ACTION_FOREGROUND");
			cStar = Env.GetColor("CHAT_STAR_FOREGROUND");
		}

		public void setHybridChat(HybridChat hybridChat)
		{
		}
		
		public virtual void joinChannel(string channel)
		{
			this.irc.doJoin(channel);
		}

		public virtual void partChannel(string channel)
		{
			this.irc.doPart(channel);
		}

		public virtual bool isConnected()
		{
			return this.irc.isConnected();
		}

		public void connect()
		{
            // The checker is started before the connection is opened.
            startChecker();
			this.irc.connect();
		}

		public void disconnect(bool stopListener)
		{
			// The caller's stopListener flag is passed through, and the second argument is always
			// false from here.
			this.irc.disconnect(stopListener, false);
		}

		public void onMsg(string channel, string nick, string msg, bool isAdmin, bool isVip, bool isHistory = false)
		{
			this.chat.addChatMessage0(channel, nick, msg, isAdmin, isVip, isHistory);
		}

        public void onAction(string channel, string nick, string action)
		{
            // An action is shown as a "*" in the star colour, then the nick in the name colour,
            // then the action text in the action colour.
            this.chat.addChatMessage1(channel, "*", String.Empty, nick, action, cStar, cName, cAction);
		}

        public void onPrivMsg(string nickFrom, string nickTo, string msg,
                              bool isAdmin, bool isVip, bool isSystem)
		{
			// Messages addressed to the OMNIPRESENT nick are dropped, with a case-insensitive
			// comparison.
			if (nickTo.Equals(Env.GetString(DefaultKeySet.OMNIPRESENT), StringComparison.OrdinalIgnoreCase))
			{
                // hidden client, do not show messages
				return;
			}
			// Any text from the OMNIPRESENT nick is kept out of the chat window. Only text
			// starting with "700" has an effect: it makes the client request a chat key from the
			// game server.
			if (nickFrom.Equals(Env.GetString(DefaultKeySet.OMNIPRESENT), StringComparison.OrdinalIgnoreCase))
			{
				if (msg.StartsWith("700"))
				{
					Env.GetClient().addMsg(Protocol.MC_REQ_CHAT_KEY);
				}
			}
			else
			{
                if (!nickFrom.Equals(Env.GetString(DefaultKeySet.USER)))
				{
                    // The user's own echoed messages are not stored here, so "/msg ," replies to
                    // the other party.
                    this.lastReceive = nickFrom;
				}
				
				// The prefix and name shown are always those of the other party. If the user
				// "anna" writes to "bob", the line shows CHAT_PREFIX_TO and "bob". If "bob" writes
				// to "anna", it shows CHAT_PREFIX_FROM and "bob".
				var prefix = !Env.GetString(DefaultKeySet.USER).Equals(nickFrom, StringComparison.OrdinalIgnoreCase) 
					? Env.GetString("CHAT_PREFIX_FROM") : Env.GetString("CHAT_PREFIX_TO");
				
				var from = !Env.GetString(DefaultKeySet.USER).Equals(nickFrom, StringComparison.OrdinalIgnoreCase) 
					? nickFrom : nickTo;

                if (Env.GetString(DefaultKeySet.USER).Equals(nickFrom, StringComparison.OrdinalIgnoreCase))
				{
					// Report to the server that a player has messaged another player
					Env.GetClient().addMsg(new Msg.Str((short) 316, nickTo));
				}

				this.chat.addPrivateChatMessage(prefix, from, msg, isAdmin, isVip, isSystem);
			}
		}

		public void onNotice(string nick, string notice)
		{
			this.chat.addChatNotice(nick, notice);
		}

		public void onNickChanged()
		{
		}
		 
		public void onJoin(string channel)
		{
			Logger.info("joined " + channel);
		}

		public void onPart()
		{
		}

		public void onQuit()
		{
		}

		public void onKick(string channel, string nick, string reason)
		{
			this.chat.addKickInfoMessage(channel, nick, reason);
		}

		public void setTopic()
		{
		}

		public void onError(string error)
		{
			Logger.warn("" + error);
			// IRC errors are logged and also shown in the lobby tab, whichever channel caused
			// them.
			this.chat.addInfoMessage(ChatType.LOBBY, "Error occured: " + error, cInfo);
		}

        public virtual void startChecker()
		{
            this.irc.startChecker();
		}

		/// <summary>
		/// chatLang is used only to ask the listener whether that language is silenced, and the
		/// negated answer is passed to doMsg/doPrivMsg. recipient is passed on unchanged to
		/// TrackerAWS.SendMessage.
		/// </summary>
		public void processUserInput(string channel, string message, string chatLang, int recipient = -1)
		{
			// Input starting with "/" is a command. The branches below are tested in order and the
			// first match wins, so a command that fails its role check falls through to later
			// branches.
			if (message.StartsWith("/"))
			{
				// The input is split at the first space. For "/msg bob hi", params becomes "bob
				// hi", and "/fps" with no space gives an empty params.
				int i = message.IndexOf(' ');
                string cmd = i != -1 ? JavaHelper.substring(message, 1, i) : message.Substring(1);
                string @params = i != -1 ? message.Substring(i + 1) : String.Empty;

				if (cmd.Equals("me", StringComparison.OrdinalIgnoreCase))
				{
					message = '\u0001' + "ACTION " + @params + '\u0001';
                    this.irc.doMsg(channel, message, !Env.GetClient().listener.isSilenced(chatLang));
                    Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
                    TrackerAWS.SendMessage(recipient);
				}
				else if (Env.GetBoolean(DefaultKeySet.PERMISSION_ADMINSAY, false)
				    && Env.GetMe().isAdmin()
                    && (cmd.ToLower().Equals("adminsay") || 
                        cmd.ToLower().Equals("as") ||
				        cmd.ToLower().Equals("asay")))
				{
					// The payload is the admin group id, '#', the icon name, a space and the text,
					// all inside a CTCP ADMINSAY frame. A "channel" that is not an IRC channel
					// name is treated as a nick and gets the message privately.
					message = '\u0001' + "ADMINSAY " + Env.GetString(DefaultKeySet.MY_ADMIN_GROUP_ID) + '#' + Env.GetMe().getIconName() + " " + @params + '\u0001';
					if (IRCClient.isChannel(channel))
					{
                        this.irc.doMsg(channel, message, !Env.GetClient().listener.isSilenced(chatLang));
					}
					else
					{
					    // private adminsay
                        this.irc.doPrivMsg(channel, message, !Env.GetClient().listener.isSilenced(chatLang));
					}
					Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
				}
                else if (cmd.Equals("msg", StringComparison.OrdinalIgnoreCase))
				{
                    // A blank or whitespace-only target shows a hint and sends nothing.
                    if (@params.Trim().Length == 0)
					{
						this.chat.addInfoMessage(channel, "You must specify a nickname or channel!", cInfo);
					}
					else
					{
                        // The recipient is everything before the first space and the text is the
                        // rest. "/msg bob" alone leaves the text empty and is rejected below.
                        i = @params.IndexOf(' ');
						string rcpt;
						string text;
                        if (i != -1)
						{
                            rcpt = JavaHelper.substring(@params, 0, i);
                            text = @params.Substring(i + 1);
						}
						else
						{
                            rcpt = @params;
							text = "";
						}

						if (text.Length == 0)
						{
							this.chat.addInfoMessage(channel, "You must specify a message!", cInfo);
						}
						else
						{
							// Admins and employees get the ADMINMSG tag ahead of any VIP tag.
							// Other users send the text without a tag.
							if (Env.GetMe().isAdmin() || Env.GetMe().isEmployee())
							{
								text = '\u0001' + "ADMINMSG " + text + '\u0001';
							}
							else if (Env.GetMe().isVip() || Env.GetMe().isSVip())
							{
							    text = '\u0001' + "VIPMSG " + text + '\u0001';
							}
						    
						    // Three recipients are shortcuts: "." means lastSent, "," means
						    // lastReceive and "*" means the current channel. Any other recipient
						    // is read as a comma-separated list of nicks.
						    if (rcpt.Equals("."))
							{
								if (lastSent != null)
								{
                                    this.irc.doPrivMsg(lastSent, text, !Env.GetClient().listener.isSilenced(chatLang));
									Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
	                                TrackerAWS.SendMessage(recipient);
								}
								else
								{
									this.chat.addInfoMessage(channel, "You have not sent a message to anyone yet", cInfo);
								}
							}
							else if (rcpt.Equals(","))
							{
								if (lastReceive != null)
								{
                                    this.irc.doPrivMsg(lastReceive, text, !Env.GetClient().listener.isSilenced(chatLang));
									Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
	                                TrackerAWS.SendMessage(recipient);
								}
								else
								{
									this.chat.addInfoMessage(channel, "You have not received a message from anyone yet", cInfo);
								}
							}
							else if (rcpt.Equals("*"))
							{
								this.irc.doMsg(channel, text, !Env.GetClient().listener.isSilenced(chatLang));
								Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
	                            TrackerAWS.SendMessage(recipient);								
							}
							else
							{
								// Each name in the list is checked separately. For "/msg
								// bob,al-1,x!y hi", bob and al-1 are each sent the text with their
								// own activity and tracking calls, x!y gets a "no such player"
								// line, and lastSent ends up as al-1.
								var st = new StringTokenizer(rcpt, ",");

								while (st.hasMoreTokens())
								{
									var sendTo = st.nextToken();
                                    if (isCorrectPlayerName(sendTo))
                                    {
										lastSent = sendTo;
                                        this.irc.doPrivMsg(lastSent, text, !Env.GetClient().listener.isSilenced(chatLang));
										Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
	                                    TrackerAWS.SendMessage(recipient);
                                    }
                                    else
                                    {
										this.chat.addInfoMessage(channel, UIUtils.insert(Env.GetString(DefaultKeySet.LB_CHAT_NO_SUCH_PLAYER), sendTo), cInfo);
                                    }
								}
							}
						}
					}
				}
				else if (cmd.Equals("report", StringComparison.OrdinalIgnoreCase))
				{
					// A REPORTABLE value of 0 turns the command off for everyone.
					if (Env.GetInt("REPORTABLE") == 0)
					{
						this.chat.addInfoMessage(channel, "Command /report is disabled", cInfo);
					}
					else
					{
						// If there is no space, all of params (which may be empty) is the reported
						// name and the reason stays empty. The report goes out tagged with the
						// lobby channel, not the channel it was typed in.
						i = @params.IndexOf(' ');
						string whom;
						string reason = string.Empty;
						if (i != -1)
						{
							whom = JavaHelper.substring(@params, 0, i);
							reason = @params.Substring(i + 1);
						}
						else
						{
							whom = @params;
						}

						Env.GetClient().addMsg(new CReport(this.chat.getLobbyChannel(), whom, reason));
				    }
                }
              	else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_IGNORELIST), StringComparison.OrdinalIgnoreCase))
                {
                    this.chat.showIgnoredList();
                }
                else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_IGNORE), StringComparison.OrdinalIgnoreCase) ||
                         cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_IGNORE2)))
                {
                    // The same CIgnore message serves both commands. Ignore sends the IGNORED
                    // reason as a positive value, and unignore sends it negated.
                    @params = @params.Trim();
                    if (@params.Length > 0)
                    {
                        Env.GetClient().addMsg(new CIgnore(-1, @params, (int)CommentReason.IGNORED));
                        Tracker.ignore();
                    }
                }
                else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_UNIGNORE), StringComparison.OrdinalIgnoreCase) ||
                         cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_UNIGNORE2)))
                {
                    // Either configured "all" keyword clears the whole ignore list. Anything else
                    // is treated as one player name, and empty input sends nothing.
                    if (@params.Trim().Equals(Env.GetString(DefaultKeySet.COMMAND_UNIGNORE_ALL)) ||
                        @params.Trim().Equals(Env.GetString(DefaultKeySet.COMMAND_UNIGNORE_ALL2)))
                    {
                        Env.GetClient().addMsg(Protocol.MC_STOP_IGNORE_ALL);
                    }
                    else
                    {
                        @params = @params.Trim();
                        if (@params.Length > 0)
                        {
                            Env.GetClient().addMsg(new CIgnore(-1, @params, -((int)CommentReason.IGNORED)));
                        }
                    }
                }
                else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_ADD_BUDDY), StringComparison.OrdinalIgnoreCase)
                    && this.hasVipOptions())
                {
                    // Only users who pass hasVipOptions can add a buddy. For anyone else, the
                    // command falls through to the later branches and may end up as a UIChatCmd.
                    Env.GetClient().addMsg(new Msg.Str((short)356, @params.Trim()));
                }
                else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_REMOVE_BUDDY), StringComparison.OrdinalIgnoreCase)
                    && this.hasVipOptions())
                {
                    // Removal needs the name to be found in the local buddy data, because the
                    // message carries the buddy's id. An unknown name is silently ignored.
                    BasicPlayer buddy = Env.GetBuddy(@params.Trim());
                    if (buddy != null)
                    {
                        Env.GetClient().addMsg(new Msg.Int((short)352, buddy.getId()));
                    }
                }
                else if (cmd.Equals("ban", StringComparison.OrdinalIgnoreCase) &&
                         Env.GetMe().isAdmin())
                {
                    this.chat.commandBan(@params);
                }
                else if (cmd.Equals("afk", StringComparison.OrdinalIgnoreCase) &&
                         this.hasVipOptions())
                {
                    // Optional text after /afk replaces the auto-reply that sendAFKMsg sends. The
                    // status then toggles: AWAY becomes NORMAL, and any other status becomes AWAY.
                    // The new status is stored locally and reported to the server.
                    if (@params.Trim().Length > 0)
                    {
                        Env.Put(DefaultKeySet.LB_CHAT_SORRY_IM_AFK, @params.Trim());
                    }
                    if (Env.GetInt(DefaultKeySet.PERSONAL_STATUS) == (int)PersonalStatus.AWAY)
                    {
						this.chat.addInfoMessage(Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_NORMAL_CHAT_TEXT));
                        Env.Put(DefaultKeySet.PERSONAL_STATUS, (int)PersonalStatus.NORMAL);
                        Env.GetClient().addMsg(new Msg.Int((short)379, (int)PersonalStatus.NORMAL));
                    }
                    else
                    {
                        this.chat.addInfoMessage(Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_AWAY_CHAT_TEXT));
                        Env.Put(DefaultKeySet.PERSONAL_STATUS, (int) PersonalStatus.AWAY);
                        Env.GetClient().addMsg(new Msg.Int((short)379, (int)PersonalStatus.AWAY));
                    }
                }
				else if (cmd.Equals(Env.GetString(DefaultKeySet.COMMAND_AUTOJOIN),
				    StringComparison.OrdinalIgnoreCase))
				{
				    // The setting toggles, and the message shown describes the new state, not the
				    // old one.
				    if (Env.GetBoolean(DefaultKeySet.USER_CFG_DISABLE_AUTOJOIN, false))
				    {
					    this.chat.addInfoMessage(channel, Env.GetString(DefaultKeySet.LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_ENABLED), cInfo);
					    Env.SetUserValue(DefaultKeySet.USER_CFG_DISABLE_AUTOJOIN, false);
				    }
				    else
				    {
					    this.chat.addInfoMessage(channel, Env.GetString(DefaultKeySet.LB_CHAT_COMMAND_AUTOJOIN_MESSAGE_DISABLED), cInfo);
					    Env.SetUserValue(DefaultKeySet.USER_CFG_DISABLE_AUTOJOIN, true);
				    }
				}
				else if (cmd.Equals("info", StringComparison.OrdinalIgnoreCase))
				{
					// Sends a message with no payload.
					Env.GetClient().addMsg(new Msg(395));
				}
				else if (cmd.Equals("sjc", StringComparison.OrdinalIgnoreCase) 
				        && Env.GetMe().isEmployee() 
				        && Env.GetMe().isAdmin())
				{
				    if (@params.Trim().Length == 0)
				    {
				        this.chat.addInfoMessage(channel, "usage: sjc <user name> [<email>]", cInfo);
				    }
				    else
				    {
				        @params = @params.Trim();
				        string name = @params;
                        string mail = null;
                        i = @params.IndexOf(' ');
                        if (i != -1)
                        {
                            name = JavaHelper.substring(@params, 0, i);
                            mail = @params.Substring(i + 1).Trim();
                        }
				    }
				}
				else if (cmd.Equals("suspend", StringComparison.OrdinalIgnoreCase) 
				        && Env.GetMe().isEmployee() 
				        && Env.GetMe().isAdmin())
				{
				    // suspend and resume send the trimmed player name, and differ only in message
				    // code. Both are limited to users who are employees and admins at once.
				    if (@params.Trim().Length == 0)
				    {
				        this.chat.addInfoMessage(channel, "usage: suspend <player name>", cInfo);
				    }
				    else
				    {
				        Env.GetClient().addMsg(new Msg.Str((short)336, @params.Trim()));
				    }
				}
				else if (cmd.Equals("resume", StringComparison.OrdinalIgnoreCase) 
				        && Env.GetMe().isEmployee() 
				        && Env.GetMe().isAdmin())
				{
				    if (@params.Trim().Length == 0)
				    {
				        this.chat.addInfoMessage(channel, "usage: resume <player name>", cInfo);
				    }
				    else
				    {
				        Env.GetClient().addMsg(new Msg.Str((short)337, @params.Trim()));
				    }
				}
                else if (cmd.Equals("ping", StringComparison.OrdinalIgnoreCase))
                {
                    if (Env.GetBoolean(DefaultKeySet.ENABLE_CHAT_CMD_PING, false))
                    {
                        // The setting is flipped, and a missing key counts as false, so the first
                        // use turns ping display on. The command does nothing unless
                        // ENABLE_CHAT_CMD_PING is true.
                        Env.Put(DefaultKeySet.SHOW_PING_IN_CHAT, !(Env.Exists(DefaultKeySet.SHOW_PING_IN_CHAT) && Env.GetBoolean(DefaultKeySet.SHOW_PING_IN_CHAT, false)));
                    }
                }
                else if (cmd.Equals("set", StringComparison.OrdinalIgnoreCase)
                        && Env.GetMe().isEmployee()
                        && Env.GetMe().isAdmin())
                {
				    if (@params.Trim().Length == 0)
				    {
				        this.chat.addInfoMessage(channel, "usage: set <param name> <value>", cInfo);
				    }
				    else
				    {
                        i = @params.IndexOf(' ');
						string param;
						string val;
                        if (i != -1)
						{
                            param = JavaHelper.substring(@params, 0, i);
                            val = @params.Substring(i + 1);
						}
						else
						{
                            param = @params;
							val = "";
						}

				        // With no value, the default for that key is shown. Otherwise the value is
				        // stored as a string, so "/set FOO 12" stores "12".
				        if (val.Length == 0)
				        {
				            this.chat.addInfoMessage(channel, Env.GetDefaults().get(param).ToString(), cInfo);
				        }
				        else
				        {
				            Env.Put(param, val);
				        }
				    }
				}
                else if (cmd.Equals("join", StringComparison.OrdinalIgnoreCase)
                        && Env.GetMe().isEmployee()
                        && Env.GetMe().isAdmin())
                {
                    if (@params.Trim().Length == 0)
                    {
                        this.chat.addInfoMessage(channel, "usage: join <address> <port>", cInfo);
                    }
                    else
                    {
                        // A port that is missing or not a number becomes -1 and shows the usage
                        // line. "/join host 8080" switches room to host on port 8080.
                        i = @params.IndexOf(' ');
						string address;
						int port;
                        if (i != -1)
                        {
                            address = JavaHelper.substring(@params, 0, i);
                            try
                            {
                                port = int.Parse(@params.Substring(i + 1));
                            }
                            catch (FormatException)
                            {
                                port = -1;
                            }
                        }
                        else
                        {
                            address = @params;
							port = -1;
                        }

                        if (port < 0)
                        {
                            this.chat.addInfoMessage(channel, "usage: join <address> <port>", cInfo);
                        }
                        else
                        {
							Env.GetClient().listener.doChangeRoom(address, port, false);
                        }
                    }
                }
                else if (cmd.ToLower() == "fps")
                {
                    Env.GetClient().FpsToggle();
                }
				else if (cmd.ToLower() == "samsungmodetest")
				{
					BillingController.Instance.SetSamsungModeTest();
				}
                else if (cmd.ToLower() == "forcecrash")
                {
                    // With no parameters, a non-fatal exception is recorded after a 0.1 s DOTween
                    // delay, outside the current call stack. With any parameters, the app crashes
                    // right away.
                    if (@params == string.Empty) {
                        
                        DOVirtual.DelayedCall(0.1f, delegate {

							Crashlytics.Log("RecordCustomException");

							Crashlytics.ThrowNonFatal();
						} );
                    
                    } else {
                        Crashlytics.Log("RecordCustomCrash");
                        Crashlytics.Crash();
                    }
                }
                else if (cmd.ToLower().Equals("gesture"))
                {

                    // Gestures go to the channel as a CTCP GESTURE. Unlike chat text, they add no
                    // role tag, no activity notice and no tracking call.
                    message = '\u0001' + "GESTURE " + @params + '\u0001';

                    this.irc.doMsg(channel, message, !Env.GetClient().listener.isSilenced(chatLang));
                    
                }
                else if (cmd.ToLower() == "setfps" && Env.GetMe().isAdmin())
                {
                    int amount;
                    try
                    {
                        // Non-numeric input becomes -1, so it takes the same usage path as 0 or a
                        // negative value.
                        amount = System.Convert.ToInt32(@params);
                    }
                        catch(System.FormatException) {
                        amount = -1;
                        }

                    if (amount < 1) {
			            this.chat.addInfoMessage(channel, "usage: fps amount should be greater 0", cInfo);
                    }
                    else
                    {
                    Env.GetClient().SetFps(amount);
                }
                }
				else
				{
					// Any command not handled above goes to the game client as a UIChatCmd with
					// the channel, command, params and the info colour.
					Env.GetClient().addMsg(new UIChatCmd(channel, cmd, @params, cInfo));
				}
			}
			else
			{
				// Plain text gets the same role tagging as /msg: ADMINMSG for admins and
				// employees, VIPMSG for VIP and super-VIP users, and no tag for anyone else.
				if (Env.GetMe().isAdmin() || Env.GetMe().isEmployee())
				{
					message = '\u0001' + "ADMINMSG " + message + '\u0001';
				}
				else if (Env.GetMe().isVip() || Env.GetMe().isSVip())
				{
				    message = '\u0001' + "VIPMSG " + message + '\u0001';
				}
                this.irc.doMsg(channel, message, !Env.GetClient().listener.isSilenced(chatLang));
                Env.GetClient().addMsg(Protocol.MUI_CHAT_ACTIVITY);
                TrackerAWS.SendMessage(recipient);
			}
		}

		/// <summary>
		/// These roles can use /afk and the buddy commands: admin, VIP, super-VIP, aspirant and
		/// employee.
		/// </summary>
		private bool hasVipOptions()
		{
			return Env.GetMe().isAdmin() || Env.GetMe().isVip() || Env.GetMe().isSVip() || Env.GetMe().isAspirant() || Env.GetMe().isEmployee();
		}

		public virtual void adminsay(bool isChannel, string channel, string nick, string action)
		{
			this.chat.addAdminMessage(isChannel, channel, nick, action, Env.GetColor(DefaultKeySet.CHAT_ADMINSAY_SENTENCE_FOREGROUND));
		}

		public virtual void vhost()
		{
		    // The raw VHOST line is sent only when both the login and the password keys exist.
		    if (Env.Exists(DefaultKeySet.VHOST_LOGIN) &&
		        Env.Exists(DefaultKeySet.VHOST_PASS))
		    {
		        this.irc.sendMessage(
		            new IRCMessage("VHOST " + Env.GetString(DefaultKeySet.VHOST_LOGIN) + " " + Env.GetString(DefaultKeySet.VHOST_PASS),
		                           " "));
		    }
		}

		public virtual void declineMsg(string name)
		{
			var msg = "\u0001" + "DECLINEMSG" + '\u0001';
			this.irc.doPrivMsg(name, msg, true);
		}

		public virtual void adminWanted(Locale locale)
		{
			// The <name>, <room> and <game> placeholders in the text are filled in before the text
			// is wrapped as a CTCP ADMINWANTED.
			var msg = Env.GetString(DefaultKeySet.LB_POPUP_ADMIN_WANTED_ADMIN_TEXT).Replace("<name>", Env.GetString(DefaultKeySet.USER));
			msg = msg.Replace("<room>", Env.GetClient().contentPane.getRoomName());
			msg = msg.Replace("<game>", Env.GetString(DefaultKeySet.LB_GAME_NAME));
			msg = '\u0001' + "ADMINWANTED " + msg + '\u0001';

		    // The language list is lowercased and split on commas without trimming, so "de,fr"
		    // matches "de" and "fr", but " fr" with a leading space does not match "fr".
		    var languageList = Env.GetString(DefaultKeySet.ADMIN_CHANNEL_LANG_LIST).ToLower().Split(',').ToList();

		    // A non-English locale listed there, with the expandable admin chat on, goes to the
		    // base admin channel plus "." and the language code, such as "<base>.de". Every other
		    // case goes to the base channel.
		    if (Env.GetBoolean(DefaultKeySet.ENABLE_EXPANDABLE_ADMIN_CHAT, false)
		        && locale.getLanguage() != Chat.LOCALE_ENGLISH.getLanguage()
		        && languageList.Contains(locale.getLanguage()))
		    {
                this.irc.doMsg(Env.GetString(DefaultKeySet.CHAT_IRC_ADMIN_REQUESTS_CHANNEL) + "." + locale.getLanguage(), msg, true);
		    }
		    else
		    {
                this.irc.doMsg(Env.GetString(DefaultKeySet.CHAT_IRC_ADMIN_REQUESTS_CHANNEL), msg, true);
            }
		}

		public virtual void sendAFKMsg(string name)
		{
			// This sends the CTCP AFK auto-reply with the stored (possibly user-set) text to a
			// single nick.
			var msg = '\u0001' + "AFK " + Env.GetString(DefaultKeySet.LB_CHAT_SORRY_IM_AFK) + '\u0001';
			this.irc.doPrivMsg(name, msg, true);
		}

		public virtual void sendChatKey(string key)
		{
			// The key is sent as a raw HASHAUTH line.
			this.irc.sendMessage(new IRCMessage("HASHAUTH " + key, " "));
		}

		public virtual void changeNick(string newNick)
		{
			this.irc.changeNick(newNick);
		}

		public virtual void rejoin(string s)
		{
			this.irc.rejoin(s);
		}

        public void gesture(string player, string gesture, bool isHistory = false)
        {
            this.chat.gesture(player, gesture, isHistory);
        }

        /// <summary>
        /// A name passes if it has only letters, digits, '_' or '-'. char.IsLetter also accepts
        /// non-ASCII letters, and an empty name passes because the loop never runs.
        /// </summary>
        public static bool isCorrectPlayerName(string name)
        {
            for (var i = 0; i < name.Length; ++i)
            {
                var c = name[i];
                if (!char.IsDigit(c) && !char.IsLetter(c) && c != '_' && c != '-')
                {
                    return false;
                }
            }
            return true;
        }

	    /// <summary>
	    /// Cleanup is passed to the IRC client.
	    /// </summary>
	    public virtual void OnDestroy()
	    {
	        this.irc.OnDestroy();
	    }

        /// <summary>
        /// onHistoryBegin and onHistoryEnd mark where replayed history starts and stops for the
        /// proxy on that channel.
        /// </summary>
        public void onHistoryBegin(string channel)
        {
            this.chat.historyBegin(channel);
        }

        public void onHistoryEnd(string channel)
        {
            this.chat.historyEnd(channel);
        }
    }
}
