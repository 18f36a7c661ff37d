/*
 * Sends a purchase record as message 710: a signature, the purchase data, a currency, an amount
 * and a sandbox flag. writeImpl writes the three strings first, then the amount as a four-byte
 * integer, then the flag.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public sealed class CAndroidInAppPurchase : Msg
	{
		public string dataSignature;
		public string purchaseData;
		public string currency;
		public int amount;
		public bool sandbox;

		/// <summary>
		/// Builds an empty message with all strings null, amount -1 and sandbox false.
		/// </summary>
		public CAndroidInAppPurchase() : this((string) null, (string) null, (string) null, -1, false)
		{
		}

		public CAndroidInAppPurchase(string dataSignature, string purchaseData, string currency, int amount, bool sandbox) : base(710)
		{
			this.dataSignature = dataSignature;
			this.purchaseData = purchaseData;
			this.currency = currency;
			this.amount = amount;
			this.sandbox = sandbox;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",dataSignature=");
			@out.Append(dataSignature);
			@out.Append(",purchaseData=");
			@out.Append(purchaseData);
			@out.Append(",currency=");
			@out.Append(currency);
			@out.Append(",amount=");
			@out.Append(amount);
			@out.Append(",sandbox=");
			@out.Append(sandbox);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, dataSignature);
			writeString(@out, purchaseData);
			writeString(@out, currency);
			// The amount is passed through as the int it was given; this class does no scaling or
			// conversion of it.
			@out.Write(amount);
			writeBoolean(@out, sandbox);
		}
	}

}
