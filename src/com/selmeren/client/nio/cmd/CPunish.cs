using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Send a new punishment.<para>
	/// 
	/// Requires admin rights to perform. user account to be punished. <br>
	/// Format: <code>punish name/hwid(/date) [PERM|game_id]</code> <br>
	/// Format: <code>unpunish name/hwid [game_id]</code></para>
	/// </summary>
	public class CPunish : Msg {

		/// <summary>
		/// user account to be punished
		/// </summary>
		public string name;

		/// <summary>
		/// punish (true) or unpunish (false)?
		/// </summary>
		public bool punish;

		public CPunish() : this(null, false) {
		}

		/// <summary>
		/// Message id 307. A false value for punish asks the server to lift a punishment.
		/// </summary>
		public CPunish(string name, bool punish) : base(307) {

			this.punish = punish;
			this.name = name;
		}

		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",punish=");
			@out.Append(punish);
		}

		/// <summary>
		/// The name comes first and the flag second. The server decides between punishing and
		/// unpunishing from the flag alone.
		/// </summary>
		protected internal override void writeImpl(BinaryWriter @out) {

			Msg.writeString(@out, name);
			Msg.writeBoolean(@out, punish);
		}
	}
}
