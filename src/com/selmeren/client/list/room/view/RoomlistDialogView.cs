/*
 * Dialog showing room rows and a friends popup for the room-list controller. Init must follow
 * Create: it links the controller, builds the hidden popup and wires the close button. addRoom
 * makes one row per room with controller.JoinRoom as its join callback. Each row can move the
 * shared popup next to its friends icon and fill it with that room's buddies.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data.player;
using com.selmeren.client.data.room;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public class RoomlistDialogView : InternalDialog3D {
        [SerializeField]
        protected RoomlistDialog controller;
        [SerializeField] 
        private Button buttonClose;
        [SerializeField]
        protected Transform roomListContainer;
        [SerializeField] 
        private ScrollRect scrollPane;
        private FriendsPopup friendsPopup;

        public static T Create<T>() where T : RoomlistDialogView {
            var prefab = Env.GetPrefab2<T>("Room/RoomlistDialog");
            return prefab;
        }

        public void Init(RoomlistDialog controller) {
            this.controller = controller;
            friendsPopup = new FriendsPopup(this);
            friendsPopup.peer.SetVisible(false);
            buttonClose.onClick.AddListener(ButtonClosePressed);
            gameObject.SetVisible(false);
        }

        public void SetLanguageSelector(RectTransform view) {
            // The language selector goes under the first child, the same parent the friends popup
            // uses.
            view.SetParent(transform.GetChild(0), false);
        }

        /// <summary>
        /// The popup check skips hiding when Init has not built it. Destroy is deferred, so
        /// childCount stays fixed during the loop and every row is visited.
        /// </summary>
        public void Reset() {
            if (!ReferenceEquals(friendsPopup, null)) {
                friendsPopup.peer.SetVisible(false);
            }
            for (int i = 0; i < roomListContainer.childCount; i++) {
                Destroy(roomListContainer.GetChild(i).gameObject);
            }
        }

        public void addRoom(Room room) {
            var row = new RowRoom(room ,this);
            row.peer.transform.SetParent(roomListContainer, false);
        }

        protected virtual void ButtonClosePressed() {
            controller.Hide();
        }

        public class RowRoom {
            public RowRoomView peer;
            private readonly RoomlistDialogView view;
            private const int FRIENDS_DIALOG_OFFSET_X = 85;
            private const int FRIENDS_DIALOG_OFFSET_Y = -140;

            public RowRoom(Room room, RoomlistDialogView view) {
                this.view = view;
                peer = RowRoomView.Create(this, room, view.controller.JoinRoom);
            }

            /// <summary>
            /// Rooms without buddies open nothing. Otherwise the popup sits at the friends icon
            /// plus (85, -140); an icon at (100, 200) puts it at (185, 60).
            /// </summary>
            public void OnFriendsTap(Room room) {
                if (room.getBuddies().Count == 0) {
                    return;
                }
                view.friendsPopup.peer.transform.position = peer.getIconFriendsPos() + new Vector2(FRIENDS_DIALOG_OFFSET_X, FRIENDS_DIALOG_OFFSET_Y);
                view.friendsPopup.Show(room.getBuddies());
            }
        }
        
        public class FriendsPopup {
            public FriendsPopupView peer;
            private readonly RoomlistDialogView view;
            
            public FriendsPopup(RoomlistDialogView view) {
                this.view = view;
                peer = FriendsPopupView.Create(this);
                peer.transform.SetParent(view.transform.GetChild(0), false);
            }

            public void onInput() {
                peer.Clear();
                peer.SetVisible(false);
            }

            public void Show() {
                // Keeps buddies whose attribute value has its low 16 bits equal to 1; higher bits
                // are ignored.
                var buddies = Env.GetBuddiesList().getItems();
                var onlines = new List<BasicPlayer>();
                foreach (var buddy in buddies) {
                    if ((buddy.getBuddyAttributes() & 65535) == 1) {
                        onlines.Add(buddy);
                    }
                }
                Show(onlines);
            }

            /// <summary>
            /// Shows at most 12 names, 2 passes of 6; with 15 buddies only the first 12 appear. The
            /// inner break leaves one pass, and the next pass stops at once because x still equals
            /// Count. An empty list shows an empty popup.
            /// </summary>
            public void Show(List<BasicPlayer> buddies) {
                peer.Clear();
                int x = 0;
                for (int i = 0; i < 2; i++) {
                    for (int j = 0; j < 6; j++) {
                        if (x == buddies.Count) {
                            break;
                        }
                        var buddy = buddies[x++];
                        peer.AddItem(buddy.Name);
                    }
                }
                peer.SetVisible(true);
            }
        }
    }
}
