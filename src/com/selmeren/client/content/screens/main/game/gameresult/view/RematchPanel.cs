/*
 * A panel type for the rematch prompt. It takes an alarm clock at construction and exposes
 * visibility, start-timer and stop-timer calls for its owner to drive.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using UIText = UnityEngine.UI.Text;
using UIButton = UnityEngine.UI.Button;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class RematchPanel : RectTransformPanel
    {
        public RematchPanel(AlarmClock rematchTimer) : base()
        {
        }

        public void setVisible(bool f)
        {
        }

        public void startTimer(int time)
        {
        }

        public void stopTimer()
        {
        }
    }
}
