/*
 * Carries a suspect's name, uid and temporary flag, read from the stream in that order, and logs
 * them.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddSuspect : Msg
    {

        public string name;
        public int uid;
        public bool temporary;

        /// <summary>
        /// Defaults are null, -1 and false; readImpl overwrites all three.
        /// </summary>
        public SAddSuspect() : this(null, -1, false)
        {
        }

        public SAddSuspect(string name, int uid, bool temporary) : base(190)
        {
            this.name = name;
            this.uid = uid;
            this.temporary = temporary;
        }

         protected internal override void toStringImpl(StringBuilder @out)
        {
            // Output looks like ,name=x,uid=7,temporary=False.
            @out.Append(",name=");
            @out.Append(name);
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",temporary=");
			@out.Append(temporary);
         }

        protected internal override void readImpl(BinaryReader @in)
        {
            name = readString(@in);
			uid = @in.ReadInt32();
			temporary = readBoolean(@in);
         }

    }

}
