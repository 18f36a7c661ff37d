/*
 * Logs in with a Facebook user id and an access token. writeImpl sends the four strings in field
 * order: facebookUserId, accessToken, elritecParam, elritecPostfix.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Facebook login (message id 372). The two elritec fields are set only by direct assignment.
	/// </summary>
	public class CFacebookLogin : Msg
	{
		public string facebookUserId;
		public string accessToken;
		public string elritecParam;
		public string elritecPostfix;
		/// <summary>
		/// Leaves every field null.
		/// </summary>
		public CFacebookLogin() : base(372)
		{
		}

		public CFacebookLogin(string facebookUserId, string accessToken) : this()
		{
			this.facebookUserId = facebookUserId;
			this.accessToken = accessToken;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",facebookUserId=");
			@out.Append(facebookUserId);
			@out.Append(",accessToken=");
			// Masks the token: a set token prints as "***" and a null token prints nothing, so
			// this text never contains the token itself.
			@out.Append(accessToken != null ? "***" : null);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, facebookUserId);
			writeString(@out, accessToken);
			writeString(@out, elritecParam);
			writeString(@out, elritecPostfix);
		}
	}

}
