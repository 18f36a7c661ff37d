using System;
using System.IO;
using System.Net.Sockets;
using System.Net;

namespace com.selmeren.nio
{

	/// <summary>
	/// Reader which supports reading 16,32,64 bits integers
	/// in BigEndian or smaller endianness on smaller platforms
	/// </summary>
	public class NetBinaryReader : BinaryReader
	{
		/// <summary>
		/// BinaryReader reads little-endian; these overrides turn wire values from network order
		/// (big-endian) into host order.
		/// </summary>
		public NetBinaryReader(Stream stream) : base(stream)
		{
		}

		/// <summary>
		/// Reads a 16bit signed integer from the underlying stream
		/// in network byte order.
		/// </summary>
		/// <returns>a 16 bit int</returns>
		public override short ReadInt16()
		{
			return IPAddress.NetworkToHostOrder(base.ReadInt16());
		}

		/// <summary>
		/// Reads a 32bit signed integer from the underlying stream
		/// in network byte order.
		/// </summary>
		/// <returns>a 32 bit int</returns>
		public override int ReadInt32()
		{
			return IPAddress.NetworkToHostOrder(base.ReadInt32());
		}

		/// <summary>
		/// Reads a 64bit signed integer from the underlying stream
		/// in network byte order.
		/// </summary>
		/// <returns>a 64 bit int</returns>
		public override long ReadInt64()
		{
			return IPAddress.NetworkToHostOrder(base.ReadInt64());
		}

		public override float ReadSingle()
		{
			// Float and double are read raw and reversed on little-endian hosts because
			// NetworkToHostOrder has no floating-point overloads.
			if (BitConverter.IsLittleEndian)
			{
				byte[] a = ReadBytes(4);
				Array.Reverse(a);
				return BitConverter.ToSingle(a, 0);
			}
			return base.ReadSingle();
		}

		public override double ReadDouble()
		{
			if (BitConverter.IsLittleEndian)
			{
				byte[] a = ReadBytes(8);
				Array.Reverse(a);
				return BitConverter.ToDouble(a, 0);
			}
			return base.ReadDouble();
		}

		public override char ReadChar()
		{
			// Chars travel as 16-bit big-endian values, not the UTF-8 encoding BinaryReader would
			// use.
			return (char)this.ReadInt16();
		}
	}

}
