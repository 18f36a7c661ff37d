/*
 * Wraps a Unity UI Dropdown loaded from a prefab. Items are kept in a list that is created on
 * first use, and every AddItem rebuilds all of the dropdown's options from that list.
 * SelectedIndex reads and writes the dropdown's value directly.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public class BlueComboBox : RectTransformPanel
    {
        [SerializeField]
        private Dropdown dropdown = null;

        protected List<Dropdown.OptionData> items;

        public static BlueComboBox Create() {
            return Env.GetPrefab2<BlueComboBox>("CreateGame/BlueComboBox");
        }

        /// <summary>
        /// Setting this goes through Dropdown.value, which in Unity UI fires onValueChanged when
        /// the value changes, so listeners added by AddListener run.
        /// </summary>
        public int SelectedIndex {
            get {
                return dropdown.value;
            }
            set {
                dropdown.value = value;
            }
        }

        /// <summary>
        /// Each call clears the options and re-adds the whole list, so adding n items rebuilds the
        /// options n times.
        /// </summary>
        public void AddItem(string label, Sprite icon) {
            if (items == null) {
                items = new List<Dropdown.OptionData>();
            }

            items.Add(new Dropdown.OptionData(label, icon));

            resetDropdown();
        }

        protected void resetDropdown() {
            dropdown.ClearOptions();
            dropdown.AddOptions(items);
        }

        /// <summary>
        /// The listener receives the newly selected option index.
        /// </summary>
        public void AddListener(UnityEngine.Events.UnityAction<int> a) {
            dropdown.onValueChanged.AddListener(a);
        }
    }
}
