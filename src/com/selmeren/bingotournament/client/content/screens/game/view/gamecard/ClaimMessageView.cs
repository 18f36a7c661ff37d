/*
 * Timed message overlay. Show sets the text, optionally starts a countdown, shows the panel and
 * schedules Hide after the same duration in milliseconds: 2500 ms hides it 2.5 s later.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using com.selmeren.util.support;
    using UnityEngine;

    internal sealed class ClaimMessageView : RectTransformPanel
    {
        [SerializeField]
        TMPro.TextMeshProUGUI message;

        [SerializeField]
        TextTimer timer;

        public void Show(string message, int durationMS, bool showTimer)
        {
            this.message.text = message;
            // timer may be left unset in the prefab, in which case the message shows without a
            // countdown.
            if (timer != null)
            {
                if (showTimer)
                {
                    timer.SetVisible(true);
                    timer.setTotalTimeMillis(durationMS);
                    timer.StartTimer();
                }
                else
                {
                    timer.SetVisible(false);
                }
            }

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
