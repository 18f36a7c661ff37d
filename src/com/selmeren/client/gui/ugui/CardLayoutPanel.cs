using System.Collections.Generic;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// Holds named panels that fill it and shows one of them at a time, like a deck of cards.
    /// </summary>
    public class CardLayoutPanel : RectTransformPanel
    {
        private readonly Dictionary<string, RectTransform> panels = new Dictionary<string, RectTransform>();
        private string visible;

        /// <summary>
        /// Adds the panel hidden, unless it is the one shown under this name already.
        /// </summary>
        public void AddPanel(RectTransform panel, string name)
        {
            panels[name] = panel;
            RectTransform.AddChildAndReset(panel, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
            panel.SetVisible(name == visible);
        }

        /// <summary>
        /// Shows the panel of that name and hides the others. An unknown name hides them all.
        /// </summary>
        public void ShowPanel(string name)
        {
            visible = name;
            foreach (KeyValuePair<string, RectTransform> entry in panels)
            {
                if (entry.Value != null)
                {
                    entry.Value.SetVisible(entry.Key == name);
                }
            }
        }

        /// <summary>
        /// The panel of that name, or null.
        /// </summary>
        public RectTransform GetPanel(string name)
        {
            RectTransform panel;
            return panels.TryGetValue(name, out panel) && panel != null ? panel : null;
        }

        /// <summary>
        /// Takes the panel of that name out of the deck and gives it back, or null when there is
        /// none. When it was the one shown, none is shown.
        /// </summary>
        public RectTransform RemovePanel(string name)
        {
            RectTransform panel = GetPanel(name);
            panels.Remove(name);
            if (visible == name)
            {
                visible = null;
            }
            if (panel != null)
            {
                panel.SetParent(null, false);
            }
            return panel;
        }

        /// <summary>
        /// The name of the panel shown, or null when none was shown yet.
        /// </summary>
        public string GetVisibleScreenType()
        {
            return visible;
        }
    }
}
