/*
 * Decodes an in-game login reply as success flag, encrypted password and error text, read in that
 * order, with the password masked when printed.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SIngameLoginResult : Msg
	{
		public bool success;
		public string encryptedPassword;
		public string errorMsg;
		public SIngameLoginResult() : base(232)
		{
		}
		public SIngameLoginResult(bool success, string encryptedPassword, string errorMsg) : this()
		{
			this.success = success;
			this.encryptedPassword = encryptedPassword;
			this.errorMsg = errorMsg;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",success=");
			@out.Append(success);
			@out.Append(",encryptedPassword=");
			// Any non-null password prints as ***, and null prints as null, so the log still shows
			// whether one arrived.
			@out.Append(encryptedPassword == null ? "null" : "***");
			@out.Append(",errorMsg=");
			@out.Append(errorMsg);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			this.success = Msg.readBoolean(@in);
			this.encryptedPassword = Msg.readString(@in);
			this.errorMsg = Msg.readString(@in);
		}
	}
}
