/*
 * Carries a ban duration and reason, read from the stream as a 32-bit int then a string, and logs
 * them.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SBanned : Msg
    {

        public int duration;
        public string reason;

        /// <summary>
        /// The parameterless constructor uses -1 and null; readImpl overwrites both.
        /// </summary>
        public SBanned() : this(-1, null)
        {
        }

        public SBanned(int duration, string reason) : base(180)
        {
            this.duration = duration;
            this.reason = reason;
        }

         protected internal override void toStringImpl(StringBuilder @out)
        {
            // Output looks like ,duration=60,reason=x.
            @out.Append(",duration=");
            @out.Append(duration);
            @out.Append(",reason=");
            @out.Append(reason);
         }

        protected internal override void readImpl(BinaryReader @in)
        {
            duration = @in.ReadInt32();
            reason = readString(@in);
        }

    }

}
