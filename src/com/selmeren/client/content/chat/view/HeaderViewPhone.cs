/*
 * Phone chat header that exposes the shared header selectable as a Toggle, so the inspector must
 * assign one.
 */
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public class HeaderViewPhone : HeaderViewBase
    {
        public Toggle Button
        {
            get { return GetButtonOfType<Toggle>(); }
        }
    }
}
