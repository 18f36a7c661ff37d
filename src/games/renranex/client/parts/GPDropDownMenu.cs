using UnityEngine.UI;

namespace games.renranex.client.parts
{
    /// <summary>
    /// The game list's filter dropdown; it is the engine's dropdown.
    /// </summary>
    public class GPDropDownMenu : Dropdown
    {
    }
}
