/*
 * Callback type that receives the ItemsList whose contents changed.
 */
using UnityEngine;

namespace com.selmeren.client.data.list {
    public interface ListListener {

        void listChanged(ItemsList list);
    }
}
