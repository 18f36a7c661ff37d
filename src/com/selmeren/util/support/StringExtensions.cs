using System;

namespace com.selmeren.util.support
{
	/// <summary>
	/// Java String calls on .NET strings.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// Java's equalsIgnoreCase: false when other is null.
		/// </summary>
		public static bool EqualsIgnoreCase(this string s, string other)
		{
			return other != null && string.Equals(s, other, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Replaces only the first occurrence of target, taken literally. For example
		/// "% and %".ReplaceFirst("%", "a") is "a and %".
		/// </summary>
		public static string ReplaceFirst(this string s, string target, string replacement)
		{
			int index = s.IndexOf(target, StringComparison.Ordinal);
			if (index < 0)
			{
				return s;
			}
			return s.Substring(0, index) + replacement + s.Substring(index + target.Length);
		}
	}
}
