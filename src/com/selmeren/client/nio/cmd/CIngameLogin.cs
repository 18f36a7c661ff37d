/*
 * Writes login, password, rememberMe, auto and then the two elritec strings, each flag going
 * through writeBoolean.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Login with account name and password (message id 388). auto and the elritec fields are set
	/// only by direct assignment.
	/// </summary>
	public class CIngameLogin : Msg
	{
		public string login;
		public string password;
		public bool rememberMe;
		public bool auto;
		public string elritecParam;
		public string elritecPostfix;
		/// <summary>
		/// Leaves the strings null and both flags false.
		/// </summary>
		public CIngameLogin() : base(388)
		{
		}

		public CIngameLogin(string login, string password, bool rememberMe) : this()
		{
			this.login = login;
			this.password = password;
			this.rememberMe = rememberMe;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",login=");
			@out.Append(login);
			@out.Append(",password=");
			// The password is masked as "***" when set, so this output never holds it.
			@out.Append(password != null ? "***" : null);
			@out.Append(",rememberMe=");
			@out.Append(rememberMe);
			@out.Append(",auto=");
			@out.Append(auto);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, login);
			writeString(@out, password);
			// The two flags sit between the credentials and the elritec strings, and the reading
			// side depends on this order.
			writeBoolean(@out, rememberMe);
			writeBoolean(@out, auto);
			writeString(@out, elritecParam);
			writeString(@out, elritecPostfix);
		}
	}

}
