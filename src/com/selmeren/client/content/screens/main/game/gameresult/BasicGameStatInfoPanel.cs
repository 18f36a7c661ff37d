/*
 * Builds a panel of label and value text lines and, when it has more lines than its size allows,
 * cycles through them a few at a time. Create instantiates one hidden line per label under the
 * content transform and stores them in stats. setSize then chooses how many lines fit, shows all
 * of them if they fit, or else starts a timer that moves a visible window through stats on each
 * tick. Each setSize call stops the timer left by the previous call before it starts a new one.
 */
using com.selmeren.client.content.screens.main.game.gameresult.view;
using com.selmeren.client.gui.ugui;
using DG.Tweening;
using com.selmeren.util;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using Color = com.selmeren.util.support.Color;
using Math = System.Math;
using Random = UnityEngine.Random;

namespace com.selmeren.client.content.screens.main.game.gameresult {
    public class BasicGameStatInfoPanel : GameResultScreen.AbstractGameResultsInfoPanel {

        /// <summary>
        /// The text fg.
        /// </summary>
        private static readonly Color TEXT_FG = new Color(0x4F4626);

        /// <summary>
        /// The line prefab.
        /// </summary>
        [SerializeField]
        private GameObject linePrefab;

        /// <summary>
        /// Parent transform that Create attaches the stat lines to, in label order.
        /// </summary>
        [SerializeField]
        private Transform content;

        /// <summary>
        /// Holds one line per label at the same index as the labels array; setSize shows or hides
        /// these lines.
        /// </summary>
        private Transform[] stats;
        /// <summary>
        /// The rotation started by the latest setSize call, or null if no call has needed one.
        /// </summary>
        private Timer statsTimer;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public BasicGameStatInfoPanel() {
        }

        /// <summary>
        /// Gets new instance of <seealso cref="BasicGameStatInfoPanel"/>.
        /// 
        /// @param labels
        /// @param values
        /// @return
        /// </summary>
        public static BasicGameStatInfoPanel Create(string[] labels, string[] values) {
            BasicGameStatInfoPanel panel = Env.GetPrefab2<BasicGameStatInfoPanel>("GameResults/GameStatInfoPanel");

            // The labels array sets the line count. The values array may be null, but if it is
            // given it must be at least as long as labels.
            panel.stats = new Transform[labels.Length];
            for (int i = 0; i < labels.Length; i++) {
                Transform line = Instantiate(panel.linePrefab).transform;
                // Lines start hidden, and only setSize makes them visible.
                line.SetVisible(false);
                line.SetParent(panel.content, false);
                panel.stats[i] = line.transform;

                TextMeshProUGUI statText = line.GetChild<TextMeshProUGUI>("stat");
                TextMeshProUGUI valueText = line.GetChild<TextMeshProUGUI>("value");

                statText.text = string.Empty;
                valueText.text = string.Empty;
                // A null label or value leaves its text empty and keeps the prefab's color.
                if (labels[i] != null || values != null && values[i] != null) {
                    if (labels[i] != null) {
                        statText.text = labels[i];
                        statText.color = TEXT_FG;
                    }
                    if (values != null && values[i] != null) {
                        valueText.text = values[i];
                        valueText.color = TEXT_FG;
                    }
                }
            }

            return panel;
        }

        /// <summary>
        /// Sets the size.
        /// 
        /// @param size the new size
        /// </summary>
        public override void setSize(ResultsPanel.EntrySize size) {
            int statLines;
            if (size == ResultsPanel.EntrySize.EXTRA_LARGE) {
                statLines = 4;
            } else if (size == ResultsPanel.EntrySize.LARGE) {
                statLines = 2;
            } else {
                statLines = 1;
            }
            // Stops the earlier rotation so that two timers never toggle the same lines.
            stopTimer();
            if (stats.Length > statLines) {
                int current = 0;
                int linesToShow = statLines;
                statsTimer = new Timer(3000, () => {
                    int temp = current;
                    for (int i = 0; i < stats.Length; i++) {
                        stats[temp].SetVisible(i < linesToShow);
                        temp = (temp + 1) % stats.Length;
                    }
                    current = (current + linesToShow) % stats.Length;
                    linesToShow = Math.Min(linesToShow, stats.Length - linesToShow);
                }, true);
                statsTimer.setInitialDelay(0);
                statsTimer.start();
            } else {
                // When every line fits, all lines are shown and no timer is started.
                foreach (Transform t in stats) {
                    t.SetVisible(true);
                }
            }
        }

        /// <summary>
        /// Stop timer.
        /// </summary>
        private void stopTimer() {
            if (statsTimer != null) {
                statsTimer.stop();
            }
        }
    }
}
