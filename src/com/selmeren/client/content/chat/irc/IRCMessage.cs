/*
 * Holds one IRC line as a prefix, a command and a parameter list, either parsed from raw text or
 * built from parts, and writes it back as a CRLF-ended line with the last parameter marked by ':'.
 */
using System;
using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.irc
{
	public class IRCMessage
	{
		private readonly string prefix;
		private readonly string command;
		private readonly List<string> parameters;

		/// <summary>
		/// Throws on an empty line, a lone ':' prefix, or a command with nothing after it. For
		/// ":a!b@c PRIVMSG #room :hi there" the prefix is "a!b@c", the command is "PRIVMSG" and the
		/// parameters are "#room" and "hi there".
		/// </summary>
		public IRCMessage (string msg)
		{
			StringTokenizer tokenizer = new StringTokenizer (msg, " ");
			if (!tokenizer.hasMoreTokens ()) {
				throw new Exception ("Empty message: " + msg);
			}
			string token = tokenizer.nextToken ();
			if (token[0] == ':') {
				if (token.Length == 1) {
					throw new Exception ("Empty prefix:" + msg);
				}
				this.prefix = token.Substring(1);
				if (!tokenizer.hasMoreTokens ()) {
					throw new Exception ("Command expected after prefix: " + msg);
				}
				token = tokenizer.nextToken ();
			} else {
				this.prefix = string.Empty;
			}
			this.command = token;
			if (!tokenizer.hasMoreTokens ()) {
				throw new Exception ("Parameters expected after command: " + msg);
			}
			this.parameters = new List<string> ();
			// Space and ':' come back as tokens. A ':' that starts a parameter takes the remaining
			// text as one parameter, while a ':' inside a parameter is glued on, so "a:b" stays
			// one parameter.
			tokenizer = new StringTokenizer (tokenizer.nextToken (string.Empty), " :", true);
			bool atStart = true;
			while (tokenizer.hasMoreTokens ()) {
				token = tokenizer.nextToken ();
				if (atStart && token.Equals (":")) {
					if (tokenizer.hasMoreTokens ()) {
						this.parameters.Add (tokenizer.nextToken (string.Empty));
					} else {
						this.parameters.Add (string.Empty);
					}
				} else if (token.Equals (" ")) {
					atStart = true;
				} else if (atStart) {
					this.parameters.Add (token);
					atStart = false;
				} else {
					this.parameters [this.parameters.Count - 1] += token;
				}
			}
		}

		public IRCMessage (string command, params string[] parameters) : this (string.Empty, command, parameters)
		{
		}

		public IRCMessage (string prefix, string command, string[] parameters)
		{
			this.prefix = prefix;
			this.command = command;
			this.parameters = new List<string> ();
			for (int i = 0; i < parameters.Length; i++) {
				this.parameters.Add (parameters [i]);
			}
		}

		public override string ToString ()
		{
			string result = string.Empty;
			if (this.prefix.Length != 0) {
				result += ":" + this.prefix + " ";
			}
			result += this.command;
			int index = 1;
			foreach (var parameter in this.parameters) {
				result += " ";
				// The last parameter always gets a ':' so its spaces survive: ("PASS", "x")
				// becomes "PASS :x\r\n". With no parameters, only the command is written.
				if (index >= this.parameters.Count) {
					result += ":";
				}
				result += parameter;
				index++;
			}
			return result + "\r\n";
		}

		public string getPrefix ()
		{
			return this.prefix;
		}

		public string getCommand ()
		{
			return this.command;
		}

		/// <summary>
		/// Returns a new array on each call, so callers may edit it without changing the message.
		/// </summary>
		public string[] getParameters ()
		{
			return this.parameters.ToArray ();
		}
	}
}
