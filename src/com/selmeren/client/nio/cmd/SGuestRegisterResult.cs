/*
 * Decodes a guest-registration reply of success flag, encrypted password, retry flag and error
 * message, read in that order, with the password masked when printed.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SGuestRegisterResult : Msg
	{
		public bool success;
		public string encryptedPassword;
		public bool retry;
		public string errorMessage;
		public SGuestRegisterResult() : base(228)
		{
		}
		/// <summary>
		/// errorMessage defaults to an empty string when omitted, while the parameterless
		/// constructor leaves it null, so either can mean no message.
		/// </summary>
		public SGuestRegisterResult(bool success, string encryptedPassword, bool retry, string errorMessage = "") : this()
		{
			this.success = success;
			this.encryptedPassword = encryptedPassword;
			this.retry = retry;
			this.errorMessage = errorMessage;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",success=");
			@out.Append(success);
			@out.Append(",encryptedPassword=");
			// Any non-null password prints as ***, so logs show only whether one was sent.
			@out.Append(encryptedPassword == null ? "null" : "***");
			@out.Append(",retry=");
			@out.Append(retry);
			@out.Append(",errorMessage=");
			@out.Append(errorMessage);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			this.success = Msg.readBoolean(@in);
			this.encryptedPassword = Msg.readString(@in);
			this.retry = Msg.readBoolean(@in);
			this.errorMessage = Msg.readString(@in);
		}
	}
}
