/*
 * View holding the room name and player-count texts, loaded from the panel_roominfo prefab. The
 * name is set through RoomName, while the count text is handed out through PlayerAmount for other
 * views to fill.
 */
using com.selmeren.client.content.tablet;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;

namespace com.selmeren.client.content.tablet.view
{
    public class RoomInfoPanelView : RectTransformPanel
    {
        [SerializeField] protected TextMeshProUGUI roomName;
        [SerializeField]
        protected TextMeshProUGUI playerAmount;

        /// <summary>
        /// T selects which component type is fetched from the prefab.
        /// </summary>
        public static RoomInfoPanelView Create<T>(RoomInfoPanel presenter) where T : RoomInfoPanelView
        {
            return Env.GetPrefab2<T>("panel/panel_roominfo");
        }

        public string RoomName
        {
            // Setter only; the name can't be read back through this property.
            set { roomName.text = value; }
        }

        public TextMeshProUGUI PlayerAmount
        {
            get { return playerAmount; }
        }
    }
}
