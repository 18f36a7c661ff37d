/*
 * Holds the server's reply to a single sign-on registration: a success flag, an encrypted password
 * and a flag for showing an error. readImpl fills the three fields in declared order, and
 * toStringImpl logs them with the password masked.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    /// <summary>
    /// Reaction to SSORegister.
    /// <para>
    /// <b>success</b> = true - if user succesfully registered,
    /// false - for registration errors
    /// <b>encryptedPassword</b>-for new user.
    /// </para>
    /// </summary>
    public class SSSORegisterResult : Msg
    {
        public bool success;
        public string encryptedPassword;
        public bool showError;

        /// <summary>
        /// Defaults to an unsuccessful result with no password and no error shown.
        /// </summary>
        public SSSORegisterResult() : this(false, null, false)
        {

        }

        public SSSORegisterResult(bool success, string encryptedPassword, bool showError) :  base(256)
        {
            this.success = success;
            this.encryptedPassword = encryptedPassword;
            this.showError = showError;
        }

        override protected internal void toStringImpl(StringBuilder @out)
        {
            @out.Append(",success=");
            @out.Append(success);
            @out.Append(",encryptedPassword=");
            // Prints *** in place of a present password so the value never reaches the log.
            @out.Append(encryptedPassword == null ? "null" : "***");
            @out.Append(",showError=");
            @out.Append(showError);
        }

        override protected internal void readImpl(BinaryReader @in)
        {
            success = readBoolean(@in);
            encryptedPassword = readString(@in);
            showError = readBoolean(@in);
        }
    }
}
