/*
 * Score-card row with one clickable cell, the local player's column 0. ShowMoveButton moves the
 * score0 text under score0Button, colors it with the move color and shows the button.
 * HideMoveButton and resetAllColumnsScore hide the button and return the text to score0Container.
 * While the button is visible, setColumnItemScore skips column 0, so the proposed score stays on
 * screen. A click passes the row type, the button's world position and column 0 to the one stored
 * callback.
 */
using games.renranex.client.engine;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class HybridCardCombinationRow : HybridCardRow
    {
        [SerializeField]
        protected MultiImage BackgroundMultiImage;

        [Space(10)]
        [SerializeField]
        private Button score0Button;
        
        private Action<CardRowType, Vector3, int> clickEvent;

        private Color defaultColor;
        private Color moveColor;

        public override void SetOnClickListener(Action<CardRowType, Vector3, int> action)
        {
            clickEvent = action;
            // Only one listener is kept, while the stored callback is simply replaced.
            score0Button.onClick.RemoveListener(ScoreButtonClick);
            score0Button.onClick.AddListener(ScoreButtonClick);
        }

        /// <summary>
        /// color[0] is kept as the normal text color that HideMoveButton restores, so color needs
        /// at least one entry.
        /// </summary>
        public override void setScoreColor(Color[] color, Color moveColor)
        {
            base.setScoreColor(color, moveColor);
            defaultColor = color[0];
            this.moveColor = moveColor;
        }

        private void ScoreButtonClick()
        {
            if (clickEvent != null)
            {
                // The column is always reported as 0, because this row has only the local player's
                // button.
                clickEvent(typeOfRow, score0Button.gameObject.transform.position, 0);
            }
        }

        public void Reset()
        {
            clickEvent = null;
        }

        /// <summary>
        /// The column argument is ignored and 0 is used. The text is written directly, because
        /// setColumnItemScore leaves column 0 unchanged once the button is visible.
        /// </summary>
        public override void ShowMoveButton(int score, int column)
        {
            base.ShowMoveButton(score, 0);
            score0.text = score.ToString();
            if (score0.transform.parent != score0Button.transform)
            {
                score0.transform.SetParent(score0Button.transform);
            }
            score0.color = moveColor;
            score0.transform.SetParent(score0Button.transform);
            score0Button.SetVisible(true);
        }

        /// <summary>
        /// Hiding the button before setColumnItemScore matters: while the button is visible, column
        /// 0 would not be written. After the write, the default color and the original parent are
        /// restored.
        /// </summary>
        public override void HideMoveButton(int score, int column)
        {
            base.HideMoveButton(score, 0);
            score0Button.SetVisible(false);
            setColumnItemScore(0, score);
            score0.color = defaultColor;
            
            if (score0.transform.parent != score0Container)
            {
                score0.transform.SetParent(score0Container);
            }
        }

        /// <summary>
        /// Negative scores clear the cell, so -1 gives empty text. Unlike the base method, no row
        /// type prints negatives.
        /// </summary>
        public override void setColumnItemScore(int column, int score)
        {
            if (column == 0)
            {
                if (!score0Button.IsVisible())
                {
                    if (score >= 0)
                    {
                        AllPlayerScores[column].SafeSetText(score.ToString());
                    }
                    else
                    {
                        AllPlayerScores[column].SafeSetText(string.Empty);
                    }
                }
            }
            else {
                if (score >= 0)
                {
                    AllPlayerScores[column].SafeSetText(score.ToString());
                }
                else
                {
                    AllPlayerScores[column].SafeSetText(string.Empty);
                }
            }
        }

        public override void resetAllColumnsScore()
        {
            base.resetAllColumnsScore();
            
            // Hiding the button here lets later column-0 writes through setColumnItemScore take
            // effect again.
            score0Button.SetVisible(false);
            
            if (score0.transform.parent != score0Container)
            {
                score0.transform.SetParent(score0Container);
            }
        }

        /// <summary>
        /// Returns the same button for every column.
        /// </summary>
        public override Button GetMoveButton(int column)
        {
            return score0Button;
        }
    }
}
