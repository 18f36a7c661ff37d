using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to client upon successful authentication.
	/// <para>
	/// <b>uid</b> -  Player's Id on the server.
	/// <b>name</b> -  Player's screen name.
	/// </para>
	/// </summary>
	public class SLoginOK : Msg
	{
		public int uid;
		public int gameId;
		public string name;

		public SLoginOK():this(-1, -1, null)
		{
		}

		/// <summary>
		/// The id passed to base identifies this message on the wire, so it must stay 103 to match
		/// the server.
		/// </summary>
		public SLoginOK(int uid, int gameId, string name):base(103)
		{
			this.uid = uid;
			this.gameId = gameId;
			this.name = name;
		}

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",name=");
			@out.Append(name);

		}

		override protected internal void readImpl(BinaryReader @in)
		{
			// Fields are read in wire order: uid, gameId, then name. Reordering any read
			// desynchronises every later field in this message.
			uid = @in.ReadInt32();
			gameId = @in.ReadInt32();
			name = readString(@in);
		}
	}
}
