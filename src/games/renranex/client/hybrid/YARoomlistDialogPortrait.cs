/*
 * Full-screen portrait room list with a language filter, used as the hybrid pane's room list. It
 * keeps the language flag button in step with the filter and sends tracking events for language
 * selection, room joins and filter changes.
 */
using System;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.list.room;
using com.selmeren.client.list.room.phone;
using com.selmeren.client.list.room.view;
using com.selmeren.util;
using games.renranex.client.list.room;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace games.renranex.client.hybrid
{
    public sealed class YARoomlistDialogPortrait : YARoomlistDialog
    {
        /// <summary>
        /// The flag button is set from the current language as soon as the dialog is built.
        /// </summary>
        public YARoomlistDialogPortrait()
        {
            ((YARoomlistDialogPortraitView)View).UpdateLanguageButton(currentLanguage);
        }

        protected override RoomlistDialogView createView()
        {
            return YARoomlistDialogPortraitView.Create(this);
        }

        protected override void CreateLangSelector()
        {
            languageSelector = new LanguageSelectionDialog(false);
        }

        public void OnButtonLanguage()
        {
            ((LanguageSelectionDialog)languageSelector).Show(true);
            TrackerAWS.SimpleEvent(Evt.REGION, EvtLoc.ROOM_LIST);
        }

        public override void Show()
        {
            // Rooms are filtered by the current language each time the list is shown.
            UpdateView(FilterRooms(currentLanguage));
            View.Show();
        }

        public override void JoinRoom(Room room)
        {
            // Joining the room the client is already in still calls the base join but sends no
            // tracking event.
            if (!Env.GetRoomList().isCurrentRoom(room))
            {
                TrackerAWS.SimpleEvent(Evt.JOIN_ROOM, EvtLoc.ROOM_LIST);
            }
            base.JoinRoom(room);
        }

        protected override void SetLanguageFilter(string language)
        {
            // The change check runs before the base call, so picking the same language again is
            // not tracked; the flag button is updated either way.
            if (currentLanguage != language)
            {
                TrackerAWS.SimpleEvent(Evt.REGION_SELECT, EvtLoc.ROOM_LIST);
            }
            base.SetLanguageFilter(language);
            ((YARoomlistDialogPortraitView)View).UpdateLanguageButton(language);
        }
    }
}
