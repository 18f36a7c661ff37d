/*
 * Packs a store purchase into message 729: the user id, token, receipt id, sandbox flag,
 * marketplace and displayed price. writeImpl sends the five strings through writeString and places
 * the sandbox flag between receiptId and marketplace, so the reading side must use that exact
 * order.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CAmazonInAppPurchase : Msg
	{
		public string amazonUserId;
		public string token;
		public string receiptId;
		public bool sandbox;
		public string marketplace;
		public string localizedprice;

		/// <summary>
		/// The parameter names differ from the field names, but each argument goes into the field
		/// in the same position.
		/// </summary>
		public CAmazonInAppPurchase(string userID, string tokenid, string receipt, bool isSandBox, string marketPlace, string localizedPrice) : base(729)
		{
			amazonUserId = userID;
			token = tokenid;
			receiptId = receipt;
			sandbox = isSandBox;
			marketplace = marketPlace;
			localizedprice = localizedPrice;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",amazonUserId=");
			@out.Append(amazonUserId);
			@out.Append(",token=");
			@out.Append(token);
			@out.Append(",receiptId=");
			@out.Append(receiptId);
			@out.Append(",sandbox=");
			@out.Append(sandbox);
			@out.Append(",marketplace=");
			@out.Append(marketplace);
			@out.Append(",localizedprice=");
			@out.Append(localizedprice);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, amazonUserId);
			writeString(@out, token);
			writeString(@out, receiptId);
			writeBoolean(@out, sandbox);
			writeString(@out, marketplace);
			writeString(@out, localizedprice);
		}
	}

}
