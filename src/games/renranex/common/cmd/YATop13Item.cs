/*
 * Couples a record of name, score and move count with the custom serializer that its SerializedBy
 * attribute names. The serializer writes a presence byte first: an absent item takes one byte, and
 * a present one takes that byte, the string and two ints.
 */
using System;
using com.selmeren.nio;
using com.selmeren.util.support;
using System.IO;
using System.Text;
namespace games.renranex.common.cmd
{
	[SerializedBy(Serializator = typeof(games.renranex.common.cmd.YATop13ItemSerializator))]
	sealed public class YATop13Item
	{
		public string name;
		public int score;
		public int moveCount;
		
		public YATop13Item()
		{
		}
		
		public YATop13Item(string name, int score, int moveCount)
		{
			this.name = name;
			this.score = score;
			this.moveCount = moveCount;
		}
	}

	sealed public class YATop13ItemSerializator : Serializator
	{
		/// <summary>
		/// Shared instance; the class keeps no state.
		/// </summary>
		public static readonly games.renranex.common.cmd.YATop13ItemSerializator INSTANCE = new games.renranex.common.cmd.YATop13ItemSerializator();

		public void  write(System.IO.BinaryWriter @out, object t)
		{
			// The as cast sends both null and any object that is not a YATop13Item to the absent
			// marker 0.
			YATop13Item item = t as YATop13Item;
			if (item != null)
			{
				@out.Write((sbyte) 1);
				Msg.writeString(@out, item.name);
				@out.Write(item.score);
				@out.Write(item.moveCount);
			}
			else
			{
				@out.Write((sbyte) 0);
			}
		}
		
		public System.Object read(System.IO.BinaryReader @in)
		{
			// Any byte other than 1 reads as absent, and nothing more is read from the stream.
			sbyte present = (sbyte) @in.ReadSByte();
			if (present == 1)
			{
				// C# evaluates arguments from left to right, so name, score and moveCount are read
				// in the same order that write puts them out.
				return new YATop13Item(Msg.readString(@in), @in.ReadInt32(), @in.ReadInt32());
			}
			else
			{
				return null;
			}
		}
		
		public void  toString(System.Text.StringBuilder @out, object t)
		{
			YATop13Item item = t as YATop13Item;
			if (item != null)
			{
				// The text starts with a comma, for example ",name=p1,score=120,moveCount=13".
				@out.Append(",name=");
				@out.Append(item.name);
				@out.Append(",score=");
				@out.Append(item.score);
				@out.Append(",moveCount=");
				@out.Append(item.moveCount);
			}
			else
			{
				@out.Append("null");
			}
		}
	}
}
