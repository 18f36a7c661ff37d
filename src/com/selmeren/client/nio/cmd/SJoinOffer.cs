/*
 * Decodes a user ID and game ID pair sent as two 32-bit integers, uid first, and prints both for
 * logging.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SJoinOffer : Msg
	{
		public int uid;
		public int gameId;
		/// <summary>
		/// Both fields start at -1 until readImpl overwrites them.
		/// </summary>
		public SJoinOffer() : this(-1, -1)
		{
		}
		public SJoinOffer(int uid, int gameId) : base(136)
		{
			this.uid = uid;
			this.gameId = gameId;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",gameId=");
			@out.Append(gameId);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			gameId = @in.ReadInt32();
		}
	}
}
