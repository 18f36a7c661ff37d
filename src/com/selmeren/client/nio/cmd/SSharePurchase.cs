/*
 * Carries a share purchase as two 32-bit integers, uid and aid, under a message id the caller
 * supplies. readImpl and writeImpl use the same field order, so a written message reads back
 * unchanged; toStringImpl logs both values.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{
    /// <summary>
    /// Sent from server to client on facebook share
    /// <para>
    /// <b>uid</b> - User ID of user
    /// <b>aid</b> - Multimedia ID
    /// </para>
    /// </summary>
    public class SSharePurchase : Msg
    {
        public int uid;
        public int aid;

        public SSharePurchase(int id) : this(id, 0, 0){}

        /// <summary>
        /// The id is cast to short for the base class, so only its low 16 bits are kept.
        /// </summary>
        public SSharePurchase(int id , int uid, int aid) : base((short)id)
        {
            this.uid = uid;
            this.aid = aid;
        }

        override protected internal void readImpl(BinaryReader @in)
        {
            uid = @in.ReadInt32();
            aid = @in.ReadInt32();
        }


        /// <summary>
        /// Writes uid then aid as 32-bit integers, the exact order readImpl expects.
        /// </summary>
        override protected internal void writeImpl(BinaryWriter @out)
        {
            @out.Write(uid);
            @out.Write(aid);
        }

        override protected internal void toStringImpl(StringBuilder @out)
        {
            @out.Append(",uid=");
            @out.Append(uid);
            @out.Append(",aid=");
            @out.Append(aid);
        }

        /// <summary>
        /// Changes the message id after construction.
        /// </summary>
        public virtual void setId(short id)
        {
            this.id = id;
        }

    }
}
