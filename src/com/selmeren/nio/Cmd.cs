using System.Text;

namespace com.selmeren.nio
{
    /// <summary>
    /// Pairs a message with the NetworkPoint it belongs to; next and previous link it into that
    /// point's queue.
    /// </summary>
    public class Cmd {

        /// <summary>
        /// <pre>
        /// The next Cmd
        /// </pre>
        /// </summary>
        internal Cmd next;

        /// <summary>
        /// <pre>
        /// The previous Cmd
        /// </pre>
        /// </summary>
        internal Cmd previous;

        /// <summary>
        /// <pre>
        /// The NetworkPoint
        /// </pre>
        /// </summary>
        internal NetworkPoint context;

        /// <summary>
        /// <pre>
        /// The message to process
        /// </pre>
        /// </summary>
        internal Msg msg;

        public Cmd(NetworkPoint context, Msg msg)
        {
            this.context = context;
            this.msg = msg;
        }

        public override string ToString()
        {
            // Fails if msg is null.
            return context + " " + msg.toString(new StringBuilder());
        }

    }
}
