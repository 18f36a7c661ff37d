using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace com.selmeren.util.support
{
	/// <summary>
	/// Java library calls that C# lacks or names differently.
	/// </summary>
	public static class JavaHelper
	{
		private static readonly Random rnd = new Random();

		/// <summary>
		/// Java's String.substring: from begin up to, but not including, end. For example
		/// substring("nick!user", 0, 4) is "nick".
		/// </summary>
		public static string substring(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		/// <summary>
		/// Decodes length bytes from offset as UTF-8, as new String(bytes, offset, length, "UTF-8").
		/// </summary>
		public static string getUTF8String(byte[] bytes, int offset, int length)
		{
			return Encoding.UTF8.GetString(bytes, offset, length);
		}

		public static byte[] getUTF8Bytes(string s)
		{
			return Encoding.UTF8.GetBytes(s);
		}

		/// <summary>
		/// Java's Enum.valueOf without the exception: a name that is no constant of T (including
		/// null and numbers) gives a value outside T's constants, so a switch over T falls to its
		/// default branch. Names are matched exactly, case included.
		/// </summary>
		public static T StringToEnum<T>(string name) where T : struct
		{
			if (name != null && Enum.IsDefined(typeof(T), name))
			{
				return (T) Enum.Parse(typeof(T), name);
			}
			return (T) Enum.ToObject(typeof(T), -1);
		}

		public static long signum(long value)
		{
			return Math.Sign(value);
		}

		/// <summary>
		/// The number of one bits, Integer.bitCount.
		/// </summary>
		public static int bitCount(int value)
		{
			uint v = (uint) value;
			int count = 0;
			while (v != 0)
			{
				v &= v - 1;
				count++;
			}
			return count;
		}

		/// <summary>
		/// Java's unsigned right shift, value &gt;&gt;&gt; bits.
		/// </summary>
		public static int URShift(int value, int bits)
		{
			return (int) ((uint) value >> bits);
		}

		public static float ToRadians(float degrees)
		{
			return degrees * (float) (Math.PI / 180.0);
		}

		/// <summary>
		/// Math.random: 0 inclusive to 1 exclusive.
		/// </summary>
		public static double random()
		{
			lock (rnd)
			{
				return rnd.NextDouble();
			}
		}

		/// <summary>
		/// The host name or address of the socket's remote end, as it was given or resolved.
		/// </summary>
		public static string getHostname(Socket socket)
		{
			IPEndPoint endPoint = socket.RemoteEndPoint as IPEndPoint;
			if (endPoint == null)
			{
				return socket.RemoteEndPoint != null ? socket.RemoteEndPoint.ToString() : string.Empty;
			}
			return endPoint.Address.ToString();
		}

		/// <summary>
		/// The port of the socket's remote end; 0 when it is not connected.
		/// </summary>
		public static int getPort(Socket socket)
		{
			IPEndPoint endPoint = socket.RemoteEndPoint as IPEndPoint;
			return endPoint != null ? endPoint.Port : 0;
		}
	}
}
