using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using System.Text;
using System.IO;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	/// <summary>
	/// Game-list entry that extends SAddGame with mode, join price and turn mode.
	/// </summary>
	sealed public class SYAAddGame : com.selmeren.client.nio.cmd.SAddGame
	{
		public int mode;
		public int joinPrice;
		public int turnMode;
		
		public SYAAddGame() : base()
		{
		}
		
		override protected internal void  readImpl(System.IO.BinaryReader in_Renamed)
		{
			// Read the base fields first. The wire order must match the server exactly: base, then
			// mode, joinPrice, turnMode, each as a 4-byte int.
			base.readImpl(in_Renamed);
			mode = in_Renamed.ReadInt32();
			joinPrice = in_Renamed.ReadInt32();
			turnMode = in_Renamed.ReadInt32();
		}
		
		override protected internal void  toStringImpl(System.Text.StringBuilder out_Renamed)
		{
			base.toStringImpl(out_Renamed);
			out_Renamed.Append(",mode=");
			out_Renamed.Append(mode);
			out_Renamed.Append(",joinPrice=");
			out_Renamed.Append(joinPrice);
			out_Renamed.Append(",turnMode=");
			out_Renamed.Append(turnMode);
		}
	}
}
