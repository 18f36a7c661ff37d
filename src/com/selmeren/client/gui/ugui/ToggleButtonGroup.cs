/*
 * Makes a set of ToggleObjects behave as radio buttons. Start selects the toggle whose serialized
 * state is Active and hooks every toggle's button to SetActiveToggle. SetActiveToggle sets the
 * chosen toggle Active and all others Disable, then raises onSelectedChange. ToggleEvent exists so
 * that event can be serialized.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace com.selmeren.client.gui.ugui
{
    public class ToggleButtonGroup : MonoBehaviour
    {
        [SerializeField] private ToggleObject[] toggles;

        private ToggleObject latestSelectedToggleObject;
        public ToggleEvent  onSelectedChange;

        private void Start()
        {
            foreach (var t in toggles)
            {
                // This per-iteration copy gives each click listener its own toggle. Button must
                // already have been filled by ToggleObject.Awake when this runs.
                ToggleObject toggleCopy = t;
                if (toggleCopy.State == ToggleObject.ToggleState.Active)
                {
                    SetActiveToggle(toggleCopy);
                }
                t.Button.onClick.AddListener(delegate { SetActiveToggle(toggleCopy); });
            }
        }

        public void UpdateTogglesState(ToggleObject.ToggleState state, bool checkDefaultState = false)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                // With checkDefaultState, toggles whose state is None are left as they are.
                // Passing None as the new state changes nothing, since the ToggleObject setter
                // ignores it.
                if(toggles[i].State == ToggleObject.ToggleState.None && checkDefaultState)
                    continue;
                toggles[i].State = state;
            }
        }

        public void ForceToggleActive(ToggleObject toggle)
        {
            SetActiveToggle(toggle);
        }

        private void SetActiveToggle(ToggleObject activeObject)
        {
            // Selecting the toggle that is already selected does nothing and raises no event.
            if (latestSelectedToggleObject != activeObject)
            {
                latestSelectedToggleObject = activeObject;
                for (int i = 0; i < toggles.Length; i++)
                {
                    toggles[i].State = (activeObject == toggles[i])
                                           ? ToggleObject.ToggleState.Active
                                           : ToggleObject.ToggleState.Disable;
                }
                if (onSelectedChange != null)
                {
                    onSelectedChange.Invoke(activeObject);
                }
            }
        }
    }

    [Serializable]
    public class ToggleEvent : UnityEvent<ToggleObject>
    {
    }
}
