/*
 * Builds the view for an unoccupied slot from a prefab, fills its label and button text with
 * localized strings, and routes button clicks to the slot presenter given to Create. On each
 * Update it asks the presenter whether a place switch is offered and shows either the waiting
 * label or the switch button. Show and Hide toggle the whole object.
 */
using com.selmeren.client.data;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.wfp.view
{
    /// <summary>
    /// Class responsible for displaying an empty slot in a game WFP screen
    /// <para>Assigned to a root prefab</para>
    /// </summary>
    public class WFPScreenEmptySlotView : WFPScreenSlotView
    {
        [SerializeField]
        private TextMeshProUGUI label;
        [SerializeField]
        private Button button;
        [SerializeField]
        private TextMeshProUGUI buttonTxt;

        public static WFPScreenEmptySlotView Create(WFPScreenSlot presenter)
        {
            WFPScreenEmptySlotView view = Env.GetPrefab2("creategame/WFPScreenEmptySlotView", false).GetComponent<WFPScreenEmptySlotView>();
            view.Init(presenter);
            view.label.text = Env.GetString(DefaultKeySet.LB_WAITING_FOR_PLAYER);
            view.buttonTxt.text = Env.GetString(DefaultKeySet.LB_SWITCH_PLACE);
            // The button stays hidden until the first Update, which then sets its visibility from
            // the presenter.
            view.button.SetVisible(false);
            view.button.onClick.AddListener(() => presenter.SwitchPlace());
            return view;
        }

        public override void Update()
        {
            base.Update();
            // The label and the button use the same presenter answer in opposite senses, so the
            // switch button takes the label's place when switching is offered.
            label.SetVisible(!presenter.ShowSwitchPlaceButton());
            button.SetVisible(presenter.ShowSwitchPlaceButton());
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
