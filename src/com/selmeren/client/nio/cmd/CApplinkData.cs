/*
 * Sends link data as message 734, with an event label, an object id and a user id. The constructor
 * picks the label from a numeric event id.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CApplinkData : Msg
	{
		public string data;

		public string eventFlag;

		public string objectId;

		public long userId;

		public CApplinkData(string data, int eventId, string objectId, long userId) : base(734)
		{
			this.data = data;
			// Event id 0 becomes "prelogin" and 1 becomes "login". Any other value leaves
			// eventFlag null; for example, eventId 2 sends a null label.
			switch (eventId)
			{
				case 0:
					eventFlag = "prelogin";
					break;
				case 1:
					eventFlag = "login";
					break;
				default:
					break;
			}
			this.objectId = objectId;
			this.userId = userId;
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, data);
			writeString(@out, eventFlag);
			writeString(@out, objectId);
			// userId is a long, so it takes eight bytes on the wire.
			@out.Write(userId);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",data=");
			@out.Append(data);
			@out.Append(",eventFlag=");
			@out.Append(eventFlag);
			@out.Append(",objectId=");
			@out.Append(objectId);
			@out.Append(",userId=");
			@out.Append(userId);
		}

	}
}
