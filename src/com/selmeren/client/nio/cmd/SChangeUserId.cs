/*
 * Carries two user ids, userId and userIdNew, read from the stream as 32-bit ints in that order,
 * and logs them.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SChangeUserId : Msg
    {

        public int userId;
        public int userIdNew;

        /// <summary>
        /// Both ids default to 0 until readImpl overwrites them.
        /// </summary>
        public SChangeUserId() : this(0, 0)
        {
        }

        public SChangeUserId(int userId, int userIdNew) : base(208)
        {
            this.userId = userId;
            this.userIdNew = userIdNew;
        }

         protected internal override void toStringImpl(StringBuilder @out)
        {
            // Output looks like ,userId=7,userIdNew=9.
            @out.Append(",userId=");
            @out.Append(userId);
            @out.Append(",userIdNew=");
            @out.Append(userIdNew);
         }

        protected internal override void readImpl(BinaryReader @in)
        {
            userId = @in.ReadInt32();
            userIdNew = @in.ReadInt32();
         }

    }

}
