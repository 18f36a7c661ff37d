/*
 * Base for room-list rows that labels the row with the room name and turns on one of four buttons
 * based on room state. All four buttons call the join callback with the stored room. canEnter
 * decides whether they can be pressed, separately from which button is visible.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public abstract class RowRoomTabletBase : MonoBehaviour {
        public delegate void JoinRoomDelegate(Room room);
        [SerializeField]
        protected Button buttonEnter;
        [SerializeField]
        protected Button buttonFull;
        [SerializeField]
        protected Button buttonMaintenance;
        [SerializeField]
        protected Button buttonInvisible;

        [SerializeField]
        private TextMeshProUGUI labelName;

        protected Room room;
        private JoinRoomDelegate joinRoomCallback;
        
        /// <summary>
        /// Loads the shared "Room/RowRoom" prefab as the requested subtype.
        /// </summary>
        public static T Create<T>() where T : RowRoomTabletBase {
            return Env.GetPrefab2<T>("Room/RowRoom");
        }
        
        public void Init(Room room, JoinRoomDelegate joinRoomCallback) {
            this.room = room;
            this.joinRoomCallback = joinRoomCallback;
            labelName.text = room.name;
            buttonEnter.onClick.AddListener(enterButtonPressed);
            buttonInvisible.onClick.AddListener(enterButtonPressed);
            buttonMaintenance.onClick.AddListener(enterButtonPressed);
            buttonFull.onClick.AddListener(enterButtonPressed);
            // Priority is invisible, then maintenance, then full, then enter; for example, an
            // invisible room under maintenance shows only the invisible button.
            if (!room.visible) {
                buttonInvisible.SetVisible(true);
            } else if (room.maintenance) {
                buttonMaintenance.SetVisible(true);
            } else if (room.PlayersLimitReached()) {
                buttonFull.SetVisible(true);
            } else {
                buttonEnter.SetVisible(true);
            }
            buttonEnter.interactable = room.canEnter();
            buttonInvisible.interactable = room.canEnter();
            buttonMaintenance.interactable = room.canEnter();
            buttonFull.interactable = room.canEnter();
        }

        void enterButtonPressed() {
            joinRoomCallback(room);
        }
    }
}
