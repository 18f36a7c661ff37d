/*
 * Pairs a component id with a required count; the parameterless constructor sets both to -1.
 */
namespace com.selmeren.client.content.dialogs.energy.inventory.data {
    public class CollectionCondition {
        public int componentId;
        public int count;

        public CollectionCondition() : this(-1, -1) {
        }

        public CollectionCondition(int componentId, int count) {
            this.componentId = componentId;
            this.count = count;
        }
    }
}
