/*
 * Base score-card row with up to four player columns: score0 holds the local player's score and
 * score1 to score3 hold the others. AllPlayerScores gathers the four texts into an array indexed
 * by column, and the score, reset and color methods all go through it. setPlayerCount hides the
 * containers beyond the count and clears their scores. The click and move-button hooks are empty
 * here and are overridden by the combination rows.
 */
using games.renranex.client.engine;
using com.selmeren.client.gui.ugui;
using com.selmeren.client;
using com.selmeren.util;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui;
using com.selmeren.client.data.player;
using DG.Tweening;

namespace games.renranex.client.hybrid
{
    public class HybridCardRow : RectTransformPanel, IChangePlayerCount, IRow
    {
        [SerializeField]
        protected CardRowType typeOfRow;

        [SerializeField]
        protected TextMeshProUGUI label;
        
        [Space(10)]
        [SerializeField]
        protected TextMeshProUGUI score3;
        
        [SerializeField]
        protected TextMeshProUGUI score2;
        
        [SerializeField]
        protected TextMeshProUGUI score1;

        [SerializeField, Header("My score")]
        protected TextMeshProUGUI score0;

        [Space(10)]
        [SerializeField, Header("Containers")]
        protected Transform score3Container;
        
        [SerializeField]
        protected Transform score2Container; 
        
        [SerializeField]
        protected Transform score1Container;

        [SerializeField, Header("My Score Container")]
        protected Transform score0Container;

        /// <summary>
        /// Built on first access and then reused, so later reassignment of the score fields is not
        /// reflected.
        /// </summary>
        private TextMeshProUGUI[] allPlayerScores;

        /// <summary>
        /// Each container is null-checked, so a row may leave any of them unassigned. With a count
        /// of 2, containers 0 and 1 show and the loop clears columns 3 and then 2. A count of 4 or
        /// more clears nothing, and 0 clears all four.
        /// </summary>
        public virtual void setPlayerCount(int playerCount)
        {
            if (score0Container)
            {
                score0Container.SetVisible(playerCount > 0);
            }

            if (score1Container)
            {
                score1Container.SetVisible(playerCount > 1);
            }

            if (score2Container)
            {
                score2Container.SetVisible(playerCount > 2);
            }

            if (score3Container)
            {
                score3Container.SetVisible(playerCount > 3);
            }

            for (int i = 3; i >= playerCount; i-- )
            {
                resetColumnScore(i);
            }
        }

        public CardRowType getRowType()
        {
            return typeOfRow;
        }

        public virtual string GetLabelText()
        {
            return label.text;
        }

        /// <summary>
        /// The array order fixes the column mapping: column 0 is score0 and column 3 is score3.
        /// </summary>
        protected TextMeshProUGUI[] AllPlayerScores
        {
            get
            {
                if (allPlayerScores == null)
                {
                    allPlayerScores = new TextMeshProUGUI[] {score0, score1, score2, score3};
                }

                return allPlayerScores;
            }
        }

        public virtual void setLabel(string text)
        {
            label.text = text;
        }

        /// <summary>
        /// -1 normally means an empty cell. The MORE_63_OR row still prints the number, so a reset
        /// there shows "-1".
        /// </summary>
        public virtual void setColumnItemScore(int column, int score)
        {
            if (score >= 0 || typeOfRow == CardRowType.MORE_63_OR)
            {
                AllPlayerScores[column].SafeSetText(score.ToString());
            }
            else
            {
                AllPlayerScores[column].SafeSetText(string.Empty);
            }
        }

        public virtual void resetColumnScore(int column)
        {
            setColumnItemScore(column, -1);
        }

        public virtual void resetAllColumnsScore()
        {
            SetScoreForAllPlayers(-1);
        }

        public virtual void SetOnClickListener(Action<CardRowType, Vector3, int> action)
        {
        }

        /// <summary>
        /// Assigns color[i] to column i and skips unassigned texts, so color may have at most four
        /// entries.
        /// </summary>
        public virtual void setScoreColor(Color[] color, Color MoveColor)
        {
            for (int i = 0; i < color.Length; i ++)
            {
                if (AllPlayerScores[i] == null)
                    continue;

                AllPlayerScores[i].color = color[i];
            }
        }

        public virtual void ShowMoveButton(int score, int column)
        {
        }

        public virtual void HideMoveButton(int score, int column)
        {
        }

        public virtual Button GetMoveButton( int column )
        {
            return null;
        }

        /// <summary>
        /// Returns the displayed text, which is empty for a cleared cell.
        /// </summary>
        public virtual string GetPlayerScore(int player)
        {
            return AllPlayerScores[player].text;
        }

        /// <summary>
        /// Goes through the virtual setColumnItemScore, so subclass rules apply; the single-cell
        /// row, for example, leaves column 0 unchanged while its button is visible.
        /// </summary>
        public virtual void SetScoreForAllPlayers(int score)
        {
            for (int i = 0; i < AllPlayerScores.Length; i++)
            {
                setColumnItemScore(i, score);
            }
        }
    }
}
