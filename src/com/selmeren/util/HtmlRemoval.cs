namespace com.selmeren.util
{
	public static class HtmlRemoval
	{
		/// <summary>
		/// Drops every tag: all characters from a '&lt;' up to and including the next '&gt;'.
		/// Entities are left as they are. For example "&lt;b&gt;Play&lt;/b&gt; now" gives
		/// "Play now".
		/// </summary>
		public static string StripTagsCharArray(this string source)
		{
			char[] array = new char[source.Length];
			int arrayIndex = 0;
			bool inside = false;
			foreach (char c in source)
			{
				if (c == '<')
				{
					inside = true;
					continue;
				}
				if (c == '>')
				{
					inside = false;
					continue;
				}
				if (!inside)
				{
					array[arrayIndex++] = c;
				}
			}
			return new string(array, 0, arrayIndex);
		}
	}
}
