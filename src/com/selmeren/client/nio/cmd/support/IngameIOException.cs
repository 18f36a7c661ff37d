using System.IO;

namespace com.selmeren.client.nio.cmd.support
{
	/// <summary>
	/// A request made on the game's behalf (an Elritec call) failed on the network; the message is
	/// the error the request reported.
	/// </summary>
	public class IngameIOException : IOException
	{
		public IngameIOException(string message) : base(message)
		{
		}
	}
}
