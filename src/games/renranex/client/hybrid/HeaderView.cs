/*
 * Top header panel that exposes the click events of the settings and chat buttons so callers can
 * attach listeners. ChatMsg reads or writes the quick-chat text, and ClearQuickChat empties it.
 */
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class HeaderView : RectTransformPanel
    {
        [SerializeField] private Button settingsButton;
        
        [SerializeField] private Button chatButton;

        [Space(10)] [SerializeField]
        private TextMeshProUGUI chatMessage;

        public Button.ButtonClickedEvent settingsButtonEvents
        {
            get { return settingsButton.onClick; }
        }

        public Button.ButtonClickedEvent chatButtonButtonEvents
        {
            get { return chatButton.onClick; }
        }

        public string ChatMsg
        {
            get { return chatMessage.text;}
            set { chatMessage.text = value; }
        }

        public void Reset()
        {
            
        }

        public void ClearQuickChat()
        {
            chatMessage.text = string.Empty;
        }
    }
}
