/*
 * False-claim lockout dialog. Show fills the header, a reason text looked up by false-claim type,
 * and the unlock labels, then starts the timer for durationMS. It shows itself and schedules Hide
 * after the same time, so the countdown and the dialog end together: 5000 ms hides it after 5 s.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.bingotournament.client.data;
    using com.selmeren.client;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using UnityEngine;
    using UnityEngine.UI;

    internal sealed class FalseClaimDialogView : RectTransformPanel
    {
        [SerializeField]
        TMPro.TextMeshProUGUI header;

        [SerializeField]
        Text subHeader;

        [SerializeField]
        TextTimer timer;

        [SerializeField]
        Text timerLabel1;
        [SerializeField]
        Text timerLabel2;

        public void Show(FalseClaim.Type type, int durationMS)
        {
            header.text = Env.GetString(BTKeySet.LB_FALSE_CLAIM);
            // TypeStr is indexed by the enum value, so it needs an entry for every type.
            subHeader.text = Env.GetString(FalseClaim.TypeStr[(int)type]);
            timerLabel1.text = Env.GetString(BTKeySet.LB_UNLOCK_IN);
            timerLabel2.text = Env.GetString(BTKeySet.LB_SECONDS);
            timer.setTotalTimeMillis(durationMS);
            timer.StartTimer();

            transform.SetVisible(true);
            com.selmeren.util.support.TweenMax.delayedCall(
                durationMS / 1000d, Hide);
        }

        public void Hide()
        {
            transform.SetVisible(false);
        }
    }
}
