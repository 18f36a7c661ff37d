/*
 * Inbound message with three lists: recipient ids, integer dates and, when version is above 0,
 * item types.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public class SFBGiftRequest : Msg
	{


		public List<string> to;


		public List<int> date;


		public List<int> itemType;

		public SFBGiftRequest() : base(261)
		{
			version = 1;
		}

		protected internal override void readImpl(BinaryReader inn)
		{
			// Recipients use an explicit Int32 count followed by ASCII strings, whereas the other
			// two lists go through readIntList.
			int size = inn.ReadInt32();
			to = new List<string>(size);
			for (int i = 0; i < size; ++i)
			{
				to.Add(readStringASCII(inn));
			}
			date = readIntList(inn);
			if (version > 0)
			{
				// At version 0 itemType stays null, and toStringImpl prints it as {} through its
				// ?? fallback.
				itemType = readIntList(inn);
			}
		}

		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",to={");
			foreach (string userId in to)
			{
				@out.Append(userId + ",");
			}
			@out.Append("}");
			@out.Append(",date={");
            foreach (int dt in date)
            {
				@out.Append(dt.ToString() + ",");
			}
			@out.Append("}");
            @out.Append(",itemType={");
            foreach (int type in itemType ?? new List<int>())
            {
                @out.Append(type.ToString() + ",");
            }
            @out.Append("}");
        }
	}
}
