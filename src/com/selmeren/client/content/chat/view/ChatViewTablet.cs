/*
 * Builds the tablet chat panel from a prefab and wires it to its presenter: the header button
 * triggers the presenter's player status change, and showing or hiding the private message panel
 * moves the header and the chat scroll area together. The input field, private panel and status
 * icon are reached through overrides of the base view.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace com.selmeren.client.content.chat.view
{
    public class ChatViewTablet : ChatViewBase
    {
        public static ChatViewBase Create(Chat presenter)
        {
            ChatViewTablet view = Env.GetPrefab2<ChatViewTablet>("panel/panel_chat");
            view.presenter = presenter;
            view.GetHeaderOfType<HeaderViewTablet>().Button.onClick.AddListener(presenter.ChangePlayerStatus);
            view.getPrivateMsgPanel().OnVisiblePrivatePanel += visible =>
            {
                view.GetHeaderOfType<HeaderViewTablet>().SetHeaderVisible(visible);
                // When the private panel is visible the header drops to y -46, and the scroll's
                // top edge moves from -40 to -86, the same 46 units, so it stays under the header.
                view.scroll.GetComponent<RectTransform>().offsetMax = new Vector2(0, visible ? -86 : -40);
            };
            return view;
        }

        public override InputField getTextInput()
        {
            return inputField;
        }

        public override PrivateMsgPanelView getPrivateMsgPanel()
        {
            return GetComponentInChildren<PrivateMsgPanelView>();
        }

        public override void SetStatusIcon(string spriteName)
        {
            MultiImage child = GetHeaderOfType<HeaderViewTablet>().Button.GetChild<MultiImage>("icon");
            child.SetSpriteName(spriteName);
        }

        public void setInputFieldSize(int lines)
        {
        }

        public int getTextPanelWidth()
        {
            return 0;
        }
    }
}
