/*
 * Carries a user id and a new name, read from the stream as a 32-bit int then a string, and logs
 * them.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SChangeUserName : Msg
    {

        public int userId;
        public string nameNew;

        /// <summary>
        /// Defaults are 0 and null until readImpl overwrites them.
        /// </summary>
        public SChangeUserName() : this(0, null)
        {
        }

        public SChangeUserName(int userId, string nameNew) : base(221)
        {
            this.userId = userId;
            this.nameNew = nameNew;
        }

         protected internal override void toStringImpl(StringBuilder @out)
        {
            // Output looks like ,userId=7,nameNew=x.
            @out.Append(",userId=");
            @out.Append(userId);
            @out.Append(",nameNew=");
            @out.Append(nameNew);
         }

        protected internal override void readImpl(BinaryReader @in)
        {
            userId = @in.ReadInt32();
            nameNew = readString(@in);
         }

    }

}
