/*
 * One toggle in a radio-style group: a button plus two lists of transforms, one shown for the
 * Disable state and one for the Active state. Setting State to a new value other than None
 * switches which list is visible. None serves only as an initial value.
 */
using com.selmeren.util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    [RequireComponent(typeof(Button), typeof(NonDrawingGraphic))]
    public class ToggleObject : MonoBehaviour
    {
        [Header("Objects for state deactivate")]
        [SerializeField] private Transform[] deactivate;
        [Header("Objects for state activate")]
        [SerializeField] private Transform[] activate;
        [SerializeField] private ToggleState state;
        private Button button;

        public enum ToggleState
        {
            None = 0,
            Active = 1,
            Disable = 2
        }

        /// <summary>
        /// A serialized state other than None is applied at load so the visuals match the
        /// inspector. A None state leaves both lists as they were authored.
        /// </summary>
        private void Awake()
        {
            if (state != ToggleState.None)
            {
                UpdateState(state);
            }
            button = GetComponent<Button>();
        }

        public Button Button
        {
            get { return button; }
        }

        public ToggleState State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    // None is never stored through the setter, so a toggle can leave None but
                    // never return to it.
                    if (value != ToggleState.None)
                    {
                        state = value;
                        UpdateState(state);
                    }
                }
            }
        }

        /// <summary>
        /// Each list gets SetVisible(true) only for its own state, so Active passes false to the
        /// deactivate list and Disable passes false to the activate list.
        /// </summary>
        private void UpdateState(ToggleState toggleState)
        {
            for(int i = 0; i < deactivate.Length; i++)
            {
                deactivate[i].SetVisible(toggleState == ToggleState.Disable);
            }
            for (int i = 0; i < activate.Length; i++)
            {
                activate[i].SetVisible(toggleState == ToggleState.Active);
            }
        }
    }
}
