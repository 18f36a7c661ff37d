namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Asks for the game's parameters (message id 303) in the given platform's settings and
	/// language; the server answers with S_PARAM messages and S_END_PARAMS. roomChange asks the
	/// server to check first whether the player belongs in another room.
	/// </summary>
	public class CQueryParams : Msg
	{
		public string platform;
		public string language;
		public bool roomChange;

		public CQueryParams() : this(null, null, false)
		{
		}

		public CQueryParams(string platform, string language, bool roomChange) : base(Protocol.C_QUERY_PARAMS)
		{
			this.platform = platform;
			this.language = language;
			this.roomChange = roomChange;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",platform=");
			@out.Append(platform);
			@out.Append(",language=");
			@out.Append(language);
			@out.Append(",roomChange=");
			@out.Append(roomChange);
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			platform = readString(@in);
			language = readString(@in);
			roomChange = readBoolean(@in);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, platform);
			writeString(@out, language);
			writeBoolean(@out, roomChange);
		}
	}

}
