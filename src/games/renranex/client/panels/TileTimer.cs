/*
 * After the base timer handles each seconds update, writes the time formatted by AlarmClock into
 * the tile's label.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.client.components;
using UnityEngine;
using TMPro;
using com.selmeren.util;

namespace games.renranex.client.panels {
  class TileTimer : JTimer {
    [SerializeField]
    TextMeshProUGUI label;

    protected override void updateSeconds(int time, bool init = false)
    {
      base.updateSeconds(time, init);
      label.text = AlarmClock.FormatTime(time, false);
    }
  }
}
