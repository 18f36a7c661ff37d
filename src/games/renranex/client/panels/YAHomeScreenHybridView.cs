/*
 * View of the hybrid home screen. It builds a container holding a swipe menu, makes the loaded
 * home prefab the first page added to that menu, and exposes the container as its RectTransform.
 * Other pages, such as the lobby and chat, are added later by key, and badges and selection use
 * the same keys. Room name, player count and friend count come from the current room in the room
 * list, and tab changes made by the user are tracked.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.home;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.engine.sound;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.client.hybrid;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    public class YAHomeScreenHybridView : YAHomeScreenView
    {
        [SerializeField] private Graphic roomName;
        [SerializeField] private Graphic switchRoomLabel;
        [SerializeField] private Graphic playersInRoom;

        [SerializeField] private Graphic friendsInRoomLabel;
        [SerializeField] private GameObject friendsInRoomContainer;

        public YATop3PlayersListView top3List;

        /// <summary>
        /// Created in Create; it holds every page, including this view's own transform.
        /// </summary>
        SwipeMenu swipeMenu;
        /// <summary>
        /// Returned by RectTransform, so callers get the container holding the swipe menu rather
        /// than the prefab alone.
        /// </summary>
        RectTransform homeRectTransform;

        public string SelectedPage
        {
            get
            {
                return swipeMenu.SelectedPageName;
            }
        }

        public YAHomeScreenHybridView()
        {
        }

        public static YAHomeScreenHybridView Create(YAHomeScreenHybrid presenter)
        {
            YAHomeScreenHybridView view = Env.GetPrefab2<YAHomeScreenHybridView>("main screen/panel_classics");
            view.Init(presenter);

            // A new container is needed because the prefab's own transform becomes one page inside
            // the swipe menu.
            view.homeRectTransform = GameObjectUtils.CreateWithComponent<RectTransform>("HomeScreen");

            view.swipeMenu = Env.GetPrefab2<SwipeMenu>("main screen/SwipeMenu");

            view.swipeMenu.transform.SetParent(view.homeRectTransform, false);
            view.swipeMenu.AddSwipePanel((RectTransform)view.transform, YAHomeScreenHybrid.TAB_HOME_SCREEN);
            // The sound callbacks need swipeMenu, so they are set only after it is loaded.
            view.SetupCallBackForSounds();

			view.switchRoomLabel.SetText(Env.GetString(DefaultKeySet.LB_SWITCH_ROOM));
			view.swipeMenu.TabBecomeActive += delegate (string tabName, string previousTabName, bool isSwipe, bool userAction)
			{
				// Only user actions are tracked, with both tab names upper-cased.
				if (userAction)
				{
					TrackerAWS.SwitchScreen(EvtLoc.SWIPE_MENU, tabName.ToUpper(), previousTabName.ToUpper(), isSwipe);
				}
			};

			return view;
        }

        private void SetupCallBackForSounds()
        {
            swipeMenu.InitCallBack(delegate ()
            {
                // The first callback starts the main menu music at volume 0.1 and fades it to 1.0
                // with a duration argument of 4.0; the second fades it to 0.0 with a duration
                // argument of 2.0.
                SoundHelperWrapper.play("MainMenu", "bg_music", 0.1f, 999, 1, null);
                SoundHelperWrapper.setSoundVolumeTo("MainMenu", "bg_music", 1.0, 4.0, 0.0, false);
            }, delegate ()
            {
                SoundHelperWrapper.setSoundVolumeTo("MainMenu", "bg_music", 0.0, 2.0, 0.0, false);
            });
        }

        public override RectTransform RectTransform
        {
            get
            {
                return homeRectTransform;
            }
        }

        public void AddSwipePanel(RectTransformPanel view, string key)
        {
            swipeMenu.AddSwipePanel(view.RectTransform, key);
        }

        protected override void UpdatePlayers()
        {
            base.UpdatePlayers();

            playersInRoom.SetText(Env.GetRoomList().getCurrentRoom().players.ToString());

            // The friends badge is hidden when the current room has no buddies.
            int bcount = Env.GetRoomList().getCurrentRoom().getBuddies().Count;
            friendsInRoomLabel.SetText(bcount.ToString());
            friendsInRoomContainer.SetVisible(bcount > 0);
        }

        public void UpdateRoom()
        {
            roomName.SetText(Env.GetRoomList().getCurrentRoom().name);
            // Updating the room also refreshes the player and friend counts.
            UpdatePlayers();
        }

        public void AddChat(RectTransformPanel chat)
        {
            AddSwipePanel(chat, YAHomeScreenHybrid.TAB_CHAT);
            // Turning off overrideSorting makes the chat canvas use its parent's sort order inside
            // the swipe page.
            chat.gameObject.GetComponent<Canvas>().overrideSorting = false;
        }

        public override void SetRealGameNumber(int number)
        {
            // The game number is shown as a badge on the lobby tab.
            swipeMenu.SetNotifyNumber(number, YAHomeScreenHybrid.TAB_LOBBY);
        }

        public void ShowChat(string key)
        {
            swipeMenu.ShowSwipePanel(key);
        }

        public void OnPrivateUnreadMessage(int unreadMsg)
        {
            swipeMenu.SetNotifyNumber(unreadMsg, YAHomeScreenHybrid.TAB_CHAT);
        }
    }
}
