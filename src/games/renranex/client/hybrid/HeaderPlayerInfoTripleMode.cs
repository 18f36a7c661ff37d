/*
 * Adds a score text to the per-player header slot; Score reads and writes that text unchanged.
 */
using System;
using TMPro;
using UnityEngine;

namespace games.renranex.client.hybrid
{
	[Serializable]
    public class HeaderPlayerInfoTripleMode : HeaderPlayerInfo
    {
        [SerializeField]
        protected TextMeshProUGUI score;

        public string Score
        {
            get { return score.text; }
            set { score.text = value; }
        }
    }
}
