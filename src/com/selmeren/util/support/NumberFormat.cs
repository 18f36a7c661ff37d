using System;
using System.Globalization;

namespace com.selmeren.util.support
{
	/// <summary>
	/// java.text.NumberFormat for whole numbers: digits grouped by the current culture's
	/// separator, padded with leading zeros to the minimum digit count. For example with a
	/// minimum of 2, 5 gives "05" and 1234 gives "1,234".
	/// </summary>
	public class NumberFormat
	{
		private int minimumIntegerDigits = 1;

		private NumberFormat()
		{
		}

		public static NumberFormat getIntegerInstance()
		{
			return new NumberFormat();
		}

		public void setMinimumIntegerDigits(int digits)
		{
			minimumIntegerDigits = Math.Max(0, digits);
		}

		public string format(long number)
		{
			string pattern = "#," + (minimumIntegerDigits > 0 ? new string('0', minimumIntegerDigits) : "#");
			return number.ToString(pattern, CultureInfo.CurrentCulture);
		}
	}
}
