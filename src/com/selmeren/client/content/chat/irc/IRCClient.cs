using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Runtime.CompilerServices;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.client.nio.port.incoming;
using com.selmeren.client.nio.port;

namespace com.selmeren.client.content.chat.irc
{
	public class IRCClient
	{
		/// <summary>
		/// The nick is stored already encoded, so later NICK and USER lines and comparisons against
		/// server prefixes all use the wire form.
		/// </summary>
		public IRCClient(IRCChat output, string server, int port, string nick, string password)
		{
			this.output = output;
			this.server = server;
			this.port = port;
			this.nick = encodeNick (nick);
			this.password = password;
			this.connected = this.Stop = false;
			this.logined = false;
		}

		public void connect ()
		{
			// A second connect while the flag is set is ignored; disconnect, a failed connect or
			// the end of the read loop clears it so the checker can call connect again.
			if (this.connected)
				return;

			// Stop, logined and vhostFlag are per-connection state: clearing them lets the new
			// session log in, request vhost once and rejoin channels.
			this.Stop = false;
			this.logined = false;
			this.vhostFlag = false;
			try {
				this.socket = new TcpClient (this.server, this.port);
				this.connection = new IRCConnection (this.socket, this);
				this.connected = true;
				// The read/write loop runs as a coroutine on the client's behaviour, so socket
				// work happens one step per frame.
				Env.GetClient ().parentBehaviour.StartCoroutine (this.run ());
				Logger.info ("Connected to IRC: ", this.server);
				if (Env.GetClient ().listener.getPlayerState () == PortNames.PLAYER_STATE_INITING)
					Env.InvokeLaterJSFunction ("loadingProcess('connect', 100)");
				// Login lines are only queued here; the coroutine writes them on its first pass.
				this.login ();
			} catch (Exception exception) {
				// A failure while opening the socket leaves the client disconnected, so the
				// checker's next tick retries unless Stop is set.
				this.connected = false;
				Logger.error (exception);
			}
		}

		/// <summary>
		/// Sends PASS, NICK and USER in that order, the registration order IRC expects; USER
		/// repeats the nick as both the user name and the real name.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void login ()
		{
			//password
			this.sendMessage (new IRCMessage ("PASS", new string[] { this.password }));
			//nick
			this.sendMessage (new IRCMessage ("NICK", new string[] { this.nick }));
			//user
			this.sendMessage (new IRCMessage ("USER", new string[] { this.nick, "0", "0", this.nick }));
		}

		public IEnumerator run ()
		{
			// The loop ends when the socket is gone, the connected flag is cleared, killThreads is
			// set, or the last ping is older than the problem level. With a 60-second level, a
			// ping stamped 61000 ms ago ends it.
			while (this.connection.isConnected () && this.connected && Env.GetLong(DefaultKeySet.PING_LAST_TIME) + Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ONE_SEC, 60) * 1000 >= JavaSystem.currentTimeMillis() && !this.killThreads)
			{
				try {
					this.connection.readIncomingMessages ();
					// This is false only once the connection is closed and its incoming queue is
					// drained, which ends the loop at the next check.
					this.connected = this.connection.processIncomingMessages ();
					this.connection.sendOutgoingMessages ();
				} catch (IllegalMessageException) {
					// An IllegalMessageException closes the link; the loop exits once the
					// remaining queued messages are processed.
					this.connection.close ();
				} catch (System.IO.IOException e) {
					Logger.warn ("IRC socket is most likely already closed");
					Logger.warn (e);
				}
				// Yields once per pass, so the next read happens on the following frame.
				yield return null;
			}

			try {
				if (this.connected) {
					Logger.warn ("IRC link closed...");
					// The reconnect argument is true only while the last ping is still fresh. A
					// dropped link with recent pings stays open to reconnection, while a stale
					// ping sets Stop and ends retries.
					this.disconnect (false, Env.GetLong(DefaultKeySet.PING_LAST_TIME) + Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ONE_SEC, 60) * 1000 >= JavaSystem.currentTimeMillis ());
				}
			} catch (Exception e) {
				this.disconnect (false, Env.GetLong(DefaultKeySet.PING_LAST_TIME) + Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ONE_SEC, 60) * 1000 >= JavaSystem.currentTimeMillis ());
				Logger.warn (e);
			}
		}

		/// <summary>
		/// stopListener also stops the checker timer and sets killThreads, which ends a running
		/// coroutine loop. reconnect decides whether Stop stays clear so the checker may call
		/// connect again.
		/// </summary>
		public void disconnect (bool stopListener, bool reconnect)
		{
			// Skipped when already disconnected or after a final stop, so repeated calls don't
			// part channels twice.
			if (this.connected && !this.Stop) {
				this.Stop = !reconnect;
				Logger.info ("disconnected from irc, reconnect: " + reconnect + ", " + Env.GetLong(DefaultKeySet.PING_LAST_TIME));
				try	{
					// Each channel the chat knows is parted; failures are swallowed so the socket
					// still gets closed.
					foreach (String channel in this.output.chat.getChannelList())
						this.doPart(channel);
				} catch	(Exception) {
					// Ignore
				}
				try {
					this.socket.Close ();
				} catch (Exception) {
				}
				this.connected = false;
			}
			if (stopListener && this.checker != null) {
				this.killThreads = true;
				this.checker.stop ();
				this.checker = null;
			}
		}

		/// <summary>
		/// Feeds a message into the incoming queue as if the server had sent it, so outgoing chat
		/// lines are echoed back through processMessage. With an empty prefix, the privmsg branch
		/// shows them under the USER setting.
		/// </summary>
		private void addMessage (IRCMessage message)
		{
			if (this.connection != null)
				this.connection.add (message);
		}

		/// <summary>
		/// Called by IRCConnection for each parsed line, up to five per frame; exceptions thrown
		/// here are logged there and don't stop the loop. The parameters arrive as a fresh array,
		/// so editing it doesn't change the message.
		/// </summary>
		internal virtual void processMessage (IRCMessage message)
		{
			string prefix = message.getPrefix ();
			string command = message.getCommand ();
			string[] parameters = message.getParameters ();
			if (command.Equals ("onjoin", StringComparison.OrdinalIgnoreCase)) {
                // History is requested only when the feature flag is on, the channel name ends in
                // .history and it doesn't contain .snoop. The third parameter is kept as the last
                // MUID for the muidconfirm sent at historyend.
                if (Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false) && parameters[0].EndsWith(".history") && !parameters[0].Contains(".snoop"))
                {
                    string currentChannel = parameters[0];
                    string lastMUID = parameters[2];
                    channelLastMuid.Put(currentChannel, lastMUID);
                    sendMessage(new IRCMessage("historyget", new string[] { currentChannel, lastMUID, "0", "0", " " }));
                }
			}
            else if (command.Equals("history", StringComparison.OrdinalIgnoreCase))
            {
                string channelInHistory = parameters[0];
                string nicknameInHistory = parameters[1];
                string messageInHistory = parameters[3];
                char char1 = parameters[3][0];

                ProcessPrivMsg(char1, new string[] { channelInHistory, messageInHistory }, nicknameInHistory, true, true);
            }
            else if (command.Equals("historybegin", StringComparison.OrdinalIgnoreCase))
            {
                String channelName = message.getParameters()[0];
                output.onHistoryBegin(channelName);
            }
            else if (command.Equals("historyend", StringComparison.OrdinalIgnoreCase))
            {
                String channelName = message.getParameters()[0];
                // Confirms the MUID saved on join for this channel, then drops it so a later join
                // stores a new one.
                this.sendMessage(new IRCMessage("muidconfirm", new string[] { channelName, channelLastMuid.Get(channelName), " " }));
                output.onHistoryEnd(channelName);
                channelLastMuid.Remove(channelName);
            }
			else if (command.Equals ("ping", StringComparison.OrdinalIgnoreCase)) {
				// Answers a server PING with the same token, which keeps the link alive.
				String[] args = new String[] { parameters [0] };
				this.sendMessage (new IRCMessage ("pong", args));
			} else if (command.Equals ("nick", StringComparison.OrdinalIgnoreCase)) {
				int exclamationPoint = prefix.IndexOf ('!');
				if (exclamationPoint != -1) {
					prefix = JavaHelper.substring (prefix, 0, exclamationPoint);
				}
				String newNick = parameters [0];
				// Only a rename of our own nick updates the stored nick; other renames just notify
				// the output.
				if (prefix.Equals (this.nick)) {
					this.nick = newNick;
				}
				output.onNickChanged ();
			} else if (command.Equals ("join", StringComparison.OrdinalIgnoreCase)) {
				// Join notices for other users are ignored; StartsWith lets a full
				// "nick!user@host" prefix match.
				if (prefix.StartsWith (this.nick)) {
					// The next admin join starts again with the main password.
					if (output.chat.getAdminChannel ().Equals (parameters [0]))
						this.fallback = false;
					output.onJoin (parameters [0]);
				}
			} else if (command.Equals ("mode", StringComparison.OrdinalIgnoreCase)) {
			} else if (command.Equals ("part", StringComparison.OrdinalIgnoreCase)) {
				output.onPart ();
			} else if (command.Equals ("quit", StringComparison.OrdinalIgnoreCase)) {
				output.onQuit ();
			} else if (command.Equals ("kick", StringComparison.OrdinalIgnoreCase)) {
				String reason = parameters [2] ?? string.Empty;
				output.onKick (parameters [0], this.decodeNick (parameters [1]), reason);
			} else if (command.Equals ("topic", StringComparison.OrdinalIgnoreCase)) {
				output.setTopic ();
			} else if (command.Equals ("privmsg", StringComparison.OrdinalIgnoreCase)) {
                    // The sender is the decoded part of the prefix before '!'. A prefix without
                    // '!', such as the empty prefix of a locally echoed line, is shown as the
                    // current user.
                    int exclamationPoint = prefix.IndexOf('!');
                if (exclamationPoint != -1)
                    prefix = this.decodeNick(JavaHelper.substring(prefix, 0, exclamationPoint));
                else
                    prefix = Env.GetString(DefaultKeySet.USER);
                bool isChannel = IRCClient.isChannel(parameters[0]);
                char markerChar = parameters[1][0];
                if (markerChar == IRCClient.MUID_MARKER)
                {
                    int markerEndPos = 1;
                    int markerEndIndex = parameters[1].IndexOf(IRCClient.MUID_MARKER, markerEndPos);
                    String muid = parameters[1].Substring(markerEndPos, markerEndIndex - markerEndPos);
                    sendMessage(new IRCMessage("muidconfirm", new string[] { muid }));
                    parameters[1] = parameters[1].Substring(markerEndIndex + 1);
                    // If nothing follows the id, the old marker is kept because there is no first
                    // character to read.
                    markerChar = parameters[1].Length > 0 ? parameters[1][0] : markerChar;
                }
				this.ProcessPrivMsg (markerChar, parameters, prefix, isChannel);
			} else if (command.Equals ("notice", StringComparison.OrdinalIgnoreCase)) {
				if (prefix.Length != 0) {
					int exclamationPoint = prefix.IndexOf ('!');
					if (exclamationPoint != -1) {
						prefix = JavaHelper.substring (prefix, 0, exclamationPoint);
					}
				}
				// Notices are shown only when aimed at a channel or at our own nick.
				if (IRCClient.isChannel (parameters [0]) || parameters [0].Equals (this.nick)) {
					output.onNotice (prefix, parameters [1]);
				}
			} else if (command.Equals ("invite", StringComparison.OrdinalIgnoreCase)) {
			} else if (command.Equals ("error", StringComparison.OrdinalIgnoreCase)) {
				output.onError (parameters [0]);
			} else if (command.Equals ("307") || command.Equals ("311") || command.Equals ("312")
			           || command.Equals ("313") || command.Equals ("317") || command.Equals ("318")) {
				//skip
			} else if (command.Equals ("319")) {
				// 319 is the whois channel list. The checker's own whois probe lands here, and
				// rejoin then joins any known channel missing from that list.
				this.rejoin (parameters [2]);
			} else if (command.Equals ("321") || command.Equals ("322") || command.Equals ("323")) {
				//skip
			} else if (command.Equals ("332")) {
				output.setTopic ();
			} else if (command.Equals ("353") || command.Equals ("366")
			           || command.Equals ("372") || command.Equals ("375")) {
			} else if (command.Equals ("376") || command.Equals ("422")) {
				// 376 and 422 end the login (end of, or no, message of the day). From here
				// isConnected can be true, the chat is told it's connected, and rejoin is asked to
				// join every known channel, since the empty list names none.
				this.logined = true;
				output.chat.onConnect ();
				this.rejoin (string.Empty);
			} else if (command.Equals ("432")) {
				output.onError (parameters [2]);
			} else if (command.Equals ("433")) {
				output.onError (parameters [2]);
			} else if (command.Equals ("438")) {
				output.onError (parameters [2]);
			} else if (command.Equals ("464")) {
				output.onError (parameters [1]);
			} else if (command.Equals ("475")) {
				// Retries the admin channel only when the 475 is about us and the main password was
				// tried; doJoin then tries the fallback password.
				if (output.chat.getAdminChannel ().Equals (parameters [1])
					&& this.nick.Equals (parameters [0]) && this.fallback) {
					this.doJoin (output.chat.getAdminChannel ());
				}
			} else if (command.Equals("700")) {
                Env.GetClient().addMsg(Protocol.MC_REQ_CHAT_KEY);
            }
		}

		private void ProcessPrivMsg (char markerChar, String[] parameters, String nick, bool isChannel, bool isHistory = false)
		{
			int pos;
			if (markerChar == 1) {
				bool isCtcp1 = true;
				pos = parameters[1].IndexOf(' ');
				if (pos == -1) {
					pos = parameters[1].Length - 1;
					isCtcp1 = false;
				}
				String command1 = JavaHelper.substring (parameters [1], 1, pos).ToLower ();
				String message1 = ((!isCtcp1) ? string.Empty : JavaHelper.substring (parameters [1], pos + 1, parameters [1].Length - 1));
                // Replayed history lets through only the commands in historyCommands; others are
                // dropped.
                if (isHistory && !historyCommands.Contains(command1))
                {
                    return;
                }
				if (command1.Equals ("action", StringComparison.OrdinalIgnoreCase)) {
					output.onAction (parameters [0], nick, message1);
                }
				else if (command1.Equals ("adminsay", StringComparison.OrdinalIgnoreCase)) {
                    output.adminsay(isChannel, parameters[0], nick, message1);
				} else if (command1.Equals ("adminmsg", StringComparison.OrdinalIgnoreCase)) {
					if (isChannel) {
						output.onMsg (parameters [0], nick, message1, true, false, false);
					} else {
                        output.onPrivMsg(nick, decodeNick(parameters [0]), message1, true, false, false);
					}
				} else if (command1.Equals ("vipmsg", StringComparison.OrdinalIgnoreCase)) {
					if (isChannel) {
						output.onMsg (parameters [0], nick, message1, false, true, false);
					} else {
                        output.onPrivMsg(nick, decodeNick(parameters [0]), message1, false, true, false);
					}
				} else if (command1.Equals ("declinemsg", StringComparison.OrdinalIgnoreCase)) {
					// The not-arrived notice is shown only for private messages from someone other
					// than the current user.
					if (!isChannel && !Env.GetString (DefaultKeySet.USER).Equals (nick, StringComparison.OrdinalIgnoreCase))
						output.chat.addInfoMessage (nick, Env.GetString (DefaultKeySet.LB_CHAT_SORRY_YOUR_MESSAG_DID_NOT_ARRIVE));
				} else if (command1.Equals ("adminwanted", StringComparison.OrdinalIgnoreCase)) {
					if (Env.GetMe ().isAdmin () && Env.GetBoolean (DefaultKeySet.PERMISSION_ADMINCHAT, false) )
						output.chat.addInfoMessage (parameters [0], this.parseForPlayerName(message1, nick));
				} else if (command1.Equals ("afk", StringComparison.OrdinalIgnoreCase)) {
					output.onPrivMsg (nick, decodeNick(parameters [0]), message1, false, false, true);
				} else if (command1.Equals ("ping", StringComparison.OrdinalIgnoreCase)) {
					String[] args = new String[] { nick, "\u0001PING " + message1 + "\u0001" };
					this.sendMessage (new IRCMessage ("notice", args));
                } else if (command1.Equals("gesture", StringComparison.OrdinalIgnoreCase)) {
                    output.gesture(nick, message1, isHistory);
                }
			} else if (parameters[1].Length > 33 && parameters[1][33] == 1) {
				bool isCtcp1 = true;
				String partOfMessage = parameters[1].Substring(33);
				pos = partOfMessage.IndexOf(' ');
				if (pos == -1) {
					pos = partOfMessage.Length - 1;
					isCtcp1 = false;
				}
				String command1 = JavaHelper.substring (partOfMessage, 1, pos).ToLower ();
				String message1 = ((!isCtcp1) ? string.Empty : JavaHelper.substring (partOfMessage, pos + 1, partOfMessage.Length - 1));
				if (command1.Equals ("action", StringComparison.OrdinalIgnoreCase)) {
					output.onAction (parameters [0], nick, JavaHelper.substring (parameters [1], 0, 33) + message1);
				} else if (command1.Equals ("adminsay", StringComparison.OrdinalIgnoreCase)) {
                    output.adminsay(isChannel, parameters[0], nick, JavaHelper.substring(parameters[1], 0, 33) + message1);
					Logger.debug ("ADMINSAY :" + parameters [0] + ", " + nick + ", " + message1);
				} else if (command1.Equals ("ping", StringComparison.OrdinalIgnoreCase)) {
					String[] args = new String[] { nick, "\u0001PING " + message1 + "\u0001" };
					this.sendMessage (new IRCMessage ("notice", args));
				}
				// Any other command in this form is dropped, and nothing is shown as plain text.
				return;
			} else if (isChannel) {
				// Only channel messages carry the history flag; private ones are always passed as
				// live.
				output.onMsg (parameters [0], nick, parameters [1], false, false, isHistory);
			} else {
				output.onPrivMsg (nick, decodeNick(parameters [0]), parameters [1], false, false, false);
			}
        }

        /// <summary>
        /// Splits src into a flat list of display runs: each piece of text is followed by a colour
        /// and false, and each occurrence of nick also gets a trailing true. For src "help Bob now"
        /// and nick "Bob" the list is "help ", colour, false, "Bob", colour, false, true, " now",
        /// colour, false.
        /// </summary>
        private object[] parseForPlayerName(String src, String nick)
        {
            List<object> result = new List<object>();
            int index;
            do
            {
                index = src.IndexOf(nick);
                if (index >= 0)
                {
                    if (index > 0)
                    {
                        result.Add(JavaHelper.substring(src, 0, index));
                        result.Add(Env.GetColor(DefaultKeySet.CL_POPUP_ADMIN_WANTED_ADMIN_TEXT));
                        result.Add(false);

                    }
                    result.Add(nick);
                    result.Add(Env.GetColor(DefaultKeySet.CL_POPUP_ADMIN_WANTED_ADMIN_TEXT));
                    result.Add(false);
                    result.Add(true);
                    // Continues after the match, so the next IndexOf finds the following
                    // occurrence.
                    src = src.Substring(index + nick.Length);
                }
            } while (index >= 0);
            if (src.Length > 0)
            {
                result.Add(src);
                result.Add(Env.GetColor(DefaultKeySet.CL_POPUP_ADMIN_WANTED_ADMIN_TEXT));
                result.Add(false);
            }
            return result.ToArray();
        }

		/// <summary>
		/// True only after login completed (376 or 422) and once the player has left the initing
		/// state; doJoin does nothing before that.
		/// </summary>
		public virtual bool isConnected ()
        {
            if (connected && this.logined && Env.GetClient().listener.getPlayerState() != PortNames.PLAYER_STATE_INITING)
                return true;
            else
                return false;
		}

		//Rejoin joins the channels if we were EVER in those channels.
		internal virtual void rejoin (String @params)
		{
			// Joins each channel in the chat's list that isn't named in params. Tokens are split
			// on space, '@' and '+', so a whois list like "@#a +#b" counts #a and #b as already
			// joined.
			if (!this.connected || !this.logined) {
				return;
			}
			// vhost is requested once per connection; connect resets the flag.
			if (!this.vhostFlag) {
				this.vhostFlag = true;
				output.vhost ();
			}

			StringTokenizer toker = new StringTokenizer (@params, " @+");
			var channelList = output.chat.getChannelList ();
			bool[] wereWeThere = new bool[channelList.Count];
			while (toker.hasMoreTokens()) {
				String channel = toker.nextToken ();
				for (int i = 0; i < wereWeThere.Length; ++i) {
					wereWeThere [i] = wereWeThere [i] || channelList.Get (i).Equals (channel);
				}
			}
			for (int i = 0; i < wereWeThere.Length; i++) {
				if (!wereWeThere [i]) {
					var channel = channelList.Get (i);
					Logger.info ("joined channel: " + channel);
					this.doJoin (channel);
				}
			}
		}

		/// <summary>
		/// Expects a non-empty name. '&amp;', '#' and '$' mark a channel; anything else is treated
		/// as a nick.
		/// </summary>
		protected internal static bool isChannel (string s)
		{
			char c = s[0];
			return (c == '&' || c == '#' || c == '$');
		}

		public virtual void sendMessage (IRCMessage message)
		{
			if (this.connection != null)
				this.connection.send (message);
		}

		/// <summary>
		/// Does nothing until isConnected is true. Each call for the admin channel flips fallback,
		/// so the first try uses the main password and a retry after 475 uses the fallback
		/// password.
		/// </summary>
		public void doJoin (string channel)
		{
			if (this.isConnected ()) {
				//if the channel name doesn't start with #, prepend it...
				if (!isChannel (channel)) {
					channel = '#' + channel;
				}
                if (this.output.chat.getAdminChannel().Equals(channel))
                {
                    fallback = !fallback;
                    string password = !fallback ? Env.GetString(DefaultKeySet.ADMIN_CHAT_PASSWORD_FALLBACK) : Env.GetString(DefaultKeySet.ADMIN_CHAT_PASSWORD);
                    // The channel and key are packed into the command with no parameters, so the
                    // line goes out as "join #chan key" with no ':' parameter.
                    this.sendMessage(new IRCMessage("join " + channel + " " + password, new String[] { }));
                    // Then sets the channel key to the main password.
                    this.sendMessage(new IRCMessage("mode " + channel + " +k " + Env.GetString(DefaultKeySet.ADMIN_CHAT_PASSWORD), new String[] { }));
                }
                else
                {
                    this.sendMessage(new IRCMessage("join", new String[] { channel }));
                }
			}
        }
        
		public void doPart (string channel)
		{
            Logger.debug ("part: " + channel);
			this.sendMessage (new IRCMessage ("part", new string[] { channel }));
		}

		public void doMsg (string channel, string msg, bool send)
		{
			// An all-caps message is lowered: "HELLO" is sent as "hello", while "Hello" is
			// unchanged.
			if (msg.ToUpper().Equals(msg))
			{
				msg = msg.ToLower();
			}
			IRCMessage message = new IRCMessage ("privmsg", new string[] { channel, msg });
            // With send false the line is only echoed locally; either way, addMessage shows it
            // through processMessage.
            if (send)
				this.sendMessage(message);
			this.addMessage(message);
		}

		public void doPrivMsg (string user, string msg, bool send)
		{
			// The recipient is encoded like our own nick, so it matches the name the server knows.
			IRCMessage message = new IRCMessage ("privmsg", new string[] { this.encodeNick(user), msg });
            if (send)
				this.sendMessage(message);
			this.addMessage(message);
		}

        /// <summary>
        /// Timer callback. While pings are fresh, it re-arms itself with a delay of
        /// CHAT_CHECK_DELAY seconds. When enabled, it also sends a whois on our nick, whose 319
        /// reply drives rejoin, and it reconnects if the link dropped without a final stop. Once
        /// pings go stale the timer stops and must be started again.
        /// </summary>
        private void CheckChecker()
		{
            if (Env.GetLong(DefaultKeySet.PING_LAST_TIME) + Env.GetInt(DefaultKeySet.CONNECTION_PROBLEM_LEVEL_ONE_SEC, 60) * 1000 >= JavaSystem.currentTimeMillis())
			{
                checker.setDelay(Env.GetInt(DefaultKeySet.CHAT_CHECK_DELAY) * 1000);
				checker.restart();
				try {
                    if (this.connection != null && Env.GetBoolean(DefaultKeySet.CHAT_CHECK_IS_ENABLED, false))
						this.connection.send(new IRCMessage("whois " + this.nick, new String[] {}));
					if (!connected && !this.Stop) {
						Logger.info ("reconnect to IRC");
						connect();
					}
				} catch (Exception) {
					//Ignore
				}
			}
			else
			{
				checker.stop();
				Logger.debug ("checker exited");
			}
        }

		public virtual void startChecker ()
		{
			// Keeps a single checker: a stopped one is replaced, and killThreads is cleared so a
			// new run loop can keep going.
			if (checker == null || !checker.isRunning()) {
				killThreads = false;
                checker = new Timer(25000, CheckChecker, true);
				checker.start ();
				Logger.debug ("checker started");
			}
		}

		public virtual void changeNick (String newNick)
		{
			this.nick = encodeNick(newNick);
			this.sendMessage (new IRCMessage ("NICK", new string[] { this.nick }));
		}

		/// <summary>
		/// With multi-language names on, the nick becomes ']' plus an IRC base64 form of its bytes;
		/// decodeNick recognises that form by the leading ']'.
		/// </summary>
		public String encodeNick (String nick)
		{
			if (Env.GetBoolean(DefaultKeySet.ENABLE_IRC_MULTILANGUAGE_NAMES_SUPPORT, false)) {
            	return "]" + ((Encoding.Default.GetString(Base64.byteArrayToIrcBase64( Encoding.Default.GetBytes(nick))))); 
			} else {
				return nick;
			}
		}

		public  String decodeNick (String nick)
		{
			// Any decoding failure, including an empty nick, returns the input unchanged.
			try {
				if (nick[0] == ']') {
					return Encoding.Default.GetString( Base64.ircBase64ToByteArray(nick.Substring (1) ) ); 
				} else {
					return nick;
				}
			} catch (Exception) {
				return nick;
			}
		}

		/// <summary>
		/// killThreads ends the run loop at its next check; the timer is stopped and the socket is
		/// closed.
		/// </summary>
		public virtual void OnDestroy ()
		{
			this.killThreads = true;
			if (this.checker != null)
				this.checker.stop ();
			if (this.socket != null)
				this.socket.Close ();
		}

		/// <summary>
		/// Char 2 brackets a message id at the start of a privmsg text.
		/// </summary>
		private const char MUID_MARKER = (char)2;

		private readonly IRCChat output;
		private readonly string server;
		private readonly int port;
		private string nick;
		private readonly string password;
        /// <summary>
        /// Set once the socket opens; cleared by disconnect, a failed connect, or
        /// processIncomingMessages returning false.
        /// </summary>
        private bool connected;
		/// <summary>
		/// True after 376 or 422; gates isConnected and rejoin.
		/// </summary>
		private bool logined;
		private TcpClient socket;
		/// <summary>
		/// Decides which admin password the next doJoin uses; flipped on each admin join and reset
		/// on a successful one.
		/// </summary>
		private Boolean fallback;
		/// <summary>
		/// Set when disconnect is called without reconnect; blocks the checker's reconnect until
		/// connect clears it.
		/// </summary>
		private bool Stop;
		private Timer checker;
		private IRCConnection connection;
		private bool vhostFlag;
		/// <summary>
		/// Set by OnDestroy or disconnect with stopListener to end the run loop; cleared by
		/// startChecker.
		/// </summary>
		private bool killThreads;
		/// <summary>
		/// Holds the last MUID per history channel, set on onjoin and consumed at historyend.
		/// </summary>
		private readonly Dictionary<String, String> channelLastMuid = new Dictionary<string, string>();
        /// <summary>
        /// CTCP commands that are allowed through while history is replayed.
        /// </summary>
        private readonly HashSet<string> historyCommands = new HashSet<string>()
        {
            "gesture"
        };
    }
}
