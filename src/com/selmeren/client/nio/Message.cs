/*
 * Holds a short message id and an ordered list of loosely typed values, and converts them between
 * a binary stream (writeImpl and readImpl), a space-separated text line (toStringImpl and
 * createMsg) and typed reads by index. In the binary form, each value is a one-byte tag followed
 * by its payload: 1 sbyte, 2 short, 3 int, 4 long, 5 float, 6 double, 7 string, 8 bool. The text
 * form tags each value with a letter, so id 5 with "abc" and 3 prints as "5 sabc i3", and
 * createMsg rebuilds the same id and values from that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.selmeren.nio;
using com.selmeren.util;

using Logger = com.selmeren.util.Logger;
using System.Text;

namespace com.selmeren.client.nio
{
	[com.selmeren.nio.Serializable]
	public class Message : Msg
	{
		public const string DELIMITER = "\u0001";

		private readonly List<object> data;

		/// <summary>
		/// Passes 9 to the base constructor, the same value getTypeId reports; readImpl or setId
		/// replace the id afterwards.
		/// </summary>
		public Message() : base(9)
		{
			this.data = new List<object> ();
		}

		public Message(int id, params object[] data) : base((short)id)
		{
			this.data = new List<object>();
			foreach (object obj in data)
				addData(obj);
		}

		protected internal override short getTypeId()
		{
			return 9;
		}

		/// <summary>
		/// The int is cast to short without a check, so values outside the short range wrap; for
		/// example, 70000 becomes 4464.
		/// </summary>
		public void setId(int id)
		{
			this.id = (short)id;
		}

		public int length()
		{
			return this.data.Count;
		}

		public void setDataAt(int index, object objData)
		{
			this.data[index] = objData;
		}

		/// <summary>
		/// Each element goes through the single-object overload, so an array argument is flattened
		/// rather than stored as one entry.
		/// </summary>
		public void addData(params object[] data)
		{
			foreach (object obj in data)
				addData(obj);
		}

		public void addData(object objData)
		{
			this.data.Add(objData);
		}

		public object getDataAt(int index)
		{
			return this.data[index];
		}

		public string getStringAt(int index)
		{
			object obj = this.getDataAt(index);
			return (obj == null) ? (string)null : obj.ToString();
		}

		/// <summary>
		/// A stored bool is returned directly; any other value goes through ToString and
		/// bool.Parse, which accepts "true" or "false" in any case and throws on other text.
		/// </summary>
		public bool getBooleanAt(int index)
		{
			object obj = (object)this.data[index];
			if (obj is bool)
				return (bool)obj;
			else
				return bool.Parse(obj.ToString());
		}

		public double getDoubleAt(int index)
		{

			object obj = (object)this.data[index];
			return double.Parse(obj.ToString());
		}

		/// <summary>
		/// Always parses the ToString form, so a stored long, or a string such as "12", also works;
		/// getIntegerAt first tries unboxing an int directly.
		/// </summary>
		public int getIntAt(int index)
		{
			object obj = (object)this.data[index];
			return int.Parse(obj.ToString());
		}

		public long getLongAt(int index)
		{
			object obj = (object)this.data[index];
			return long.Parse(obj.ToString());
		}

		public int getIntegerAt(int index)
		{
			object obj = (object)this.data[index];
			if (obj is int)
				return (int)obj;
			else
				return int.Parse(obj.ToString());
		}

		/// <summary>
		/// Short, int and sbyte all get the i tag and float gets d, so createMsg reads them back as
		/// int and double; other types get u, which createMsg skips.
		/// </summary>
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(this.id);
			string str;
			int num = 0;
			foreach (object obj in this.data)
			{
				if (obj is string || obj is StringBuilder || obj == null)
					str = " s";
				else if (obj is int || obj is short || obj is sbyte)
					str = " i";
				else if (obj is long)
					str = " l";
				else if (obj is bool)
					str = " b";
				else if (obj is double || obj is float)
					str = " d";
				else
					str = " u";
				@out.Append(str);
				@out.Append(obj);
				++num;
			}
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			this.id = @in.ReadInt16();
			int num = @in.ReadInt16();
			for (int index = 0; index < num; ++index)
			{
				int num1 = (int)@in.ReadSByte();
				switch (num1)
				{
				case 1:
					this.addData((object)@in.ReadSByte());
					break;
				case 2:
					this.addData((object)@in.ReadInt16());
					break;
				case 3:
					this.addData((object)@in.ReadInt32());
					break;
				case 4:
					this.addData((object)@in.ReadInt64());
					break;
				case 5:
					this.addData((object)@in.ReadSingle());
					break;
				case 6:
					this.addData((object)@in.ReadDouble());
					break;
				case 7:
					this.addData((object)Msg.readString(@in));
					break;
				case 8:
					// A bool travels as a single byte, and only 1 reads back as true.
					this.addData((object)((int)@in.ReadSByte() == 1));
					break;
				default:
					Logger.error ("unknown type: " + num1);
					break;
				}
			}
		}

		protected internal override void writeImpl(BinaryWriter @out)
		{
			@out.Write(this.id);
			@out.Write((short)this.data.Count);
			foreach (object obj in this.data)
			{
				if (obj is string || obj is StringBuilder)
				{
					@out.Write((byte)7);
					Msg.writeString(@out, obj.ToString());
				}
				else if (obj is int)
				{
					@out.Write((byte)3);
					@out.Write((int)obj);
				}
				else if (obj is long)
				{
					@out.Write((byte)4);
					@out.Write((long)obj);
				}
				else if (obj is short)
				{
					@out.Write((byte)2);
					@out.Write((short)obj);
				}
				else if (obj is sbyte)
				{
					@out.Write((byte)1);
					@out.Write((byte)(sbyte)obj);
				}
				else if (obj is bool)
				{
					@out.Write((byte)8);
					@out.Write(!(bool)obj ? (sbyte)0 : (sbyte)1);
				}
				else if (obj is double)
				{
					@out.Write((byte)6);
					@out.Write((double)obj);
				}
				else if (obj is float)
				{
					@out.Write((byte)5);
					@out.Write((float)obj);
				}
				else
				{
					// A value of any unlisted type is written as tag 7 with a null string, so the
					// receiver sees a string entry.
					@out.Write((byte)7);
					Msg.writeString(@out, null);
				}
			}
		}

		/// <summary>
		/// MemberwiseClone is shallow, so the copy shares the same data list, and addData or
		/// setDataAt on either affects both.
		/// </summary>
		public object _clone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// The first token is the id; for each later token, the first character picks the type and
		/// the rest is the value, and tokens starting with j, k or another letter are skipped.
		/// </summary>
		public static Message createMsg(string str)
		{
			Message message = new Message();
			string[] strArray = str.Split(' ');
			message.setId(int.Parse(strArray[0]));
			int num = 0;
			foreach (string str1 in strArray)
			{
				if (num++ != 0)
				{
					string s = str1;
					switch (str1[0])
					{
					case 'i':
						message.addData((object)int.Parse(s.Substring(1)));
						break;
					case 'j':
					case 'k':
						continue;
					case 'l':
						message.addData((object)long.Parse(s.Substring(1)));
						break;
					default:
						switch (str1[0])
						{
						case 's':
							message.addData((object)s.Substring(1));
							continue;
						case 'b':
							message.addData((object)bool.Parse(s.Substring(1)));
							continue;
						case 'd':
							message.addData((object)double.Parse(s.Substring(1)));
							continue;
						default:
							continue;
						}
					}
				}
			}
			return message;
		}
	}
}
