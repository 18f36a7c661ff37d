/*
 * Callback type that receives the Item that changed.
 */
using UnityEngine;

namespace com.selmeren.client.data.list {
    public interface ItemListener {
        void itemChanged(Item item);
    }
}
