/*
 * Reports the outcome of an in-app purchase as a success flag, a transaction id and an error text,
 * read in that order and logged.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAppleInAppPurchaseResult : Msg
    {

        public bool successful;
        public string transactionId;
        public string error;

        /// <summary>
        /// Defaults are false, null and null until readImpl replaces them.
        /// </summary>
        public SAppleInAppPurchaseResult() : this(false, null, null)
        {
        }

        public SAppleInAppPurchaseResult(bool successful, string transactionId, string error) : base(254)
        {
            this.successful = successful;
            this.transactionId = transactionId;
            this.error = error;
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",successful=");
            @out.Append(successful);
            @out.Append(",transactionId=");
            @out.Append(transactionId);
            @out.Append(",error=");
            @out.Append(error);
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            // All three fields are read regardless of the success flag, so both strings are always
            // present on the wire.
            successful = readBoolean(@in);
            transactionId = readString(@in);
            error = readString(@in);
        }

    }

}
