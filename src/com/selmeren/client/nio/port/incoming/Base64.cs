using System;
using System.Collections.Generic;

namespace com.selmeren.client.nio.port.incoming
{
	/// <summary>
	/// Base64 with an alphabet of characters that IRC allows in a nickname: letters, digits, '['
	/// and '{' in place of '+' and '/', and no '=' padding.
	/// </summary>
	public static class Base64
	{
		private const string ALPHABET = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789[{";

		public static byte[] byteArrayToIrcBase64(byte[] data)
		{
			List<byte> result = new List<byte>((data.Length * 4 + 2) / 3);
			int i = 0;
			for (; i + 2 < data.Length; i += 3)
			{
				int n = (data[i] << 16) | (data[i + 1] << 8) | data[i + 2];
				result.Add((byte) ALPHABET[(n >> 18) & 63]);
				result.Add((byte) ALPHABET[(n >> 12) & 63]);
				result.Add((byte) ALPHABET[(n >> 6) & 63]);
				result.Add((byte) ALPHABET[n & 63]);
			}
			int rest = data.Length - i;
			if (rest == 1)
			{
				int n = data[i] << 16;
				result.Add((byte) ALPHABET[(n >> 18) & 63]);
				result.Add((byte) ALPHABET[(n >> 12) & 63]);
			}
			else if (rest == 2)
			{
				int n = (data[i] << 16) | (data[i + 1] << 8);
				result.Add((byte) ALPHABET[(n >> 18) & 63]);
				result.Add((byte) ALPHABET[(n >> 12) & 63]);
				result.Add((byte) ALPHABET[(n >> 6) & 63]);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Throws on a character outside the alphabet or on a length that no encoding gives.
		/// </summary>
		public static byte[] ircBase64ToByteArray(string text)
		{
			if (text.Length % 4 == 1)
			{
				throw new FormatException("Bad IRC base64 length: " + text.Length);
			}
			List<byte> result = new List<byte>(text.Length * 3 / 4);
			int n = 0;
			int bits = 0;
			foreach (char c in text)
			{
				int v = ALPHABET.IndexOf(c);
				if (v < 0)
				{
					throw new FormatException("Bad IRC base64 character: " + c);
				}
				n = (n << 6) | v;
				bits += 6;
				if (bits >= 8)
				{
					bits -= 8;
					result.Add((byte) ((n >> bits) & 0xff));
				}
			}
			return result.ToArray();
		}
	}
}
