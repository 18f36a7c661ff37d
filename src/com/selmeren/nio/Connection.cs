/*
 * Turns a TcpClient byte stream into Msg objects and back. Inbound, read() runs a state machine
 * over one reusable buffer: a 2-byte id picks a Msg from the MsgFactory, a 4-byte length sets the
 * body size, and the body is passed to that Msg's read. Each state sets the buffer Limit to the
 * bytes it still needs. Outbound, send() serializes into a shared output buffer that
 * flushOutputBuffer() pushes to the socket. setChannel() swaps the socket and resets buffers and
 * decoder.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace com.selmeren.nio
{
    /// <summary>
    /// <pre>
    /// Link a (Engine) Context with its remote System.Net.Sockets.TcpClient counterpart
    /// </pre>
    /// </summary>
    public class Connection {
        private enum StateEnum {
            needToReadMessageId,
            needToReadMessageSize,
            needToReadMessageBody,
            needToReadSocketPolicyFile
        }
        /// <summary>
        /// 65 * 1024 = 66560 bytes; it sizes both buffers and bounds the body length accepted in
        /// read().
        /// </summary>
        private const int MaxMessageSize = 1024 * 64 + 1024;
        private TcpClient channel;
        private readonly MsgFactory msgf;
        private readonly ByteBuffer inputBuffer;
        private readonly ByteBuffer outputBuffer;
        private bool initialized;
        private StateEnum decodeState;
        private Msg incomingMsg;
        
        public Connection(TcpClient socketChannel, MsgFactory factory) {
            channel = socketChannel;
            msgf = factory;
            inputBuffer = new ByteBuffer(MaxMessageSize);
            outputBuffer = new ByteBuffer(MaxMessageSize);
            decodeState = StateEnum.needToReadMessageId;
            // Limit 2 makes the first Read calls collect exactly the two id bytes.
            inputBuffer.Limit = 2;
        }

        /// <summary>
        /// <pre>
        /// Read a Msg from the socket channel if a full message has been received. This method is documented as
        /// not blocking so it may or may not read a full Msg. In case of incomplete message, it returns null.
        /// </pre>
        /// </summary>
        public virtual Msg read() {
            try {
                
                // Consumes a fixed 254-byte block whose content is discarded, then goes back to
                // waiting for a 2-byte id.
                if (decodeState == StateEnum.needToReadSocketPolicyFile) {
                    inputBuffer.Read(channel);
                    if (!inputBuffer.hasRemaining()) {
                        inputBuffer.rewind();
                        inputBuffer.Limit = 2;
                        decodeState = StateEnum.needToReadMessageId;
                    }
                }

                // The states are tested in sequence rather than with else-if, so a single call can
                // go from id to size to body when enough bytes are already available.
                if (decodeState == StateEnum.needToReadMessageId) {
                    inputBuffer.Read(channel);
                    if (!inputBuffer.hasRemaining()) {
                        inputBuffer.rewind();
                        short id = inputBuffer.Reader.ReadInt16();
                        // The rewinds let each stage fill the buffer again from offset 0.
                        inputBuffer.rewind();
                        // Only the first id after construction or setChannel can take this branch,
                        // because initialized is set on every completed id.
                        if (!initialized && id == 15423) {
                            decodeState = StateEnum.needToReadSocketPolicyFile;
                            inputBuffer.Limit = 254;
                        }
                        else {
                            incomingMsg = msgf.create(id);
                            if (incomingMsg != null) {
                                inputBuffer.Limit = 4;
                                decodeState = StateEnum.needToReadMessageSize;
                            } else {
                                // The size and body are still consumed so the stream stays
                                // aligned. The body is then skipped and null is returned for it.
                                com.selmeren.util.Logger.warn("unknown message: msg_id - " + id);
                                // just in case, try to read it
                                inputBuffer.Limit = 4;
                                decodeState = StateEnum.needToReadMessageSize;
                            }
                        }
                        initialized = true;
                    }
                }

                if (decodeState == StateEnum.needToReadMessageSize) {
                    inputBuffer.Read(channel);
                    if (!inputBuffer.hasRemaining()) {
                        inputBuffer.rewind();
                        int size = inputBuffer.Reader.ReadInt32();
                        inputBuffer.rewind();
                        // A size of 0 gives Limit 0, so the body stage below completes in the same
                        // call without reading anything.
                        if (size < 0 || size > MaxMessageSize) {
                            throw new IOException("invalid message size: " + size);
                        }
                        inputBuffer.Limit = size;
                        decodeState = StateEnum.needToReadMessageBody;
                    }
                }

                if (decodeState == StateEnum.needToReadMessageBody) {
                    inputBuffer.Read(channel);
                    if (!inputBuffer.hasRemaining()) {
                        inputBuffer.rewind();
                        // The finally returns the decoder to the id state even when the Msg's read
                        // throws, so one bad body doesn't stall later messages.
                        try {
                            if (incomingMsg != null)
                                incomingMsg.read(inputBuffer.Reader);
                        } finally {
                            inputBuffer.rewind();
                            inputBuffer.Limit = 2;
                            decodeState = StateEnum.needToReadMessageId;
                        }
                        Msg ret = incomingMsg;
                        incomingMsg = null;
                        return ret;
                    }
                }

            } catch (IOException ex) {
                // I/O failures are logged and rethrown, leaving the decoder state and incomingMsg
                // unchanged.
                com.selmeren.util.Logger.warn("[Connection] msg_id = ", incomingMsg == null ? "null" : incomingMsg.id + " " + incomingMsg.GetType().Name , ", ", ex.Message);
                throw ex;
            } catch (Exception ex) {
                // Other exceptions are logged and swallowed; incomingMsg is dropped and null is
                // returned.
                com.selmeren.util.Logger.warn("[Connection] failed to read msg_id = " + (incomingMsg == null ? "null" : incomingMsg.id + " " + incomingMsg.GetType().Name));
                com.selmeren.util.Logger.info("[Connection] msg exception = ", ex.ToString());
                incomingMsg = null;
            }
            return null;
        }

        public virtual void send(Msg msg) {
            send(msg, false);
        }

        /// <summary>
        /// <pre>
        /// Sends a Msg
        /// </pre>
        /// </summary>
        /// <param name="msg"> the Msg to send </param>
        /// <param name="flush"> whether to flush the output buffer afterwards </param>
        public virtual void send(Msg msg, bool flush) {
            lock (outputBuffer) {
                // Records where this message starts, so a failed write can be rolled back.
                outputBuffer.mark();
                try {
                    msg.write(outputBuffer.Writer);
                } catch (IOException ex) {
                    try {
                        // Drops the partial message, flushes what is pending, and retries the
                        // write once.
                        outputBuffer.reset();
                        flushOutputBuffer();
                        msg.write(outputBuffer.Writer);
                    } catch (IOException) {
                        com.selmeren.util.Logger.warn(ex,
                            new object[] {"[IOException] failed to send message: " + msg});
                        // A second failure resets the whole buffer, which also discards earlier
                        // unsent messages.
                        outputBuffer.clear();
                    }
                }
                if (flush) {
                    flushOutputBuffer();
                }
            }
        }

        /// <summary>
        /// <pre>
        /// Flushes the up channel
        /// </pre>
        /// </summary>
        internal virtual void flushOutputBuffer() {
            lock (outputBuffer) {
                if (channel != null && channel.Client != null && channel.Connected) {
                    // Switches from writing to sending: Limit becomes the bytes written, for
                    // example 120, and Position becomes 0.
                    outputBuffer.flip();
                    // Stops early if the socket drops; the clear below then discards the unsent
                    // rest.
                    while ((outputBuffer.Position < outputBuffer.Limit) && channel.Client != null && channel.Connected) {
                        outputBuffer.Write(channel);
                    }
                    outputBuffer.clear();
                }
            }
        }

        public virtual TcpClient getChannel() {
            return channel;
        }

        /// <summary>
        /// <pre>
        /// Resets the channel.
        /// </pre>
        /// </summary>
        public virtual void setChannel(TcpClient channel) {
            // Resets initialized as well, so the first id on the new socket is checked again for
            // the special value.
            lock (this) {
                (this.channel) = channel;
                inputBuffer.clear();
                outputBuffer.clear();
                incomingMsg = null;
                decodeState = StateEnum.needToReadMessageId;
                inputBuffer.Limit = 2;
                initialized = false;
            }
        }

        public virtual void close() {
            // Close errors are ignored, and the reference is kept afterwards.
            try {
                if (channel != null) {
                    channel.Close();
                }
            } catch (Exception) {
            }
        }

        public virtual bool isConnected() {
            return channel != null && channel.Client != null && channel.Connected;
        }

        public MsgFactory getMsgFactory() {
            return msgf;
        }
    }

}
