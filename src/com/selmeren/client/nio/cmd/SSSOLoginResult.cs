/*
 * Holds the server's reply to a single sign-on login: whether the name is already registered, the
 * existing user name, an encrypted password, a suggested name, an avatar URL and an error flag.
 * The constructor sets only four fields; suggestedName and avatarUrl stay null until readImpl
 * fills them. toStringImpl masks the password.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    /// <summary>
    /// Reaction to SSOLogin.
    /// <para>
    /// <b>nameAlreadyRegistered</b> - false - if new user, true - if the client already logged once
    /// <b>userName</b> - returned if nameAlreadyRegistered is true
    /// <b>encryptedPassword</b>-for new user
    /// <b>suggestedName</b>- suggested name for new user
    /// </para>
    /// </summary>
    public class SSSOLoginResult : Msg
    {
        public bool nameAlreadyRegistered;
        public string userName;
        public string encryptedPassword;
        public string suggestedName;
        public string avatarUrl;
        public bool showError;

        /// <summary>
        /// Defaults to false flags and null strings.
        /// </summary>
        public SSSOLoginResult() : this(false, null, null, false)
        {

        }

        public SSSOLoginResult(bool nameAlreadyRegistered, string userName, string encryptedPassword, bool showError) : base(255)
        {
            this.nameAlreadyRegistered = nameAlreadyRegistered;
            this.userName = userName;
            this.encryptedPassword = encryptedPassword;
            this.showError = showError;
        }

        override protected internal void toStringImpl(StringBuilder @out)
        {
            @out.Append(",nameAlreadyRegistered=");
            @out.Append(nameAlreadyRegistered);
            @out.Append(",userName=");
            @out.Append(userName);
            @out.Append(",encryptedPassword=");
            // Logs only whether a password is present, printing *** in place of its value.
            @out.Append(encryptedPassword == null ? "null" : "***");
            @out.Append(",suggestedName=");
            @out.Append(suggestedName);
            @out.Append(",avatarUrl=");
            @out.Append(avatarUrl);
            @out.Append(",showError=");
            @out.Append(showError);
        }

        /// <summary>
        /// Reads six fields in a fixed order; suggestedName and avatarUrl sit between the password
        /// and the error flag on the stream.
        /// </summary>
        override protected internal void readImpl(BinaryReader @in)
        {
            nameAlreadyRegistered = readBoolean(@in);
            userName = readString(@in);
            encryptedPassword = readString(@in);
            suggestedName = readString(@in);
            avatarUrl = readString(@in);
            showError = readBoolean(@in);
        }
    }
}
