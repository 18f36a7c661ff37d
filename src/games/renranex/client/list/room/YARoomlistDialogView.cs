/*
 * Room list view with two buttons that switch between classic and party rooms. Pressing a button
 * disables it, enables the other and asks the controller to filter again. It also adds the header
 * rows for the party price groups.
 */
using com.selmeren.client;
using com.selmeren.client.data.room;
using com.selmeren.client.list.room;
using com.selmeren.client.list.room.view;
using com.selmeren.util;
using UnityEngine.UI;
using UnityEngine;

namespace games.renranex.client.list.room {
  public class YARoomlistDialogView : RoomlistDialogView {
    [SerializeField]
    Button buttonClassic;
    [SerializeField]
    Button buttonParty;

    public YARoomlistDialogView() {}

    /// <summary>
    /// Hides the base Create. Buttons start with classic disabled, matching the controller's
    /// initial classic mode.
    /// </summary>
    public new static YARoomlistDialogView Create(RoomlistDialog controller) {
      var me = RoomlistDialogView.Create<YARoomlistDialogView>();

      me.buttonParty.onClick.AddListener(me.ButtonPartyPressed);
      me.buttonClassic.onClick.AddListener(me.ButtonClassicPressed);

      me.SetButtonsInteractable(false, true);

      me.buttonClassic.SetText(Env.GetString("LB_NORMAL_MODE"));
      me.buttonParty.SetText(Env.GetString("LB_PARTY_MODE"));
      return me;
    }

    protected virtual void SetButtonsInteractable(bool classic, bool party) {
      buttonClassic.interactable = classic;
      buttonParty.interactable = party;
    }

    /// <summary>
    /// The active mode's button is disabled: true gives classic enabled and party disabled.
    /// </summary>
    public virtual void SetPartyMode(bool b) { SetButtonsInteractable(b, !b); }

    public void ButtonPartyPressed() {
      SetButtonsInteractable(true, false);
      ((YARoomlistDialog)controller).SetPartyModeFilter(true);
    }

    public void ButtonClassicPressed() {
      SetButtonsInteractable(false, true);
      ((YARoomlistDialog)controller).SetPartyModeFilter(false);
    }


    public void addSuper(Room room) {
      var newroom = new RowParty(room);
      
      // Appended with worldPositionStays false. UpdateView adds the header before the group's
      // rooms, so it sits above them.
      newroom.peer.transform.SetParent(roomListContainer, false);


      
    }

    public class RowParty {
      public RowPartyView peer;

      public RowParty(Room room) {
        peer = RowPartyView.Create(room);
      }

    }
  }
}
