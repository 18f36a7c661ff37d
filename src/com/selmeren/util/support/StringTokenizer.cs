using System;

namespace com.selmeren.util.support
{
	/// <summary>
	/// java.util.StringTokenizer: splits a string at any of the delimiter characters. Runs of
	/// delimiters count as one break and empty tokens are never returned. With returnDelims each
	/// delimiter is also returned, as a token of its own. nextToken(delims) switches the delimiter
	/// set from the current position on; with an empty set it returns the rest of the string,
	/// including any delimiter right after the previous token.
	/// </summary>
	public class StringTokenizer
	{
		private readonly string str;
		private readonly int maxPosition;
		private readonly bool retDelims;
		private string delimiters;
		private int currentPosition;
		private int newPosition = -1;
		private bool delimsChanged;

		public StringTokenizer(string str, string delim, bool returnDelims)
		{
			this.str = str;
			this.maxPosition = str.Length;
			this.delimiters = delim;
			this.retDelims = returnDelims;
		}

		public StringTokenizer(string str, string delim) : this(str, delim, false)
		{
		}

		private bool isDelimiter(char c)
		{
			return delimiters != null && delimiters.IndexOf(c) >= 0;
		}

		private int skipDelimiters(int startPos)
		{
			int position = startPos;
			while (!retDelims && position < maxPosition && isDelimiter(str[position]))
			{
				position++;
			}
			return position;
		}

		private int scanToken(int startPos)
		{
			int position = startPos;
			while (position < maxPosition && !isDelimiter(str[position]))
			{
				position++;
			}
			if (retDelims && startPos == position && position < maxPosition && isDelimiter(str[position]))
			{
				position++;
			}
			return position;
		}

		public bool hasMoreTokens()
		{
			newPosition = skipDelimiters(currentPosition);
			return newPosition < maxPosition;
		}

		/// <summary>
		/// Throws InvalidOperationException when no token is left.
		/// </summary>
		public string nextToken()
		{
			currentPosition = (newPosition >= 0 && !delimsChanged) ? newPosition : skipDelimiters(currentPosition);
			delimsChanged = false;
			newPosition = -1;
			if (currentPosition >= maxPosition)
			{
				throw new InvalidOperationException("No more tokens");
			}
			int start = currentPosition;
			currentPosition = scanToken(currentPosition);
			return str.Substring(start, currentPosition - start);
		}

		public string nextToken(string delim)
		{
			delimiters = delim;
			delimsChanged = true;
			return nextToken();
		}

		public int countTokens()
		{
			int count = 0;
			int position = currentPosition;
			while (position < maxPosition)
			{
				position = skipDelimiters(position);
				if (position >= maxPosition)
				{
					break;
				}
				position = scanToken(position);
				count++;
			}
			return count;
		}
	}
}
