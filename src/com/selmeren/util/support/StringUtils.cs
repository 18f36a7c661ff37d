namespace com.selmeren.util.support
{
	/// <summary>
	/// Named by a using alias of the client; none of its members is called in this program.
	/// </summary>
	public static class StringUtils
	{
	}
}
