/*
 * Notification that a buddy won a game, with a congratulate button. The constructor turns the
 * numeric win type into a localized game label before the view is built, because the view puts
 * that label into its message.
 */
using com.selmeren.client.content.notify.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.nio;
using System;

namespace com.selmeren.client.content.notify {
  public class FriendWonNotify : Notify {
    private readonly BasicPlayer player;
    /// <summary>
    /// Localized label for the win, or the raw type code when no case matches.
    /// </summary>
    private readonly string gameType;

    public FriendWonNotify(BasicPlayer player, int type) : base() {
      this.player = player;

      // Most labels have two codes that differ in the first digit; for example, 20502 and 30502
      // both select LB_FRIEND_WON_NOTIFY_BINGO_HLINE. The remaining labels have one code each.
      switch (type) {
        case 20501:
        case 30501:
          gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_VLINE);
          break;
        case 20502:
        case 30502:
          gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_HLINE);
          break;
        case 20503:
        case 30503:
          gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_PATTERN);
            break;
        case 20504:
        case 30504:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_BINGO);
            break;
        case 20505:
        case 30505:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_EXTRA_BINGO);
          break;
        case 20508:
        case 30508:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_SUPER_BINGO);
          break;
        case 20507:
        case 30507:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_SNELLEJELLE);
          break;
        case 35502:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_FIRST_PLACE);
          break;
        case 35504:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_SCRATCH_BINGO_JACKPOT);
          break;
        case 33535:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_RENRANEX_JACKPOT);
          break;
        case 33536:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_RENRANEX_PARTYMODE_JACKPOT);
          break;
        case 20524:
        case 30524:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_BINGO_DLINE);
          break;
        case 33501:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_RENRANEX_RENRANEX);
          break;
        case 31507:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_DRAAIBINGO_FIRST_PLACE);
          break;
        case 31501:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_DRAAIBINGO_JACKPOT);
          break;
        case 24543:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_WORDTORNADO_JACKPOT);
          break;
        case 5503:
            gameType = Env.GetString(DefaultKeySet.LB_FRIEND_WON_NOTIFY_HEARTS_PLAYED_A_PIT);
          break;
        default:
          // An unmatched code falls back to the number itself, so 12345 appears as "12345" in the
          // message.
          gameType = Convert.ToString(type);
          break;
      }

      // The view has to be built after gameType is set, because Create reads it.
      view = CreateView();
      SetupTimer();
    }

    public void GratsAction() {
            // Hides first, then sends message 343 carrying the winning player's id.
            hideNotify();
            Env.GetClient().addMsg(new Msg.Int(343, player.getId()));
    }

    protected view.INotifyView CreateView() {
      return FriendWonNotifyViewPhone.Create(this, player, gameType);
    }

    /// <summary>
    /// Body clicks are ignored; congratulating happens only through the button.
    /// </summary>
    public override void OnMouseClicked() { /* nothing */ }
  }
}
