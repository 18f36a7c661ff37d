namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// The server's answer to a vote (message id 126, S_VOTE_RESULT).
	/// </summary>
	public class SVotingMsg_toClient : Msg
	{
		public SVotingMsg_toClient() : base(Protocol.S_VOTE_RESULT)
		{
		}
	}

}
