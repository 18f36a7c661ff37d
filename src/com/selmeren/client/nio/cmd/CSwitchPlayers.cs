using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Switch players in auction.<para>
	/// 
	/// Requires the first position to be free.
	/// </para>
	/// </summary>
	public class CSwitchPlayers : Msg {

		public int pos1;
		public int pos2;

		public CSwitchPlayers() : this(-1, -1) {
		}

		/// <summary>
		/// Message id 334. The first position must be free for the switch. The default constructor
		/// uses -1 for both positions.
		/// </summary>
		public CSwitchPlayers(int pos1, int pos2) : base(334) {

			this.pos1 = pos1;
			this.pos2 = pos2;
		}

		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",pos1=");
			@out.Append(pos1);
			@out.Append(",pos2=");
			@out.Append(pos2);
		}

		protected internal override void writeImpl(BinaryWriter @out) {

			@out.Write(pos1);
			@out.Write(pos2);
		}
	}
}
