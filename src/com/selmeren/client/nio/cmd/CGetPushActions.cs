/*
 * Asks for the actions tied to a push data key as message 725, version 2. It sends the key,
 * whether the app is running and the user name, in that order.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CGetPushActions : Msg
	{
		public string pushDataKey;
		public bool isAppRunning;
		public string userName;

		public CGetPushActions(string pushDataKey, bool isAppRunning, string userName) : base(725)
		{
			this.pushDataKey = pushDataKey;
			this.isAppRunning = isAppRunning;
			this.userName = userName;
			// This is the only constructor, so every instance is version 2.
			this.version = 2;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",pushDataKey=");
			@out.Append(pushDataKey);
			@out.Append(",isAppRunning=");
			@out.Append(isAppRunning);
			@out.Append(",userName=");
			@out.Append(userName);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, pushDataKey);
			writeBoolean(@out, isAppRunning);
			writeString(@out, userName);
		}
	}

}
