/*
 * Fills a dropdown with four localized filter labels and passes its selection and changes through
 * to the caller. The selected index lines up with the static constants ALL, TURNBASED, REALTIME
 * and RUNNING, because init adds the options in that order.
 */
#region

using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

#endregion

namespace games.renranex.client.parts
{
    public class YADropdownFilter : RectTransformPanel
    {
        /// <summary>
        /// These values are option indices, so changing the order of the Add calls in init changes
        /// their meaning.
        /// </summary>
        public static int ALL = 0;
        public static int TURNBASED = 1;
        public static int REALTIME = 2;
        public static int RUNNING = 3;

        [SerializeField]
        private GPDropDownMenu dropdown;

        protected List<Dropdown.OptionData> items;

        /// <summary>
        /// Clears the dropdown first, so calling init again replaces the options and does not add a
        /// second set. Call it before reading or setting SelectedIndex.
        /// </summary>
        public void init()
        {
            items = new List<Dropdown.OptionData>();
            items.Add(new Dropdown.OptionData(Env.GetString("LB_DROPDOWN_ALL")));
            items.Add(new Dropdown.OptionData(Env.GetString("LB_DROPDOWN_TURNBASED")));
            items.Add(new Dropdown.OptionData(Env.GetString("LB_DROPDOWN_REALTIME")));
            items.Add(new Dropdown.OptionData(Env.GetString("LB_DROPDOWN_RUNNING")));

            dropdown.ClearOptions();
            dropdown.AddOptions(items);
        }


        /// <summary>
        /// Reads and writes the dropdown's raw option index (0 to 3 after init), to be compared
        /// with the constants above.
        /// </summary>
        public int SelectedIndex
        {
            get { return dropdown.value; }
            set { dropdown.value = value; }
        }

        /// <summary>
        /// Subscribes to the dropdown's value-changed event; the listener receives the new option
        /// index.
        /// </summary>
        public void AddListener(UnityEngine.Events.UnityAction<int> a)
        {
            dropdown.onValueChanged.AddListener(a);
        }
    }
}
