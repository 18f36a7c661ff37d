/*
 * Builds the finished-game notification from the NotifyFinishedGame prefab. It fills in place,
 * winnings and XP, and wires the OK and close buttons to the presenter.
 */
namespace com.selmeren.client.content.notify.view {
  using com.selmeren.client.content.notify.view;
  using com.selmeren.client.data;
  using com.selmeren.client.gui;
  using com.selmeren.client.gui.ugui;
  using com.selmeren.util;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;

  internal class FinishedGameNotifyViewPhone : NotifyViewPhone {

    [SerializeField]
    private MultiImage Icon;
    [SerializeField]
    private TextMeshProUGUI Place;
    [SerializeField]
    private TextMeshProUGUI Winnigs;
    [SerializeField]
    private TextMeshProUGUI WinnigsAmount;
    [SerializeField]
    private TextMeshProUGUI Xp;
    [SerializeField]
    private TextMeshProUGUI XpAmount;
    [SerializeField]
    private Button OkButton;
    [SerializeField]
    private TextMeshProUGUI OkButtonText;
    [SerializeField]
    private Button CloseButton;

    public static INotifyView CreateView(FinishedGameNotify presenter, long money, int xp, int place, int gameId) {
      FinishedGameNotifyViewPhone view = Env.GetPrefab2("NotifyFinishedGame", false).GetComponent<FinishedGameNotifyViewPhone>();
      
      view.viewPresenter = presenter;

      // The sprite name is game_finished_ followed by the client's game_id, for example
      // game_finished_12 for id 12.
      view.Icon.SetSpriteName("game_finished_" + Env.GetClient().game_id);
      // The label key is built by appending the place, so place 1 looks up the key
      // LB_YOU_FINISHED_ followed by 1.
      view.Place.text = Env.GetString(DefaultKeySet.LB_YOU_FINISHED_ + place.ToString());
      view.Winnigs.text = Env.GetString(DefaultKeySet.LB_WINNINGS) + ":";
      view.WinnigsAmount.text = UIUtils.moneyToString(money, false);
      view.Xp.text = Env.GetString(DefaultKeySet.LB_XP) + ":";
      view.XpAmount.text = xp.ToString();
      view.OkButtonText.text = Env.GetString(DefaultKeySet.LB_CHECK_RESULTS);
      // OK opens the results and then runs the same cleanup as close, so both buttons end by
      // hiding the notification.
      view.OkButton.onClick.AddListener(presenter.onOK);
      view.CloseButton.onClick.AddListener(presenter.onClose);

      return view;
    }
  }
}
