using System;

namespace com.selmeren.util
{
	public class HTMLEntities
	{

		public static readonly int ENT_NOQUOTES = 0;
		public static readonly int ENT_HTML_QUOTE_SINGLE = 1;
		public static readonly int ENT_HTML_QUOTE_DOUBLE = 2;

		public static readonly int ENT_COMPAT = ENT_HTML_QUOTE_DOUBLE;
		public static readonly int ENT_QUOTES = (ENT_HTML_QUOTE_SINGLE | ENT_HTML_QUOTE_DOUBLE);
		public static readonly int ENT_IGNORE = 4;

		public HTMLEntities ()
		{
		}

		public static string htmlspecialchars (string @string)
		{
			// ENT_COMPAT is fixed here: & < > and " are encoded, but ' is not.
			bool doubleEncode = false;
			// Always encode
			bool noDoubleEncode = !doubleEncode;
			// The & must be replaced first; otherwise the & in the entities added below would be
			// encoded again.
			if (noDoubleEncode) {
				@string = @string.Replace ("&", "&amp;");
			}
        
			// Encode basic things
			@string = @string.Replace ("<", "&lt;").Replace (">", "&gt;");
			if (ENT_COMPAT == ENT_NOQUOTES) {
				doubleEncode = true;
			}
			if ((ENT_COMPAT & ENT_HTML_QUOTE_SINGLE) != 0) {
				@string = @string.Replace ("'", "&#039;");
			}
			if (!doubleEncode) {
				@string = @string.Replace ("\"", "&quot;");
			}
        
			return @string;
		}

		public static string htmlspecialchars_decode (string @string)
		{
			bool doubleEncode = false;
			// Decode basic things
			@string = @string.Replace ("&lt;", "<").Replace ("&gt;", ">");
			if (ENT_COMPAT == ENT_NOQUOTES) {
				doubleEncode = true;
			}

			if ((ENT_COMPAT & ENT_HTML_QUOTE_SINGLE) != 0) {
				// This is a literal string match, not a pattern, so the encoded "&#039;" is not
				// matched. With ENT_COMPAT the line never runs anyway.
				@string = @string.Replace ("&#0*39;", "'");
			}
			if (!doubleEncode) {
				@string = @string.Replace ("&quot;", "\"");
			}
			// &amp; is decoded last, so a sequence like "&amp;lt;" becomes "&lt;" rather than "<".
			@string = @string.Replace ("&amp;", "&");
        
			return @string;
		}
	}
}
