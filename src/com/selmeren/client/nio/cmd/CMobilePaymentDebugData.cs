/*
 * Carries a transaction id and a free-text message to the server under message id 727. Both travel
 * as strings, transactionId first and then message.
 */
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Sends the debug data to server to log
	/// </summary>
	public class CMobilePaymentDebugData : Msg {

		public string transactionId;
		public string message;

		/// <summary>
		/// Without a known transaction, the id is the string "-1", not a number.
		/// </summary>
		public CMobilePaymentDebugData(string message)
			: this("-1", message) {
		}

		public CMobilePaymentDebugData(string transactionId, string message)
			: base(727) {				
			this.transactionId = transactionId;
			this.message = message;
		}

		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",transactionId=");
			@out.Append(transactionId);
			@out.Append(",message=");
			@out.Append(message);
		}

		protected internal override void writeImpl(BinaryWriter @out) {

			Msg.writeString(@out, transactionId);
			Msg.writeString(@out, message);
		}
	}
}
