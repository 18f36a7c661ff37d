using System;

namespace com.selmeren.util.support
{
	/// <summary>
	/// java.lang.System's clock.
	/// </summary>
	public static class JavaSystem
	{
		/// <summary>
		/// Milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static long currentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
