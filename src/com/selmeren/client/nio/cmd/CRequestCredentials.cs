using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {

	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Request the credentials for the account with the given username and
	/// email. Can be used to reset the password when the user changes hardware
	/// or uses another browser.
	/// </summary> 
	public class CRequestCredentials : Msg {

		/// <summary>
		/// the user name
		/// </summary>
		public string userName;

		/// <summary>
		/// the email
		/// </summary>
		public string email;

		/// <summary>
		/// The full parameter string to pass to the platform, optional
		/// </summary>
		public string elritecParam;

		/// <summary>
		/// The postfix to pass to the platform, optional
		/// </summary>
		public string elritecPostfix;

		public CRequestCredentials() : this(null, null) {
		}

		/// <summary>
		/// Message id 374. The two platform fields are optional and are set after construction.
		/// </summary>
		public CRequestCredentials(string userName, string email) : base(374) {

			this.userName = userName;
			this.email = email;
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			@out.Append(",userName=");
			@out.Append(userName);
			@out.Append(",email=");
			@out.Append(email);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
		}

		/// <summary>
		/// Both optional platform fields are always written after userName and email, even when
		/// unset, so the field order stays fixed for the server.
		/// </summary>
		protected internal override void writeImpl(BinaryWriter @out) {
			Msg.writeString(@out, userName);
			Msg.writeString(@out, email);
			Msg.writeString(@out, elritecParam);
			Msg.writeString(@out, elritecPostfix);
		}
	}
}
