/*
 * Declares a score-card row of one CardRowType, with per-column scores, score colors and move
 * buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid {
    public interface IRow {
        CardRowType getRowType();
        void setLabel(string text);
        void setColumnItemScore(int column, int score);
        void resetColumnScore(int column);
        void resetAllColumnsScore();
        /// <summary>
        /// The registered listener receives a CardRowType, a Vector3 and an int.
        /// </summary>
        void SetOnClickListener(Action<CardRowType, Vector3, int> action);
        void setScoreColor(Color[] scoreDefaultColors, Color moveColor);
        void ShowMoveButton(int score, int column);
        void HideMoveButton(int score, int column);
        Button GetMoveButton(int column);
    }
}
