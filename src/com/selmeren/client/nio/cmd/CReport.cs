using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Report a player. Chat log will be saved on server side
	/// </summary>
	public class CReport : Msg {

		/// <summary>
		/// channel where report was called
		/// </summary>
		public string channel;

		/// <summary>
		/// name of reported player
		/// </summary>
		public string name;

		/// <summary>
		/// human readable reason for report
		/// </summary>
		public string reason;

		/// <summary>
		/// chat log (optional)
		/// </summary>
		public string log;

		public CReport() : this(null, null, null) {
		}

		/// <summary>
		/// Message id 341. log is not set here; if left null it is still written as an empty string
		/// field by writeString.
		/// </summary>
		public CReport(string channel, string name, string reason) : base(341) {

			this.channel = channel;
			this.name = name;
			this.reason = reason;
		}

		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",channel=");
			@out.Append(channel);
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",reason=");
			@out.Append(reason);
			@out.Append(",log=");
			@out.Append(log);
	    }

	    /// <summary>
	    /// All four strings are always written, so the server can read the message at a fixed
	    /// position even when log is unset.
	    /// </summary>
	    protected internal override void writeImpl(BinaryWriter @out) {

			Msg.writeString(@out, channel);
			Msg.writeString(@out, name);
			Msg.writeString(@out, reason);
			Msg.writeString(@out, log);
	    }
	}
}
