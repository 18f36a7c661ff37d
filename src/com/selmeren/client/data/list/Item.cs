/*
 * Declares a list element with an integer id and change listeners.
 */
using UnityEngine;

namespace com.selmeren.client.data.list {
    public interface Item {
        int getId();
        void addListener(ItemListener l);
        void removeListener(ItemListener l);
    }
}
