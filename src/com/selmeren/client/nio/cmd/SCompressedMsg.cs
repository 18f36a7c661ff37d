/*
 * Receives a large message split into gzip-compressed chunks and rebuilds it. readImpl fills one
 * chunk: an id, the chunk bytes, the chunk's offset, the total compressed length and the
 * uncompressed length. The caller keeps the byte array returned by processCompressedMsg and passes
 * it back with each next chunk. When the last chunk lands, the data is decompressed and the inner
 * message is created from its opcode through the connection's message factory. That message is
 * then read and handed to client.addMsgFirst.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using ICSharpCode.SharpZipLib.GZip;
using System;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public sealed class SCompressedMsg : Msg
    {
		private const int MAX_SIZE = 16 * 1024;

		public int msgId;

		public byte[] data;

		public int pos;

		public int totalLength;

		public int totalUncompressedLength;

		public SCompressedMsg() : this(0, null, 0, 0, 0)
		{
		}

		public SCompressedMsg(int msgId, byte[] data, int pos, int totalLength, int totalUncompressedLength) : base(184)
		{
			this.msgId = msgId;
			this.data = data;
			this.pos = pos;
			this.totalLength = totalLength;
			this.totalUncompressedLength = totalUncompressedLength;
		}

        protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",msgId=");
			@out.Append(msgId);
			@out.Append(",data=");
			if (data == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				@out.Append("length:");
				@out.Append(this.data.Length);
				@out.Append('}');
			}
			@out.Append(",pos=");
			@out.Append(pos);
			@out.Append(",totalLength=");
			@out.Append(totalLength);
			@out.Append(",totalUncompressedLength=").Append(totalUncompressedLength);
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			msgId = @in.ReadInt32();
			data = readByteArray(@in);
			pos = @in.ReadInt32();
			totalLength = @in.ReadInt32();
			totalUncompressedLength = @in.ReadInt32();
		}

		/// <param name="compressedData">previously serialized compressed data, <code>null</code> if it is first call to this method</param>
		/// <returns> <code>null</code> if all data already received, previously received data with new one added following <code>pos</code>
		///         parameter of passed message </returns>
		public static byte[] processCompressedMsg(Client client, SCompressedMsg msg, byte[] compressedData)
		{
			// First chunk means start of new message - reset the byte array
			// to prepare for new message.
			if ((compressedData == null) || (msg.pos == 0))
			{
				// A negative total cannot size the buffer, so the chunk is dropped with a warning
				// and null is returned, which resets the caller's state.
				if (msg.totalLength < 0)
				{
					Logger.warn(new IOException("Invalid compressed message length: " + msg.totalLength), string.Empty);
					return null;
				}
				// A chunk at pos 0 always starts over, discarding any partial buffer from an
				// earlier message.
				compressedData = new byte[msg.totalLength];
			}
			// The chunk has to belong to a message of the same length and
			// fit inside it.
			if ((msg.data == null) || (msg.totalLength != compressedData.Length) || (msg.pos < 0)
				|| (msg.pos > compressedData.Length - msg.data.Length))
			{
				// Bounds example: with totalLength 100, a 30-byte chunk is accepted at pos 0
				// through 70, and pos 80 fails because 80 > 100 - 30.
				Logger.warn(new IOException("Invalid compressed message chunk: pos=" + msg.pos + ", totalLength=" + msg.totalLength), string.Empty);
				return null;
			}
			// Copy over the data from this chunk into the overall byte array
			// at the correct position.
			System.Array.Copy(msg.data, 0, compressedData, msg.pos, msg.data.Length);
			// If the last byte of this chunk has really been the last byte.
			if ((msg.pos + msg.data.Length) >= msg.totalLength)
			{
				// Completion depends only on where this chunk ends. With totalLength 100, chunks
				// at 0 and 40 return the partial buffer, and a 20-byte chunk at 80 reaches 100 and
				// starts decompression.
				try
				{
					if (msg.totalUncompressedLength < 0)
					{
						throw new IOException("Invalid uncompressed message length: " + msg.totalUncompressedLength);
					}
                    MemoryStream tmpIn = new System.IO.MemoryStream(compressedData);
					GZipInputStream gzIn = new GZipInputStream(tmpIn);
					ByteBuffer buffer = new ByteBuffer(msg.totalUncompressedLength);
					byte[] uncompressedData = new byte[msg.totalUncompressedLength];
					int curOff = 0;
					int numByt = 0;
					do
					{
                        // Read may return fewer bytes than asked, so the loop keeps reading until
                        // exactly totalUncompressedLength bytes are filled. A read of zero or less
                        // before then is an error.
                        numByt = gzIn.Read(uncompressedData, curOff, uncompressedData.Length - curOff);
						if (numByt <= 0 && uncompressedData.Length > curOff)
						{
							gzIn.Close();
							throw new IOException("Unexpected end of compressed data");
						}
						curOff += numByt;
					} while (uncompressedData.Length > (curOff));
					buffer.Writer.Write(uncompressedData);
					buffer.flip();
					// The inner payload starts with an Int16 opcode that selects the message type.
					// An Int32 follows and is skipped before the body is read.
					short msgOpCode = buffer.Reader.ReadInt16();
					Msg message = client.sender.getConnection().getMsgFactory().create(msgOpCode);
					buffer.Reader.ReadInt32();
					message.read(buffer.Reader);
					client.addMsgFirst(message);
					gzIn.Close();
				}
				catch (IOException e)
				{
					// Any IOException, whether from bad lengths, truncated data or reading the
					// inner message, is logged here rather than thrown.
					Logger.warn(e, string.Empty);
				}
				// After the final chunk the buffer is always released, whether or not decoding
				// worked, so the next chunk must begin a new message.
				compressedData = null;
			}
			return compressedData;
		}
	}
}
