/*
 * Chat command message built with 921 that stores channel, command and value strings plus a color
 * flattened into a three-element uint array ordered red, green, blue.
 */
using com.selmeren.nio;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{
    public sealed class UIChatCmd : Msg
    {

        public string channel;
        public string command;
        public string value;
        public uint[] cInfo;

        public UIChatCmd(string channel, string command, string value, Color cInfo)
            : base(921)
        {

            this.channel = channel;
            this.command = command;
            this.value = value;
            this.cInfo = new uint[] { cInfo.getRed(), cInfo.getGreen(), cInfo.getBlue() };
        }
    }
}
