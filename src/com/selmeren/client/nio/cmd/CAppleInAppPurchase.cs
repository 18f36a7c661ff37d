/*
 * Sends a purchase receipt as message 370, together with its status, transaction id, currency,
 * amount and sandbox flag. The strings go through writeString and the two integers as four-byte
 * values, all in field order: receipt, status, transactionId, currency, amount, sandbox.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CAppleInAppPurchase : Msg
	{
		public string receipt;
		public int status;
		public string transactionId;
		public string currency;
		public int amount;
		public bool sandbox;

		/// <summary>
		/// This is the only constructor, so every field has to be supplied when the message is
		/// created.
		/// </summary>
		public CAppleInAppPurchase(string receipt, int status, string transactionId, string currency, int amount, bool sandbox) : base(370)
		{
			this.receipt = receipt;
			this.status = status;
			this.transactionId = transactionId;
			this.currency = currency;
			this.amount = amount;
			this.sandbox = sandbox;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",receipt=");
			@out.Append(receipt);
			@out.Append(",status=");
			@out.Append(status);
			@out.Append(",transactionId=");
			@out.Append(transactionId);
			@out.Append(",currency=");
			@out.Append(currency);
			@out.Append(",amount=");
			@out.Append(amount);
			@out.Append(",sandbox=");
			@out.Append(sandbox);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, receipt);
			@out.Write(status);
			writeString(@out, transactionId);
			writeString(@out, currency);
			@out.Write(amount);
			writeBoolean(@out, sandbox);
		}
	}

}
