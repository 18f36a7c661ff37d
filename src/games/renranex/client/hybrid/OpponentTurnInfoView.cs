using System;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Banner with the name of the player whose turn it is; it fades in and out over its canvas
    /// group.
    /// </summary>
    public class OpponentTurnInfoView : RectTransformPanel
    {
        [SerializeField]
        private TextMeshProUGUI playerName;

        [SerializeField]
        private CanvasGroup canvasGroup;

        private Tween fade;

        public TextMeshProUGUI PlayerName
        {
            get { return playerName; }
        }

        public bool isOpened { get; private set; }

        /// <summary>
        /// Shows or hides the banner over time seconds, or at once with no time; animate is not
        /// used. The callback runs when the banner has reached its new state.
        /// </summary>
        public void Animate(bool show, float time, bool animate, Action callback)
        {
            if (fade != null)
            {
                fade.Kill();
                fade = null;
            }

            isOpened = show;
            if (show)
            {
                transform.SetVisible(true);
            }

            if (time <= 0)
            {
                canvasGroup.alpha = show ? 1 : 0;
                finish(show, callback);
                return;
            }

            fade = canvasGroup.DOFade(show ? 1 : 0, time).OnComplete(() =>
            {
                fade = null;
                finish(show, callback);
            });
        }

        private void finish(bool show, Action callback)
        {
            if (!show)
            {
                transform.SetVisible(false);
            }
            if (callback != null)
            {
                callback();
            }
        }
    }
}
