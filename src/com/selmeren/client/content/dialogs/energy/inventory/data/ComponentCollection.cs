/*
 * Public data holder for a collection: its id, its Type, a value, and the conditions keyed by sort
 * id. The parameterless constructor gives id -1, Type.NULL and value -1, with an empty conditions
 * map.
 */
using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.client.content.dialogs.energy.inventory.data{

    public class ComponentCollection {
        public enum Type {
            NULL = 0,
            item = 1,
            energy = 2,
            gem = 3,
            token = 4,
        }

        public int id;
        public Type type;
        public int value;
        /// <summary>
        /// Keyed by the sortId passed to addCondition; each entry holds the component id and count
        /// for that slot.
        /// </summary>
        public Dictionary<int, CollectionCondition> components = new Dictionary<int, CollectionCondition>();

        public ComponentCollection() : this(-1, Type.NULL, -1) {
        }

        public ComponentCollection(int id, Type type, int value) {
            this.id = id;
            this.type = type;
            this.value = value;
        }

        /// <summary>
        /// Wraps the two numbers in a new CollectionCondition and stores it through Put under
        /// sortId.
        /// </summary>
        public void addCondition(int sortId, int componentId, int count) {
            components.Put(sortId, new CollectionCondition(componentId, count));
        }
    }
}
