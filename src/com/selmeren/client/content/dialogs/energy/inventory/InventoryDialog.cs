/*
 * setHeaderStatKeys takes label keys and values but has an empty body, so calls do nothing.
 */
using System.Collections.Generic;
namespace com.selmeren.client.content.dialogs.energy.inventory {
   public class InventoryDialog {

        public void setHeaderStatKeys(List<string> statLabelKeys, List<int> statValueKeys) {
            
        }
    }
}
