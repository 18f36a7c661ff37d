using System;
using com.selmeren.nio;
using com.selmeren.util.support;
using System.IO;
using System.Text;
namespace games.renranex.common.cmd
{
	/// <summary>
	/// Uses a hand-written serializer so that null leaderboard slots are sent as a one-byte marker.
	/// </summary>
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

	/// <summary>
	/// Wire format: sbyte 1, then name, int score, int moveCount; or sbyte 0 alone for null. write
	/// and read must stay mirrored.
	/// </summary>
	sealed public class YATop13ItemSerializator : Serializator
	{
		public static readonly games.renranex.common.cmd.YATop13ItemSerializator INSTANCE = new games.renranex.common.cmd.YATop13ItemSerializator();

		public void  write(System.IO.BinaryWriter out_Renamed, object t)
		{
			YATop13Item item = t as YATop13Item;
			if (item != null)
			{
				out_Renamed.Write((sbyte) 1);
				Msg.writeString(out_Renamed, item.name);
				out_Renamed.Write(item.score);
				out_Renamed.Write(item.moveCount);
			}
			else
			{
				out_Renamed.Write((sbyte) 0);
			}
		}
		
		public System.Object read(System.IO.BinaryReader in_Renamed)
		{
			// Any marker other than 1 reads as null. C# evaluates constructor arguments left to
			// right, so the name is read before score and moveCount, in the order write used.
			sbyte present = (sbyte) in_Renamed.ReadSByte();
			if (present == 1)
			{
				return new YATop13Item(Msg.readString(in_Renamed), in_Renamed.ReadInt32(), in_Renamed.ReadInt32());
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Starts with a comma because it is appended after the enclosing message's own fields.
		/// </summary>
		public void  toString(System.Text.StringBuilder out_Renamed, object t)
		{
			YATop13Item item = t as YATop13Item;
			if (item != null)
			{
				out_Renamed.Append(",name=");
				out_Renamed.Append(item.name);
				out_Renamed.Append(",score=");
				out_Renamed.Append(item.score);
				out_Renamed.Append(",moveCount=");
				out_Renamed.Append(item.moveCount);
			}
			else
			{
				out_Renamed.Append("null");
			}
		}
	}
}
