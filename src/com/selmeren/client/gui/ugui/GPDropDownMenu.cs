using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// The client's drop-down menu: a Dropdown with the platform's look.
    /// </summary>
    public class GPDropDownMenu : Dropdown
    {
    }
}
