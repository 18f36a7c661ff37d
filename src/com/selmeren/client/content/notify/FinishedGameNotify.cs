/*
 * End-of-round notification that holds the round's money, XP and place, and stays up for a
 * configured display interval with 7000 as the default.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;

namespace com.selmeren.client.content.notify {
  class FinishedGameNotify : Notify {
    private readonly long roundId;
    private readonly int gameId;
    private readonly long money;
    private readonly int xp;
    private readonly int place;

    public FinishedGameNotify(long roundId, long money, int xp, int place, int gameId) : base() {
      this.roundId = roundId;
      this.money = money;
      this.xp = xp;
      this.place = place;
      this.gameId = gameId;
      
      view = CreateView();
      SetupTimer(Env.GetInt(DefaultKeySet.REAL_TIME_GAME_NOTIFICATION_TIME, 7000));
    }
    
    protected INotifyView CreateView() {
      return FinishedGameNotifyViewPhone.CreateView(this, money, xp, place, gameId);
    }

    /// <summary>
    /// Opens the round's result and closes the player's own long game, then runs the same
    /// hide-and-result cleanup as onClose.
    /// </summary>
    public void onOK() {
      Env.GetClient().listener.showPostResult(roundId);
      Env.GetClient().listener.closeOwnLongGame(gameId);
      onClose();
    }

    public void onClose() {
      // Hides first, then tells the listener to close the round's post result.
      hideNotify();
      Env.GetClient().listener.closePostResult(roundId);
    }
  }
}
