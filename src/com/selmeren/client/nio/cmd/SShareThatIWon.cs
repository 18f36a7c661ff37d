/*
 * Carries a uid and an integer type under a caller-chosen message id. readImpl and writeImpl use
 * the same two-integer order, so they round-trip, and toStringImpl logs both values.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{
    /// <summary>
    /// Sent from server to client
    /// <para>
    /// <b>uid</b> - User ID of user
    /// </para>
    /// </summary>
    public class SShareThatIWon : Msg
    {
        public int uid;
        public int type;

        public SShareThatIWon(int id) : this(id, 0, 0){}

        /// <summary>
        /// The int id is cast to short for the base class, keeping only its low 16 bits.
        /// </summary>
        public SShareThatIWon(int id , int uid, int type) : base((short)id)
        {
            this.uid = uid;
            this.type = type;
        }

        override protected internal void readImpl(BinaryReader @in)
        {
            uid = @in.ReadInt32();
            type = @in.ReadInt32();
        }


        /// <summary>
        /// Writes uid before type, matching readImpl.
        /// </summary>
        override protected internal void writeImpl(BinaryWriter @out)
        {
            @out.Write(uid);
            @out.Write(type);
        }

        override protected internal void toStringImpl(StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",type=");
            @out.Append(type);
        }

        /// <summary>
        /// Replaces the message id set by the constructor.
        /// </summary>
        public virtual void setId(short id)
        {
            this.id = id;
        }
    }
}
