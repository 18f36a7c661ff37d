/*
 * Asks for a session to be logged out, sent as message 703 with the user name and password written
 * as two strings.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CForceLogout : Msg
	{
		public string user;
		public string password;

		public CForceLogout(string user, string password) : base(703)
		{
			this.user = user;
			this.password = password;
		}

		public CForceLogout() : this(null, null)
		{
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",user=");
			@out.Append(user);
			@out.Append(",password=");
			// Prints "***" in place of a set password and nothing for a null one.
			@out.Append(password != null ? "***" : null);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, user);
			writeString(@out, password);
		}
	}

}
