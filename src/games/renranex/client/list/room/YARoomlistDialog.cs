/*
 * Shows the game's room list filtered by one of two room types, classic or party, chosen by a flag
 * that the view's two buttons set. The flag decides which rooms the view lists and which rooms
 * feed the language selector. In party mode the rooms are grouped by join price, highest first,
 * with a header row before each group. Joining a room of a different type than the current one
 * reloads the level at that room's address and port instead of using the base join.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using com.selmeren.client.list.room;
using com.selmeren.client.list.room.view;
using UnityEngine;
using DG.Tweening;
using com.selmeren.client.data.room;
using com.selmeren.client.data.tracking;
using games.renranex.client.panels;
using com.selmeren.client;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.content.dialogs.gameitem;

namespace games.renranex.client.list.room {
  public class YARoomlistDialog : RoomlistDialog {
    /// <summary>
    /// Values compared with Room.type; rooms of any other type are never listed.
    /// </summary>
    const int ROOM_CLASSIC = 41206;
    const int ROOM_PARTY = 514374;

    /// <summary>
    /// Starts false, so the classic list is shown first, which matches the view's initial buttons
    /// (classic disabled, party enabled).
    /// </summary>
    bool partyMode = false;

    public YARoomlistDialog() : base() {

    }


    protected override RoomlistDialogView createView() {
      return YARoomlistDialogView.Create(this);
    }


    /// <summary>
    /// The phone check comes first, so on phones a type switch reloads without the fake loading
    /// screen even in party mode. The current room is not reloaded.
    /// </summary>
    public override void JoinRoom(Room room) {
      if (Env.LayoutType == LayoutType.PHONE && Env.GetRoomList().getCurrentRoom().type != room.type) {
        Hide();
        if (!Env.GetRoomList().isCurrentRoom(room))
          Env.GetClient().listener.doReloadLevel(room.address, room.port);

      } else if (partyMode && Env.GetRoomList().getCurrentRoom().type != room.type) {
        Hide();
        
        if (!Env.GetRoomList().isCurrentRoom(room)) {
          Env.GetClient<PDClient>().ShowFakeLoadingScreen();
          Env.GetClient().listener.doReloadLevel(room.address, room.port);
        }
      } else {
        base.JoinRoom(room);
      }
    }

    public void SetPartyModeFilter(bool b) {
      partyMode = b;
      UpdateView(FilterRooms(currentLanguage));
      
      // Only rooms of the active type feed the language selector, so its choices follow the
      // selected tab.
      languageSelector.Update(roomlist.Where(room => room.type == (partyMode ? ROOM_PARTY : ROOM_CLASSIC)).ToList());
    }

    public override void UpdateRoomlist() {
      // Refreshes the cached list and the language selector only; the rows are redrawn later
      // through UpdateView.
      roomlist = Env.GetRoomList().getRooms(-1, null);
      languageSelector.Update(roomlist.Where(room => room.type == (partyMode ? ROOM_PARTY : ROOM_CLASSIC)).ToList());
    }


    public override void UpdateView(List<Room> roomlist) {
      View.Reset();

      

      ((YARoomlistDialogView)View).SetPartyMode(partyMode);

      if(partyMode) {
        List<Room> __roomlist = new List<Room>();
        foreach (Room room in roomlist) {
          
          if(room.type == ROOM_PARTY) {
            if (room.visible || Env.GetMe().isAdmin())
            __roomlist.Add(room);
          }


        }
        // Sorts by join price, highest first, so each later price drop starts a new group.
        __roomlist.Sort(delegate (Room r1, Room r2)
        {
          return r2.joinPrice.CompareTo(r1.joinPrice);
        });


        // With prices 500, 500, 100: the first 500 is below Int64.MaxValue and opens a group, the
        // second 500 joins it, and 100 opens a second group, giving [500, 500] and [100].
        long actuallevel = Int64.MaxValue;
       var allsuper = new List<List<Room>>();
        foreach (Room r in __roomlist) {
          if(actuallevel > r.joinPrice) {
            allsuper.Add(new List<Room>());
            allsuper[allsuper.Count - 1].Add(r);
            actuallevel = r.joinPrice;
          } else {
            allsuper[allsuper.Count - 1].Add(r);
          }
      
        
        }

        foreach(var roomtrg in allsuper) {
          // Within a group the header row uses the first room by name, and then every room in the
          // group, that one included, is added under it.
          roomtrg.Sort(delegate (Room r1, Room r2)
          {
            return r1.name.CompareTo(r2.name);
          });

          ((YARoomlistDialogView)View).addSuper( roomtrg[0]);
          foreach(var _room in roomtrg) {
            View.addRoom(_room);
          }

        }
      } else {
        // Classic rooms are sorted by name and shown only if visible, or to admins.
        var __roomList = roomlist.OrderBy(r => r.name).ToList();

        foreach (Room room in __roomList) {
          if (room.type == ROOM_CLASSIC) {
            if (room.visible || Env.GetMe().isAdmin())
              View.addRoom(room);
          }
        }
      }
    }

    protected string GetCurrentTabForTracker() {
      return partyMode ? "PARTY" : "NORMAL";
    }
  }
}
