/*
 * Builds the panel that shows the round's pot. The factory loads the prefab, and init writes the
 * amount as money text. It then either fills and shows the type and in-pot labels or hides both,
 * depending on whether a type string was passed.
 */
using System;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class PotPanel : RectTransformPanel
    {
        /// <summary>
        /// type defaults to null, which is how ResultsPanel calls it.
        /// </summary>
        public static PotPanel Create(long pot, String type = null)
        {
            var panel = Env.GetPrefab2<PotPanel>("GameResults/PotPanel");

            panel.init(pot, type);

            return panel;
        }

        [SerializeField]
        TextMeshProUGUI textType;

        [SerializeField]
        TextMeshProUGUI textAmount;

        [SerializeField]
        TextMeshProUGUI textInPot;

        private void init(long pot, String type = null)
        {
            textAmount.text = ResultsPanel.moneyToStringWithSmallCents(pot, 11);

            if (type == null)
            {
                textType.text = type;

                textInPot.text = Env.GetString(DefaultKeySet.LB_IN_POT);

                textType.SetVisible(true);
                textInPot.SetVisible(true);
            }
            else
            {
                textType.SetVisible(false);
                textInPot.SetVisible(false);
            }
        }
    }
}
