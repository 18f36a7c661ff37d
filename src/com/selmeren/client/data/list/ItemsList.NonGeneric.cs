/*
 * Declares a list that takes both list-level and item-level listeners through overloaded add and
 * remove methods.
 */
using UnityEngine;

namespace com.selmeren.client.data.list {
    public interface ItemsList {

        void addListener(ListListener l);
        void removeListener(ListListener l);
        void addListener(ItemListener l);
        void removeListener(ItemListener l);
    }
}
