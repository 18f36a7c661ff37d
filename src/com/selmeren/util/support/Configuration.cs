using System.Collections.Generic;
using com.selmeren.client.data;

namespace com.selmeren.util.support
{
	/// <summary>
	/// The start-up parameters the page used to hand to the applet: set by the behaviour before the
	/// client is made, and read back through Client.getParameter when the defaults are loaded. A
	/// parameter that was never set reads as null.
	/// </summary>
	public static class Configuration
	{
		private static readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

		/// <summary>
		/// Stores the game server's host and port. An empty value leaves the earlier one in place,
		/// so the built-in defaults apply when nothing was configured.
		/// </summary>
		public static void UpdateServer(string server, string port)
		{
			if (!string.IsNullOrEmpty(server))
			{
				Set(DefaultKeySet.GAME_SERVER, server);
			}
			if (!string.IsNullOrEmpty(port))
			{
				Set(DefaultKeySet.GAME_PORT, port);
			}
		}

		/// <summary>
		/// A null value removes the parameter.
		/// </summary>
		public static void Set(string key, string value)
		{
			lock (parameters)
			{
				if (value == null)
				{
					parameters.Remove(key);
				}
				else
				{
					parameters[key] = value;
				}
			}
		}

		public static string getParameter(string key)
		{
			lock (parameters)
			{
				string value;
				return key != null && parameters.TryGetValue(key, out value) ? value : null;
			}
		}
	}
}
