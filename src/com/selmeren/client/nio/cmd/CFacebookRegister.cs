/*
 * Registers a new player from a Facebook access token as message 373. It sends the name, the
 * token, the two elritec strings, a logout flag and the age as one byte.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CFacebookRegister : Msg
	{
		public string newPlayerName;
		public string accessToken;
		public string elritecParam;
		public string elritecPostfix;
		public bool logout;
		public byte age;
		public CFacebookRegister() : base(373)
		{
		}

		public CFacebookRegister(string newPlayerName, string accessToken, bool logout, byte age) : this()
		{
			this.newPlayerName = newPlayerName;
			this.accessToken = accessToken;
			this.logout = logout;
			this.age = age;
			// Only the four-argument constructor sets version 3; the parameterless one keeps the
			// base default.
			version = 3;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",newPlayerName=");
			@out.Append(newPlayerName);
			@out.Append(",accessToken=");
			// A set token is shown as "***", so this text never contains it.
			@out.Append(accessToken != null ? "***" : null);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
			@out.Append(",logout=");
			@out.Append(logout);
			@out.Append(",age=");
			@out.Append(age);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, newPlayerName);
			writeString(@out, accessToken);
			writeString(@out, elritecParam);
			writeString(@out, elritecPostfix);
			writeBoolean(@out, logout);
			@out.Write(age);
		}
	}

}
