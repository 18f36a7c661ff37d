using com.selmeren.util;
using TMPro;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Score-card row of the triple card: its columns are the three columns of the local
    /// player's card, column 0 first.
    /// </summary>
    public class HybridCardRowTriple : HybridCardRow
    {
        [SerializeField, Header("Column scores")]
        protected TextMeshProUGUI[] scores;

        /// <summary>
        /// Every column belongs to the local player, so the player count hides none of them.
        /// </summary>
        public override void setPlayerCount(int playerCount)
        {
        }

        public override void setColumnItemScore(int column, int score)
        {
            // As in the one-column row, MORE_63_OR rows also show negative values.
            if (score >= 0 || typeOfRow == CardRowType.MORE_63_OR)
            {
                scores[column].SafeSetText(score.ToString());
            }
            else
            {
                scores[column].SafeSetText(string.Empty);
            }
        }

        /// <summary>
        /// All columns take the local player's colour, the first one given.
        /// </summary>
        public override void setScoreColor(Color[] color, Color moveColor)
        {
            for (int i = 0; i < scores.Length; i++)
            {
                scores[i].color = color[0];
            }
        }

        public override string GetPlayerScore(int column)
        {
            return scores[column].text;
        }

        public override void SetScoreForAllPlayers(int score)
        {
            for (int i = 0; i < scores.Length; i++)
            {
                setColumnItemScore(i, score);
            }
        }
    }
}
