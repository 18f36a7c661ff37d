namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Parent message ids that the client puts on its own Elritec calls (SElritecCall).
	/// </summary>
	public static class CMD
	{
		/// <summary>
		/// The page the version check answers with (action=iosCheckVersion).
		/// </summary>
		public const int ELRITEC_GET_HTML = Protocol.C_IOS_CHECK_VERSION;
	}
}
