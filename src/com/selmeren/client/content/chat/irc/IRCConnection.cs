/*
 * Moves IRC lines between a TCP socket and two queues guarded by one mutex. Each frame, the
 * client's coroutine calls readIncomingMessages, processIncomingMessages and sendOutgoingMessages
 * in that order. Reading splits bytes into CR/LF-ended lines and parses them into the incoming
 * queue, processing hands up to five messages to IRCClient.processMessage, and sending writes up
 * to five queued messages as UTF-8 and flushes them. An IO error or close sets closed; after that,
 * new sends are dropped, the outgoing queue is cleared, and processing reports the link down once
 * the incoming queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.client.nio;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.irc
{
	public class IRCConnection
	{
		protected internal LinkedList<IRCMessage> incomingQueue;

		protected internal LinkedList<IRCMessage> outgoingQueue;

		protected internal readonly object mutex = new object();

		protected internal bool closed;

		private readonly TcpClient channel;

		private const int BUFFER_SIZE = 66560;

		/// <summary>
		/// Holds the current partial line; it doubles from 256 bytes as needed, up to BUFFER_SIZE.
		/// </summary>
		private byte[] incomingTelnetMessage = new byte[256];

		/// <summary>
		/// Set when a line exceeds BUFFER_SIZE; bytes are then discarded until the next line end.
		/// </summary>
		private bool lineTooLong = false;

		private readonly IRCClient player;

		private readonly ByteBuffer inputBuffer;

		private readonly ByteBuffer outputBuffer;

		/// <summary>
		/// Counts the bytes of the current line so far, and is kept across reads so a line split
		/// between reads is joined.
		/// </summary>
		private int index = 0;

		protected internal IRCConnection (TcpClient channel, IRCClient player)
		{
			this.incomingQueue = new LinkedList<IRCMessage> ();
			this.outgoingQueue = new LinkedList<IRCMessage> ();
			this.channel = channel;
			this.player = player;
			this.inputBuffer = new ByteBuffer (BUFFER_SIZE);
			this.outputBuffer = new ByteBuffer (BUFFER_SIZE);
			this.inputBuffer.Limit = 128;
		}

		internal virtual void flushOutputBuffer ()
		{
			lock (this.outputBuffer) {
				// Writes until the whole flipped buffer is sent or the socket goes away, then
				// clears it for the next batch.
				if (this.channel != null && this.channel.Client != null && this.channel.Connected) {
					this.outputBuffer.flip ();
					while (this.outputBuffer.Position < this.outputBuffer.Limit && this.channel.Client != null && this.channel.Connected) {
						this.outputBuffer.Write (this.channel);
					}
					this.outputBuffer.clear ();
				}
			}
		}

		public virtual void send (IRCMessage msg)
		{
			if (msg != null) {
				lock (this.mutex) {
					if (!this.closed)
						this.outgoingQueue.AddLast (msg);
				}
			}
		}

		/// <summary>
		/// Also used by IRCClient to echo its own messages through the same dispatch path.
		/// </summary>
		public virtual void add (IRCMessage msg)
		{
			if (msg != null) {
				lock (this.mutex) {
					this.incomingQueue.AddLast (msg);
				}
			}
		}

        public void readIncomingMessages()
        {
            if (!this.closed)
            {
				try
				{
					readIncomingMessagesImpl();
				}
				catch (System.IO.IOException)
				{
					this.closed = true;
				}
            }
		}

		protected internal virtual void readIncomingMessagesImpl ()
		{
			if (this.incomingQueue.Count == 0
				&& this.outgoingQueue.Count == 0 && this.channel.Available <= 0)
			{
				// no traffic
			}

			// no more than 5 reads per call
			for (int i = 0; i < 5; i++)
			{
				this.inputBuffer.clear();
				this.inputBuffer.Read(this.channel);
				this.inputBuffer.flip();
				// It happens sometimes!
				if (this.inputBuffer.Limit == 0)
				{
					// An empty read means nothing arrived, so the remaining reads wait for the
					// next frame.
					return;
				}
				// loop through ALL the received bytes...
				for (int j = 0; j < this.inputBuffer.Limit; j++)
				{
					byte by = this.inputBuffer.Reader.ReadByte();
					// CR and LF both end a line, so "\r\n" yields the line at CR and an empty line
					// at LF, which index 0 skips.
					if (by == "\n"[0] || by == "\r"[0])
					{
						if (this.lineTooLong)
						{
							Logger.warn("[IRC] Dropped incoming line longer than " + BUFFER_SIZE + " bytes");
							this.lineTooLong = false;
						}
						else if (this.index > 0)
						{
							try
							{
								// Lines that fail to parse, such as a bare command with no
								// parameters, are logged and dropped.
								this.add(new IRCMessage(JavaHelper.getUTF8String(this.incomingTelnetMessage, 0, this.index)));
							}
							catch (Exception e)
							{
								Logger.error(e, string.Empty);
							}
						}
						this.index = 0;
					} else if (this.lineTooLong || this.index >= BUFFER_SIZE) {
						this.lineTooLong = true;
						this.index = 0;
					} else {
						if (this.index >= this.incomingTelnetMessage.Length) {
							// Growth runs 256, 512, 1024 and so on, capped at BUFFER_SIZE.
							byte[] tmp = new byte[Math.Min (this.incomingTelnetMessage.Length * 2, BUFFER_SIZE)];
							Array.Copy (this.incomingTelnetMessage, 0, tmp, 0, this.index);
							this.incomingTelnetMessage = tmp;
						}
						this.incomingTelnetMessage [this.index++] = by;
					}
				}
			}
		}

		public virtual void sendOutgoingMessages ()
		{
			if (!this.closed) {
                try
                {
				sendOutgoingMessagesImpl();
                }
                catch (System.IO.IOException)
                {
                    this.closed = true;
                }
			}
			else
			{
				lock(this.mutex)
				{
					// After close, queued messages are discarded instead of written.
					this.outgoingQueue.Clear();
				}
			}
		}

		protected internal virtual void sendOutgoingMessagesImpl ()
		{
			for (int i = 0; i < 5 && this.outgoingQueue.Count != 0; i++) {
				IRCMessage ircMsg;
				lock (this.mutex) {
					ircMsg = this.outgoingQueue.First.Value;
					this.outgoingQueue.RemoveFirst ();
				}
				// ToString already ends each message with CRLF, so messages are simply
				// concatenated.
				this.outputBuffer.Writer.Write (JavaHelper.getUTF8Bytes (ircMsg.ToString ()));
			}
			flushOutputBuffer();
		}

		public virtual bool processIncomingMessages ()
		{
			bool result = this.processIncomingMessagesImpl();
			lock (this.mutex) {
				// False only once the connection is closed with nothing left to process; IRCClient
				// stores this as its connected flag.
				return (result && (!this.closed || this.incomingQueue.Count > 0));
			}
		}

		protected internal virtual bool processIncomingMessagesImpl ()
		{
			int limit = 5;
			for (int i = 0; this.incomingQueue.Count != 0 && i < limit; i++) {
				IRCMessage ircMsg;
				lock (this.mutex) {
					ircMsg = this.incomingQueue.First.Value;
					this.incomingQueue.RemoveFirst ();
				}
				try {
					player.processMessage (ircMsg);
				} catch (Exception er) {
					// A failing handler is logged, and the next message still runs.
					Logger.warn (er, new object[] {
						"[IRC] Exception occured while process message: ",  ircMsg.ToString ()
					});
				}
			}
			return true;
		}

		//link is not closed if the incoming message queue
		//still holds pending "disconnect" requests (you can often
		//get these at login when the server kicks you out).
		public virtual bool isConnected ()
		{
			if ((this.channel.Client != null && this.channel.Connected) || this.incomingQueue.Count > 0) {
				return true;
			}
			return false;
		}

		public virtual void close ()
		{
			lock (this.mutex) {
				try {
					this.channel.Close ();
				} catch (Exception) {
				}
				this.closed = true;
			}
		}

		/// <summary>
		/// Formatted as incoming/outgoing counts, for example "3/0".
		/// </summary>
		public string getQueueLength ()
		{
			string strReturn = null;
			lock (this.mutex) {
				strReturn = "" + this.incomingQueue.Count + "/" + this.outgoingQueue.Count;
			}
			return strReturn;
		}

		public virtual void wakeup ()
		{
			lock (this.mutex) {
			}
		}	
	}
}
