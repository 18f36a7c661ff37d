/*
 * Carries a batch of uid and showcase pairs in one message. readImpl reads a 4-byte count and then
 * that many entries, each a 4-byte uid and a string read by readStringASCII. A negative count
 * yields a null list rather than an empty one. toStringImpl reports only the size of the list, not
 * its contents.
 */
using System.Collections.Generic;
using System.Text;

namespace com.selmeren.client.nio.cmd
{
    using Msg = com.selmeren.nio.Msg;

    public class SUpdatePlayerShowcaseAcc : Msg
    {
        /// <summary>
        /// The list is null until read, and null again after a negative count, so check it before
        /// use.
        /// </summary>
        public List<SUpdatePlayerShowcaseAccEntry> entries = null;

        public SUpdatePlayerShowcaseAcc()
            : base(276)
        {
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",entries=");
            if (this.entries == null)
            {
                @out.Append("null");
            }
            else
            {
                @out.Append('{');
                @out.Append("size:");
                @out.Append(this.entries.Count);
                @out.Append('}');
            }
        }

        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            // A count of 0 gives an empty list, while -1 gives null.
            int size = @in.ReadInt32();
            if (size < 0)
            {
                this.entries = null;
            }
            else
            {
                this.entries = new List<SUpdatePlayerShowcaseAccEntry>();
                for (int i = 0; i < size; i++)
                {
                    SUpdatePlayerShowcaseAccEntry v = new SUpdatePlayerShowcaseAccEntry();
                    v.uid = @in.ReadInt32();
                    // Showcase here goes through readStringASCII, whereas the single-player
                    // showcase message uses readString.
                    v.showcase = Msg.readStringASCII(@in);
                    this.entries.Add(v);
                }
            }
        }
    }

    public sealed class SUpdatePlayerShowcaseAccEntry
    {
        public int uid;

        public string showcase;

        public SUpdatePlayerShowcaseAccEntry()
        {
        }

        public SUpdatePlayerShowcaseAccEntry(int uid, string showcase)
        {
            this.uid = uid;
            this.showcase = showcase;
        }
    }
}
