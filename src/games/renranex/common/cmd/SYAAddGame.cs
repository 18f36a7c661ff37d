/*
 * Extends SAddGame with a mode, a join price and a turn mode, which are read and printed after the
 * base class's own fields.
 */
using games.renranex.common;
using com.selmeren.nio;
using com.selmeren.client.nio.cmd;
using System.Text;
using System.IO;
using com.selmeren.util.support;
namespace games.renranex.common.cmd
{
	sealed public class SYAAddGame : com.selmeren.client.nio.cmd.SAddGame
	{
		public int mode;
		public int joinPrice;
		public int turnMode;
		
		public SYAAddGame() : base()
		{
		}
		
		/// <summary>
		/// The order must match the writer: base fields first, then three 32-bit ints (mode,
		/// joinPrice, turnMode). Reading in any other order would shift every later value.
		/// </summary>
		override protected internal void  readImpl(System.IO.BinaryReader @in)
		{
			base.readImpl(@in);
			mode = @in.ReadInt32();
			joinPrice = @in.ReadInt32();
			turnMode = @in.ReadInt32();
		}
		
		/// <summary>
		/// Continues the base text, for example ",mode=1,joinPrice=50,turnMode=0".
		/// </summary>
		override protected internal void  toStringImpl(System.Text.StringBuilder @out)
		{
			base.toStringImpl(@out);
			@out.Append(",mode=");
			@out.Append(mode);
			@out.Append(",joinPrice=");
			@out.Append(joinPrice);
			@out.Append(",turnMode=");
			@out.Append(turnMode);
		}
	}
}
