using System;
using System.IO;
using System.Net.Sockets;
using System.Net;

namespace com.selmeren.nio
{

	/// <summary>
	/// Writer which supports writing 16,32,64 bits integers
	/// in BigEndian or smaller endianness on smaller platforms
	/// </summary>
	public class NetBinaryWriter : BinaryWriter
	{

		/// <summary>
		/// Mirror of NetBinaryReader; every overridden number type goes out big-endian, e.g. int 1
		/// is written as 00 00 00 01.
		/// </summary>
		public NetBinaryWriter(Stream stream) : base(stream)
		{
		}

		/// <summary>
		/// Writes a 32bit signed integer to the underlying stream
		/// in network byte order.
		/// </summary>
		/// <param name="value"> a 32 bit int </param>
		public override void Write(int value)
		{
			base.Write(IPAddress.HostToNetworkOrder(value));
		}

		/// <summary>
		/// Writes a 64bit signed integer to the underlying stream
		/// in network byte order.
		/// </summary>
		/// <param name="value"> a 64 bit int </param>
		public override void Write(long value)
		{
			base.Write(IPAddress.HostToNetworkOrder(value));
		}

		/// <summary>
		/// Writes a 16bit signed integer to the underlying stream
		/// in network byte order.
		/// </summary>
		/// <param name="value"> a 16 bit int </param>
		public override void Write(short value)
		{
			base.Write(IPAddress.HostToNetworkOrder(value));
		}

		public override void Write(char value)
		{
			// Chars are written as two big-endian bytes to match NetBinaryReader.ReadChar.
			base.Write(IPAddress.HostToNetworkOrder((short)value));
		}

		public override void Write(float value)
		{
			if (BitConverter.IsLittleEndian)
			{
				// Reversed bytes on little-endian hosts give the big-endian layout; Write(byte[])
				// copies them raw.
				byte[] buffer = BitConverter.GetBytes(value);
				Array.Reverse(buffer);
				Write(buffer);
				return;
			}
			base.Write(value);
		}

		public override void Write(double value)
		{
			if (BitConverter.IsLittleEndian)
			{
				byte[] buffer = BitConverter.GetBytes(value);
				Array.Reverse(buffer);
				Write(buffer);
				return;
			}
			base.Write(value);
		}
	}

}
