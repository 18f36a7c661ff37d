/*
 * Defines the common base for one row of a round-result list. Each row has a place label and a
 * content area that holds its player panels, and every row kind must implement the animation,
 * view-switch and vote operations.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public abstract class AbstractEntry : RectTransformPanel
    {
        /// <summary>
        /// Place-label colours: the second one is used for the viewer's own row.
        /// </summary>
        public static readonly Color PLACE_FOREGROUND = new Color(0xA28D5E);
        public static readonly Color PLACE_FOREGROUND_MINE = new Color(0xAF0B00);

        [SerializeField]
        protected TextMeshProUGUI textPlace;

        [SerializeField]
        protected RectTransform content;

        public abstract void startAnimations(int delay);

        public abstract void switchPlayerInfo(GameResultScreen.ResultType type);

        public abstract void setVote(string name, bool nextRound);
    }
}
