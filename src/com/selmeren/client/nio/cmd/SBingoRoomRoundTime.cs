/*
 * Carries a port, a start time and a settings string, read in that order, and logs them.
 */
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public sealed class SBingoRoomRoundTime : Msg
    {
	

        public short port;
	
	public int startTime;

	public string settings;

        public SBingoRoomRoundTime() : base(183)
        {
        }

         protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append("port:");
            @out.Append(port);
            @out.Append("startTime:");
            @out.Append(startTime);
            @out.Append("settings:");
            @out.Append(settings);
         }

        protected internal override void readImpl(BinaryReader @in)
        {
            // The port is read as a 16-bit value, so only two bytes are consumed before the 32-bit
            // start time.
            port = @in.ReadInt16();
            startTime = @in.ReadInt32();
            settings = readString(@in);
         }

    }

}
