/*
 * Builds an outgoing purchase report that holds eight strings and a sandbox flag, passing 733 to
 * the Msg base constructor. Price and date stay as strings and are never parsed here. writeImpl
 * emits the fields in declaration order, and toStringImpl renders them as comma-prefixed
 * name=value pairs.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class CSamsungInAppPurchace : Msg
	{
		public string mCurrencyUnit;
		public string mPaymentId;
		public string mItemPrice;
		public string mCurrencyCode;
		public string mVerifyUrl;
		public string mPurchaseDate;
		public string mPurchaseId;
		public string mItemId;
		/// <summary>
		/// Written last, after all eight strings.
		/// </summary>
		public bool sandbox;

		public CSamsungInAppPurchace(string mCurrencyUnit, string mPaymentId, string mItemPrice, string mCurrencyCode, string mVerifyUrl,  
			string mPurchaseDate, string mPurchaseId, string mItemId, bool sandbox)
			: base(733)
		{
			this.mCurrencyUnit = mCurrencyUnit;
			this.mPaymentId = mPaymentId;
			this.mItemPrice = mItemPrice;
			this.mCurrencyCode = mCurrencyCode;
			this.mVerifyUrl = mVerifyUrl;  
			this.mPurchaseDate = mPurchaseDate;
			this.mPurchaseId = mPurchaseId; 
			this.mItemId = mItemId;
			this.sandbox = sandbox;
		}

		protected internal override void toStringImpl(StringBuilder @out)
		{
		    @out.Append(",mCurrencyUnit=");
		    @out.Append(this.mCurrencyUnit);
		    @out.Append(",mPaymentId=");
		    @out.Append(this.mPaymentId);
		    @out.Append(",mItemPrice=");
		    @out.Append(this.mItemPrice);
		    @out.Append(",mCurrencyCode=");
		    @out.Append(this.mCurrencyCode);
		    @out.Append(",mVerifyUrl=");
		    @out.Append(this.mVerifyUrl);
		    @out.Append(",mPurchaseDate=");
		    @out.Append(this.mPurchaseDate);
		    @out.Append(",mPurchaseId=");
		    @out.Append(this.mPurchaseId);
		    @out.Append(",mItemId=");
		    @out.Append(this.mItemId);
		    @out.Append(",sandbox=");
		    @out.Append(this.sandbox);
		}

		/// <summary>
		/// The call order here is the wire layout: eight writeString calls, then one writeBoolean,
		/// with no field count or tags. The receiver must read them in exactly this sequence, so
		/// any new field has to be added at the same position on both sides.
		/// </summary>
		protected internal override void writeImpl(BinaryWriter @out)
		{
			writeString(@out, mCurrencyUnit);
			writeString(@out, mPaymentId);
			writeString(@out, mItemPrice);
			writeString(@out, mCurrencyCode);
			writeString(@out, mVerifyUrl);
			writeString(@out, mPurchaseDate);
			writeString(@out, mPurchaseId);
			writeString(@out, mItemId); 
			writeBoolean(@out, sandbox); 
		}
	}
}
