/*
 * Sends a gift to a list of recipients as message 708. The layout is a four-byte count, each
 * recipient as an ASCII string, then the item type, the tracking tag and the select-all flag.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;
	using System.Collections.Generic;

	public class CFBGiftRequest : Msg
	{
		/// <summary>
		/// Item type values: 0 for money and 10000 for an item. 0 is also the constructor default.
		/// </summary>
		public const int FB_GIFT_ITEM_TYPE_MONEY = 0;
		public const int FB_GIFT_ITEM_TYPE_ITEM = 10000;
		public List<string> to;
		public int itemType;
		public string uniqueTrackingTag;
		public bool selectAll;

		public CFBGiftRequest(string uniqueTrackingTag, List<string> to, int itemType = 0, bool selectAll = false) : base(708)
		{
			this.to = to;
			this.itemType = itemType;
			this.uniqueTrackingTag = uniqueTrackingTag;
			this.selectAll = selectAll;
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			// to must be non-null. The count tells the reader how many strings follow; for
			// example, two recipients write 2 and then both names.
			@out.Write(to.Count);
			foreach (string item in to)
			{
				writeStringASCII(@out, item);
			}
			@out.Write(itemType);
			writeStringASCII(@out, uniqueTrackingTag);
			writeBoolean(@out, selectAll);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",to={");
			foreach (string item in to)
			{
				@out.Append(item + ",");
			}
			@out.Append("}");
			@out.Append(",itemType=");
			@out.Append(itemType);
			@out.Append(",uniqueTrackingTag=");
			@out.Append(uniqueTrackingTag);
			@out.Append(",selectAll=");
			@out.Append(selectAll);
		}
	}
}
