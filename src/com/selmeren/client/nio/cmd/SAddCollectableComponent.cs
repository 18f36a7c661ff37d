/*
 * Carries a component id and a received item count, both -1 when built with the parameterless
 * constructor.
 */
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddCollectableComponent : Msg
    {

        public int componentId;
        public int count; //how many items were received

        public SAddCollectableComponent() : this(-1, -1)
        {
        }

        public SAddCollectableComponent(int componentId, int count) : base(266)
        {
            this.componentId = componentId;
            this.count = count;
        }

    }

}
