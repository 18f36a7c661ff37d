/*
 * Phone status panel that only exposes its inspector-assigned status and player list buttons.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public sealed class StatusPanelViewPhone : RectTransformPanel
    {
        [SerializeField] public Button status;
        [SerializeField] public Button playerList;
    }
}
