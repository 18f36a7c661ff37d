/*
 * Score-card row variant with one move button per column. A button is turned off by disabling its
 * component and making its graphic fully transparent, which hides it without changing the layout.
 * ShowMoveButton writes a proposed score in the move color and reveals that column's button.
 * HideMoveButton hides the button, writes the score through setColumnItemScore and restores the
 * default color. resetAllColumnsScore hides all buttons.
 */
using games.renranex.client.engine;
using UnityEngine;
using UnityEngine.UI;
using System;
using com.selmeren.util;

namespace games.renranex.client.hybrid
{
    public class HybridCardCombinationRowTriple : HybridCardRowTriple
    {
        [SerializeField]
        [Space(10)]
        private Button[] moveButtons;
        
        [Space(10)]
        private Color defaultColor;
        private Color moveColor;

        /// <summary>
        /// After the base call, every entry in scores is given color[0], so all columns share the
        /// default color.
        /// </summary>
        public override void setScoreColor(Color[] color, Color moveColor)
        {
            base.setScoreColor(color, moveColor);
            defaultColor = color[0];

            this.moveColor = moveColor;

            for (int i = 0; i < scores.Length; i++)
            {
                scores[i].color = defaultColor;
            }
        }

        private void SetEnableButtons(bool enable)
        {
            foreach(Button button in moveButtons)
            {
                EnableButton(button, enable);
            }
        }

        /// <summary>
        /// Only the alpha changes, to 0 or 1; the graphic's RGB stays as it was.
        /// </summary>
        private void EnableButton(Button button, bool enable)
        {
            button.enabled = enable;
            Color color = button.targetGraphic.color;
            color.a = (!enable) ? 0 : 1;
            button.targetGraphic.color = color;
        }

        public override void setColumnItemScore(int column, int score)
        {
            base.setColumnItemScore(column, score);
        }

        /// <summary>
        /// Each button's events are reset before its listener is added. Copying i into collum gives
        /// each closure its own column, so clicking the second of three buttons reports 1 rather
        /// than the loop's final value.
        /// </summary>
        public override void SetOnClickListener(Action<CardRowType, Vector3, int> action)
        {
            for (int i = 0; i < moveButtons.Length; i++)
            {
                Button moveButton = moveButtons[i];
                moveButton.ResetEvents();
                
                int collum = i;
                moveButton.onClick.AddListener(() =>
                {
                    if (action != null)
                    {
                        action(typeOfRow, moveButton.gameObject.transform.position, collum);
                    }
                });
            }
        }

        public override void resetAllColumnsScore()
        {
            base.resetAllColumnsScore();
            SetEnableButtons(false);
        }

        /// <summary>
        /// column indexes both scores and moveButtons, so it must be within both arrays.
        /// </summary>
        public override void ShowMoveButton(int score, int column)
        {
            base.ShowMoveButton(score, column);
            scores[column].text = score.ToString();
            scores[column].color = moveColor;
            EnableButton(moveButtons[column], true);
        }

        public override void HideMoveButton(int score, int column)
        {
            base.HideMoveButton(score, column);
            EnableButton(moveButtons[column], false);
            // The confirmed score is rewritten after the button is disabled, and the move color is
            // then replaced by the default color.
            setColumnItemScore(column, score);
            scores[column].color = defaultColor;
        }

        public override Button GetMoveButton(int column)
        {
            return moveButtons[column];
        }
    }
}
