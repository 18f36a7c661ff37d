/*
 * Carries an item id and an unlock time, both -1 when built with the parameterless constructor.
 */
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddGameItem : Msg
    {

        public int itemId;
        public int unlockTime;

        public SAddGameItem() : this(-1, -1)
        {
        }

        public SAddGameItem(int itemId, int unlockTime) : base(267)
        {
            this.itemId = itemId;
            this.unlockTime = unlockTime;
        }

    }

}
