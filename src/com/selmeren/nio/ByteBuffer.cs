using System;
using System.IO;
using System.Net.Sockets;

namespace com.selmeren.nio
{

    /// <summary>
    /// <pre>
    /// A very simple ByteBuffer abstraction
    /// </pre>
    /// </summary>
    public class ByteBuffer
    {
        private readonly BinaryReader reader;
        private readonly BinaryWriter writer;
        private readonly MemoryStream stream;
        
        public ByteBuffer(int size)
        {
            // Limit marks where reading or writing stops; it starts at the full size.
            Limit = size;
            // Mark -1 means no mark, and reset throws until mark is called.
            Mark = -1;
            stream = new MemoryStream(size);
            // A buffer created by size uses the network reader and writer, while a buffer wrapping
            // an array uses plain BinaryReader and BinaryWriter.
            reader = new NetBinaryReader(stream);
            writer = new NetBinaryWriter(stream);
        }

        public ByteBuffer(byte[] data) {
            Limit = data.Length;
            Mark = -1;
            // The wrapped array cannot grow, so writes past its length fail.
            stream = new MemoryStream(data);
            reader = new BinaryReader(stream);
            writer = new BinaryWriter(stream);
        }

        public int Limit { get; set; }

        public long Mark { get; set; }

        public BinaryReader Reader {
            get { return reader; }
        }

        public BinaryWriter Writer {
            get { return writer; }
        }

        public long Position {
            get { return stream.Position; }

            set { stream.Position = value; }
        }

        /// <summary>
        /// <pre>
        /// Returns true if and only if there is at least one element remaining
        /// </pre>
        /// </summary>
        public bool hasRemaining()
        {
            return stream.Position < Limit;
        }

        /// <summary>
        /// <pre>
        /// Rewinds
        /// </pre>
        /// </summary>
        public void rewind()
        {
            stream.Position = 0;
        }

        /// <summary>
        /// <pre>
        /// Sets the mark at the ByteBuffer actual position
        /// </pre>
        /// </summary>
        public void mark()
        {
            Mark = stream.Position;
        }

        /// <summary>
        /// <pre>
        /// Resets the ByteBuffer position to the previously-marked position
        /// </pre>
        /// </summary>
        public void reset()
        {
            long m = Mark;
            if (m < 0)
            {
                // Reset without a prior mark is an error.
                throw new Exception();
            }
            stream.Position = m;
        }

        public void clear()
        {
            Position = 0;
            // After clear the limit is the stream capacity, which may exceed the size asked for.
            Limit = stream.Capacity;
            Mark = -1;
        }

        public void flip()
        {
            // Turns a buffer that was written into one ready to read: the written length becomes
            // the limit. For example, 10 bytes written gives Limit 10 and Position 0.
            Limit = (int) Position;
            Position = 0;
            Mark = -1;
        }

        /// <summary>
        /// <pre>
        /// Try to read a channel (i.e. receive data from network)
        /// </pre>
        /// </summary>
        public void Read(TcpClient client)
        {
            var netStream = client.GetStream();
            if (netStream.DataAvailable && hasRemaining())
            {
                // Reads no more than the bytes left before Limit and no more than the socket has
                // now, so bytes past the current field stay on the socket.
                var size = Math.Min(this.Limit - (int) this.Position, client.Available);
                var buff = new byte[size];
                // Read may return fewer bytes than asked; only the bytes actually read are stored.
                var read = netStream.Read(buff, 0, size);
                stream.Write(buff, 0, read);
            }
        }

        /// <summary>
        /// <pre>
        /// Flushes the up channel
        /// </pre>
        /// </summary>
        public void Write(TcpClient client)
        {
            var netStream = client.GetStream();
            if (!hasRemaining() || client.Client == null || !client.Connected)
            {
                return;
            }
            var size = Limit - (int) Position;
            // Sends everything from Position up to Limit out of the backing array; call flip first
            // so Limit is the end of the data.
            netStream.Write(stream.GetBuffer(), (int) Position, size);
            Position += size;
        }

    }

}
