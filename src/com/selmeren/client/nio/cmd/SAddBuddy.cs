/*
 * Holds one buddy entry read from the stream as uid, name and attributes, in that order, and
 * renders it for logging.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddBuddy : Msg
    {

        public int uid;
        public string name;
        public int attributes;

        public SAddBuddy() : this(null, -1, 0)
        {
        }

        /// <summary>
        /// The parameter order here is name, uid, attributes, which differs from the read order;
        /// the parameterless constructor passes null, -1 and 0.
        /// </summary>
        public SAddBuddy(string name, int uid, int attributes) : base(177)
        {
            this.uid = uid;
            this.name = name;
            this.attributes = attributes;
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            // Output looks like ,uid=7,name=x,attributes=0.
            @out.Append(",uid=");
            @out.Append(this.uid);
            @out.Append(",name=");
            @out.Append(this.name);
            @out.Append(",attributes=");
            @out.Append(this.attributes);
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            this.uid = @in.ReadInt32();
            this.name = readString(@in);
            this.attributes = @in.ReadInt32();
        }

    }

}
