/*
 * Groups three colors for one player's final score label, card and possible score.
 */
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class YAPlayerColorsSetting
    {
        public Color finalScoreLabelColor;
        public Color playerColorIncard;
        public Color playerPosibleScore;
    }
}
