using games.renranex.client.engine;
using games.renranex.common;

namespace games.renranex.client.parts
{
    /// <summary>
    /// Card modes and turn modes as the landscape game panel reads them.
    /// </summary>
    public sealed class YAConsts
    {
        public const int MODE_NORMAL = YAProtocol.MODE_NORMAL;
        public const int MODE_TRIPLE = YAProtocol.MODE_TRIPLE;
        public const int TURN_MODE_REGULAR = YAEngine.TURN_BASED_MODE;
        public const int TURN_MODE_REALTIME = YAEngine.REAL_TIME_MODE;
    }
}
