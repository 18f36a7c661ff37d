/*
 * Accepts a gift as message 709, marked as version 1, with the sender, a return flag, a tracking
 * tag and an item type.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CFBAcceptGiftRequest : Msg
	{
		public string from;
		public bool sendInReturn;
		public string uniqueTrackingTag;
		public int itemType;

		/// <summary>
		/// Every parameter is optional; the defaults give null strings, no return gift and item
		/// type -1.
		/// </summary>
		public CFBAcceptGiftRequest(string from = null, bool sendInReturn = false, string uniqueTrackingTag = null, int itemType = -1) : base(709)
		{
			this.version = 1;
			this.from = from;
			this.sendInReturn = sendInReturn;
			this.uniqueTrackingTag = uniqueTrackingTag;
			this.itemType = itemType;
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			// Both strings use writeStringASCII, unlike most messages in this group, which use
			// writeString.
			writeStringASCII(@out, from);
			writeBoolean(@out, sendInReturn);
			writeStringASCII(@out, uniqueTrackingTag);
			@out.Write(itemType);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",from=");
			@out.Append(from);
			@out.Append(",sendInReturn=");
			@out.Append(sendInReturn);
			@out.Append(",uniqueTrackingTag=");
			@out.Append(uniqueTrackingTag);
			@out.Append(",itemType=");
			@out.Append(itemType);
		}
	}

}
