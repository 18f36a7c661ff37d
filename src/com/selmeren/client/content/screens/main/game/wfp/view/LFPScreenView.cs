/*
 * Loads the opponent-search screen from the creategame/LFPScreen prefab, fills its label and back
 * button with localized strings, and wires the button to the presenter's Back. The serialized
 * label and button must be assigned in the prefab. Visibility and parenting are then controlled
 * through the ILFPview methods.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.wfp.view
{
    /// <summary>
    /// The screen shown while the server looks for opponents, with a button to stop looking.
    /// </summary>
    public class LFPScreenView : RectTransformPanel, ILFPview
    {
        [SerializeField] private TextMeshProUGUI label;
        [SerializeField] private Button backButton;

        public static LFPScreenView Create(WFPScreen presenter)
        {
            LFPScreenView view = Env.GetPrefab2<LFPScreenView>("creategame/LFPScreen");
            view.label.text = Env.GetString(DefaultKeySet.LB_LOOKING_FOR_OPPONENTS);
            view.backButton.SetText(Env.GetString(DefaultKeySet.LB_BACK));
            view.backButton.onClick.AddListener(presenter.Back);
            return view;
        }

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        public void SetParent(Transform parent, bool wordPositionStay)
        {
            // Passing false keeps the local position, rotation and scale.
            transform.SetParent(parent, wordPositionStay);
        }
    }
}
